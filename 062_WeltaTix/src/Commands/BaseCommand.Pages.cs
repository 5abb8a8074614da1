using System.Diagnostics;
using System.IO;
using CYVEVIAMessagesUnit;

namespace WeltaTix.Commands
{
  public abstract partial class BaseCommand
  {
    /// <summary>
    /// True while a document is open and shown, i.e. a page other than the start page is active.
    /// </summary>
    public static bool IsOtherThanStartPageActive()
    {
      return App.auditApp != null && App.auditApp.ActiveStorageUnit != null && !App.auditApp.ShowStartPage;
    }

    /// <summary>
    /// Opens a PDF file in the system's PDF reader; a missing file is reported to the user.
    /// </summary>
    public static void StartPdfReader(string filePath)
    {
      if (!File.Exists(filePath))
      {
        TMEPMessages.ErrMsg(TErrMsgKind.emsgError, 0, "Filen " + filePath + " finns inte.", "", "");
        return;
      }
      Process.Start(new ProcessStartInfo(filePath) { UseShellExecute = true });
    }

    /// <summary>
    /// Opens an address of the current version's documents (built by the caller from the version
    /// number) the way StartUrlCommand opens any address.
    /// </summary>
    public static void ShowVersionUrl(string url)
    {
      new StartUrlCommand("").Execute(url);
    }
  }
}
