/*
 * Msg drops messages while LogActive is false. With UseBuffer set, it holds them in three parallel
 * lists, and FlushBuffer later passes them to TLog in arrival order. Otherwise each message goes
 * straight to TLog.
 */
using System.Collections.Generic;
using LogNetUnit;

namespace WeltaTix.Classes
{
  /// <summary>
  /// The .NET side's log: hands each message on to LogNetUnit's TLog while LogActive is set; with
  /// UseBuffer the messages wait until FlushBuffer.
  /// </summary>
  public static class Log
  {
    /// <summary>
    /// Entry i of these three lists is one message; Msg and FlushBuffer change all three together
    /// to keep their indices aligned.
    /// </summary>
    private static readonly List<string[]> buffer = new List<string[]>();
    private static readonly List<TLogLevel> bufferLevels = new List<TLogLevel>();
    private static readonly List<TLogType> bufferTypes = new List<TLogType>();

    public static bool LogActive { get; set; }

    public static bool UseBuffer { get; set; }

    public static void Msg(string id, TLogLevel level, TLogType logType, string text)
    {
      if (!LogActive)
        return;
      if (UseBuffer)
      {
        buffer.Add(new[] { id, text });
        bufferLevels.Add(level);
        bufferTypes.Add(logType);
      }
      else
        TLog.Msg(null, id, level, logType, text);
    }

    public static void AddMsgAppParams(string[] args)
    {
      Msg("", TLogLevel.llInfo, TLogType.ltBothLogs, "Application parameters: " + string.Join(" ", args));
    }

    public static void FlushBuffer()
    {
      for (int i = 0; i < buffer.Count; i++)
        TLog.Msg(null, buffer[i][0], bufferLevels[i], bufferTypes[i], buffer[i][1]);
      // Flushing leaves UseBuffer set, so later messages are buffered again.
      buffer.Clear();
      bufferLevels.Clear();
      bufferTypes.Clear();
    }
  }
}
