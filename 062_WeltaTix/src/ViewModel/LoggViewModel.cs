using System;
using System.Collections.ObjectModel;
using System.Diagnostics;

namespace WeltaTix.ViewModel
{
  /// <summary>
  /// The log window's model: collects the lines the program's log (TLog writes to the trace
  /// listeners) writes from the time it is created until it is disposed.
  /// </summary>
  public class LoggViewModel : IDisposable
  {
    private readonly ObservableCollection<string> lines = new ObservableCollection<string>();
    private readonly LineListener listener;

    public LoggViewModel()
    {
      listener = new LineListener(lines);
      Trace.Listeners.Add(listener);
    }

    public ObservableCollection<string> Lines
    {
      get { return lines; }
    }

    public void Dispose()
    {
      Trace.Listeners.Remove(listener);
    }

    private class LineListener : TraceListener
    {
      private readonly ObservableCollection<string> lines;
      private string pending = "";

      public LineListener(ObservableCollection<string> lines)
      {
        this.lines = lines;
      }

      public override void Write(string message)
      {
        pending += message;
      }

      public override void WriteLine(string message)
      {
        lines.Add(pending + message);
        pending = "";
      }
    }
  }
}
