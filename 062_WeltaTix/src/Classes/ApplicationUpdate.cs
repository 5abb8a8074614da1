/*
 * Asks an external update library whether an update exists, or has it show the available updates,
 * passing the same update-host settings, application identity and version strings on each call.
 * All of these are static fields read once, when the class is first used, from App.auditApp, so
 * App.auditApp must be set up before any method here runs. Each call also passes the main window
 * handle of the current process.
 */
using WeltaTix;

namespace WeltaTix.Classes
{
  static public class ApplicationUpdate
  {
    private static string _host = App.auditApp.AppUtils.UpdateHost(); 
    private static string _hostPath = App.auditApp.AppUtils.UpdateHostPath();
    private static string _updateId = App.auditApp.AppUtils.UpdateAppId();
    /// <summary>
    /// The index file name is joined from the UpdateXmlIndex prefix, the part returned by
    /// GetPartOfXMLFileName and the ".xml" extension.
    /// </summary>
    private static string _xmlIndex =  App.auditApp.AppUtils.UpdateXmlIndex() + AuditBasicUnit.TAuditBasic.GetPartOfXMLFileName() + ".xml";

    private static string _companyKey = "Renbenor Juridik";
    private static string _applicationKey = "WeltaTix";
    private static string _applicationTitle = "WeltaTix";
    private static string _internalVersion = App.auditApp.Version.Internal.ToString();
    private static string _visualVersion = App.auditApp.Version.Visual;

    public static void ShowApplicationUpdates()
    {
      Cyvevia.Utils.ApplicationUpdatePInvoke.CyveviaUpdatePInvoke.ShowApplicationUpdates(null,
       _host,
       _hostPath,
       _updateId,
       _xmlIndex,
       System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle,
       _companyKey,
       _applicationKey,
       _applicationTitle,
       _internalVersion,
       _visualVersion);
    }

    /// <summary>
    /// Calls the library's UpdateExists and returns its answer unchanged.
    /// </summary>
    public static bool UpdateExists()
    {
      bool result = Cyvevia.Utils.ApplicationUpdatePInvoke.CyveviaUpdatePInvoke.UpdateExists(null,
      _host,
      _hostPath,
      _updateId,
      _xmlIndex,
      System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle,
      _companyKey,
      _applicationKey,
      _applicationTitle,
      _internalVersion,
      _visualVersion);
      return result;
    }

    /// <summary>
    /// Calls the library's UpdateVersionExists, which is a separate entry point from UpdateExists,
    /// and returns its answer unchanged.
    /// </summary>
    public static bool UpdatedVersionExists()
    {
      bool result = Cyvevia.Utils.ApplicationUpdatePInvoke.CyveviaUpdatePInvoke.UpdateVersionExists(null,
        _host,
        _hostPath,
        _updateId,
        _xmlIndex,
        System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle,
        _companyKey,
        _applicationKey,
        _applicationTitle,
        _internalVersion,
        _visualVersion);
      return result;
    }
	}
}
