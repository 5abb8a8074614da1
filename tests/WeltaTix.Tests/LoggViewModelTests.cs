/*
 * Logs one line through TLog while a LoggViewModel exists and one after its Dispose; only the
 * first reaches its Lines, so Dispose stops it collecting.
 */
using LogNetUnit;
using WeltaTix.ViewModel;
using Xunit;

namespace WeltaTix.Tests
{
  public class LoggViewModelTests
  {
    [Fact]
    public void TheLogWindowShowsTheProgramsLogLinesUntilItIsClosed()
    {
      var model = new LoggViewModel();
      TLog.Msg("{LOGG-1}", TLogLevel.llInfo, TLogType.ltInfo, "first line");
      model.Dispose();
      TLog.Msg("{LOGG-2}", TLogLevel.llInfo, TLogType.ltInfo, "after closing");

      Assert.Contains(model.Lines, l => l.Contains("{LOGG-1}") && l.Contains("first line"));
      Assert.DoesNotContain(model.Lines, l => l.Contains("{LOGG-2}"));
    }
  }
}
