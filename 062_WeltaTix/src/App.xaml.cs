/*
 * Starts and stops the WPF program. OnStartup patches and configures the runtime and fixes the
 * culture to Swedish. It then registers the implementations that the shared units resolve through
 * TDelphiUnity and TServiceProvider, merges the theme dictionaries and calls init. init creates
 * the AuditApp, checks for another instance, shows the user-name form and builds the main content.
 * The main window is shown only when init returns true; otherwise the program shuts down. The
 * static auditApp and the initOk flag link startup to OnExit, which runs the app's cleanup only
 * after a successful init, and to the unhandled-exception handlers, which mark auditApp's status
 * while they report.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Runtime.Remoting;
using System.Threading;
using System.Resources;
using System.Reflection;
using System.Globalization;
using PatchVCL_NetUnit;
using WeltaTix.Classes;
using AccountsManagerWorkerThreadUnit;
using AuditAppUnit;
using AuditPrint_FormToReport;
using AuditWpRoutinesUnit;
using AuditWpTemplateFunctionsUnit;
using BVCommunicationUnit;
using ConvertMdbToSQLiteUnit;
using DataModelTypes;
using IDelphiInvokeUIUnit;
using DelphiMruListUnit;
using DelphiUnityUnit;
using ExecuteExternalUnit;
using ExportToExcelUnit;
using HelpSystemUnit;
using IDelphiFormServiceUnit;
using IImageBuilderUnit;
using IPdfRoutinesUnit;
using ISaftImportControlServiceUnit;
using ISieImportControlServiceUnit;
using CYVEVIAMessagesUnit;
using CyveviaHelpers;
using CyveviaSystemTypes;
using MvModelUnit;
using MvNavigationTreeUnit;
using NewYearDocumentationPdfUnit;
using ReportGeneratorManagerUnit;
using ServiceProviderUnit;
using SruRowAttributeUnit;
using SQLiteFeatureUnit;
using System.Diagnostics;
using System.IO;
using DataModelTypes.Globals;
using Cyvevia.Storage.Mru;
using Cyvevia.DataModel;
using Borland.Vcl.Units;

namespace WeltaTix
{
    public partial class App : Application
    {
        /// <summary>
        /// Handed to auditApp.CheckPrevInstance in init; a false result there makes init return
        /// false, and OnStartup then shuts the program down.
        /// </summary>
        private const string ProgramIdForMultipleInstancesCheck = "{3AAD94CF-5265-47C3-BF97-6FCC5F3A223A}";
        /// <summary>
        /// Set in init, before auditApp.Init runs, and read by OnExit and
        /// CurrentDomain_UnhandledException; OnExit sets it back to null.
        /// </summary>
        public static AuditApp auditApp;
        /// <summary>
        /// The raw command-line arguments. Enumerable.Contains matches whole, case-sensitive
        /// strings, so "/AutoTest" and "/admin" are recognised only exactly as written.
        /// </summary>
        public static String[] AppArgs;
        /// <summary>The main window's content (the open document's views, the command panel ...), made when the program starts.</summary>
        internal static ViewModel.AuditContentViewModel MainContent;

        //------------------------------------------
        // in C#, we start here in App.cs (.NET side)
        //------------------------------------------
        protected override void OnStartup(StartupEventArgs e)
        {
            // These three calls come before the first log message, so nothing is logged until they
            // have run.
            ReplaceIsLibraryHack.DoTheHack();
            ++Graphics.DefFontData.RefCount;
            TPatchVCL_Net.PatchVariants();
            Log.LogActive = true;
            // Unbuffered, so each message is written at once and startup messages survive a crash;
            // OnExit still calls FlushBuffer.
            Log.UseBuffer = false;
            Log.Msg("{5310B1DA-F69E-4DD6-B9BD-728CF4F85190}", LogNetUnit.TLogLevel.llInfo, LogNetUnit.TLogType.ltBothLogs, "App.OnStartup");
            Log.AddMsgAppParams(e.Args);

            // Stored before SetupUnityContainer and init, which both run later and init reads
            // these arguments.
            AppArgs = e.Args;

            // Set before base.OnStartup and before any DevExpress window is created.
            DevExpress.Xpf.Core.ApplicationThemeHelper.UseLegacyDefaultTheme = true;

            String culture = "";

            culture = "sv-SE";

            // Runs before the culture lines below, so the singleton instances created in
            // SetupUnityContainer are constructed under the process's starting culture.
            SetupUnityContainer();

            // The false argument ignores the user's own regional overrides. With sv-SE, 1234.5
            // formats as "1234,5".
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture, false);
            Thread.CurrentThread.CurrentCulture = new CultureInfo(culture, false);
            // The default cultures also cover threads created later, so worker threads use the
            // same formatting as the UI thread.
            CultureInfo.DefaultThreadCurrentCulture = new CultureInfo(culture, false);
            CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo(culture, false);

            LoggSystemInfo();

            AppDomain currentDomain = AppDomain.CurrentDomain;
            //Enabla domänomfattande unhandled exceptions.
            currentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            currentDomain.AssemblyLoad += new AssemblyLoadEventHandler(LogAssemblyLoadEventHandler);
            currentDomain.AssemblyResolve += new ResolveEventHandler(LogResolveEventHandler);
            // Lists assemblies already loaded; the AssemblyLoad handler registered just above logs
            // every later one, so the log covers both.
            LogLoadedAssemblies(currentDomain);
            // Must be set before any unhandled exception is reported, because UnhandledException
            // sends its report through TMEPMessages.ErrMsg.
            TMEPMessages.SetInterface(new NetMessages());

            GraphDotNetImplementationAssembly.GraphModule.NewGraphInstance = new GraphFactory();
            // the address plug-in of the model addresses: report fields address the document's models by them
            new MvCyveviaAddressFactoryUnit.TMvCyveviaAddressPlugin().RegisterAddress();
            UpdateAllegationsUnit.TUpdateAllegations.SetInterface(new Dialogs.AskUpdateAllegationsDlg.UpdateAllegations());
            NewYearDocumentationPdfUnit.TNewYearDocumentationPdf.SetInterface(new Dialogs.AskNewYearDocumentationPdfDlg.NewYearDocumentationPdf());
            ITaServices taService = new TaServices();
            // These services are registered before init, so they exist by the time auditApp.Init
            // runs.
            TServiceProvider.GetInstance().RegisterServices<ITaServices>(taService);


            ISieImportControlServiceUnit.ISieImportControlService sieImportControlService = new WeltaTix.Modules.Imports.Sie.SieImportControl() ;
            TServiceProvider.GetInstance().RegisterServices<ISieImportControlServiceUnit.ISieImportControlService>(sieImportControlService);


            ISaftImportControlServiceUnit.ISaftImportControlService saftImportControlService = new WeltaTix.Modules.Imports.Saft.SaftImportControl();
            TServiceProvider.GetInstance().RegisterServices<ISaftImportControlServiceUnit.ISaftImportControlService>(saftImportControlService);

            TBVCommunication.BvCommunication = new BvCommunication();

            LogFunctionCount.Load();

            // Application.OnStartup raises the Startup event, so any Startup handlers run after
            // the setup above.
            base.OnStartup(e);

            // we want our app to keep running even if there are no windows on screen
            // otherwise pressing OK in PrintDlg or OutlookExportDlg will exit the app
            ShutdownMode = System.Windows.ShutdownMode.OnExplicitShutdown;

            // load our style and data template dictonaries
            var myResourceDictionary = new ResourceDictionary();

            myResourceDictionary.Source = new Uri("pack://application:,,,/Themes/AuditAppCommonThemesDictionary.xaml",
                UriKind.RelativeOrAbsolute);
            this.Resources.MergedDictionaries.Add(myResourceDictionary);

            // A new ResourceDictionary instance is created for each file, so both sets of
            // resources stay available as separate merged entries.
            myResourceDictionary = new ResourceDictionary();
            // A later merged dictionary takes precedence on duplicate keys, so the Swedish
            // dictionary overrides the common one wherever both define a key.
            myResourceDictionary.Source = new Uri("pack://application:,,,/Themes/AuditAppSweThemesDictionary.xaml", UriKind.RelativeOrAbsolute);
            this.Resources.MergedDictionaries.Add(myResourceDictionary);

            try
            {
                // Hooked before init, so the hook is in place when init shows the user-name form.
                if (AppArgs.Contains("/AutoTest"))
                    AutoTest.Services.AutoTestService.Instance.Hook();

                // If init throws, initOk keeps its false value after the message box, and the
                // program shuts down below.
                initOk = init();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

            if (!initOk)
            {
                Log.Msg("{A091F2A1-A441-489D-AFA6-439C80BD2369}", LogNetUnit.TLogLevel.llInfo, LogNetUnit.TLogType.ltBothLogs, "Shutdown");
                // Shutdown raises OnExit. Because initOk is false there, OnExit skips the update
                // check and appDone.
                Shutdown();
            }
            else
            {
                // the main window: the start page, the open document's panels and the menu; closing it ends the program
                MainWindow = new View.MainWindow();
                MainWindow.Show();
            }
        }

        /// <summary>
        /// RegisterType maps an interface to a class for TDelphiUnity to create;
        /// RegisterTypeAsSingelton stores the one instance created right here for that interface.
        /// </summary>
        private void SetupUnityContainer()
        {
            TDelphiUnity.GetInstance().RegisterType(typeof(IMergeExternalPdf), typeof(MergeExternalPdfImplementation));
            TDelphiUnity.GetInstance().RegisterTypeAsSingelton(typeof(IReports), new ReportsSve());
            TDelphiUnity.GetInstance().RegisterType(typeof(MvNavigationTreeUnit.IFactoryPrintNode_Command), typeof(PrintNodeFactory));
            TDelphiUnity.GetInstance().RegisterType(typeof(MvNavigationTreeUnit.IProgramCommands), typeof(ProgramCommands));
            TDelphiUnity.GetInstance().RegisterType(typeof(IImageBuilder), typeof(VectorImages));
            TDelphiUnity.GetInstance().RegisterType(typeof(IOfficeExport), typeof(OfficeExportImpl));
            TDelphiUnity.GetInstance().RegisterTypeAsSingelton(typeof(IConvertMdbToSQLite), new TConvertMdbToSQLiteMock());
            TDelphiUnity.GetInstance().RegisterTypeAsSingelton(typeof(IAccountsManagerWorkerThreadFeature), new TAccountsManagerWorkerThreadFeatureMock(false));
            TDelphiUnity.GetInstance().RegisterTypeAsSingelton(typeof(IMEPGlobal), new TCyveviaGlobalSingelton());
            TDelphiUnity.GetInstance().RegisterType(typeof(IDelphiInvokeUI), typeof(DelphiInvokeUIImplementation));
            TDelphiUnity.GetInstance().RegisterTypeAsSingelton(typeof(IReportGeneratorManager), new TReportGeneratorManagerSingelton());
            TDelphiUnity.GetInstance().RegisterTypeAsSingelton(typeof(ISQLiteFeature), new DelphiSQLiteFeature());
            TDelphiUnity.GetInstance().RegisterTypeAsSingelton(typeof(ISruRowAttributeFeature), new DelphiSruRowAttributeFeature());

            TDelphiUnity.GetInstance().RegisterType(typeof(IPdfRoutines), typeof(WeltaTix.Dialogs.PrintDlg.PdfFunctions));
            TDelphiUnity.GetInstance().RegisterType(typeof(WpTool32FrameUnit.IWpTool32FrameHelper), typeof(WpToolFrameHelper));
            TDelphiUnity.GetInstance().RegisterType(typeof(XmlTable32FrameUnit.IXMLTable32FrameHelper), typeof(XMLTableFrameHelper));
            TDelphiUnity.GetInstance().RegisterType(typeof(PrintOutPdfUnit.IPrintOutPdf), typeof(PrintPdfImplementation));
            // the conversion of files of earlier versions (TAuditStorageUnit.ConvertReadFile resolves it)
            TDelphiUnity.GetInstance().RegisterType(typeof(AuditConversionUnit.TAuditConversion), typeof(WeltaTix.Classes.AuditConversionSve));

            // TDelphiFormServiceMock registers its own entries, after the mappings above.
            TDelphiFormServiceMock.RegisterInUnity();
        }

        /// <summary>
        /// Writes the OS version fields, the GetOs label, the executable's folder and the working
        /// folder to both logs. The two folders can differ, for example when the program is started
        /// from a shortcut with another start-in folder.
        /// </summary>
        private void LoggSystemInfo()
        {
            OperatingSystem os = Environment.OSVersion;
            Log.Msg("", LogNetUnit.TLogLevel.llInfo, LogNetUnit.TLogType.ltBothLogs, "Operating System Details");
            Log.Msg("", LogNetUnit.TLogLevel.llInfo, LogNetUnit.TLogType.ltBothLogs, "OS Version: " + os.Version.ToString());
            Log.Msg("", LogNetUnit.TLogLevel.llInfo, LogNetUnit.TLogType.ltBothLogs, "OS Platoform: " + os.Platform.ToString());
            Log.Msg("", LogNetUnit.TLogLevel.llInfo, LogNetUnit.TLogType.ltBothLogs, "OS SP: " + os.ServicePack.ToString());
            Log.Msg("", LogNetUnit.TLogLevel.llInfo, LogNetUnit.TLogType.ltBothLogs, "OS Version String: " + os.VersionString.ToString());
            Version ver = os.Version;
            Log.Msg("", LogNetUnit.TLogLevel.llInfo, LogNetUnit.TLogType.ltBothLogs, "Major version: " + ver.Major.ToString());
            Log.Msg("", LogNetUnit.TLogLevel.llInfo, LogNetUnit.TLogType.ltBothLogs, "Major Revision: " + ver.MajorRevision.ToString());
            Log.Msg("", LogNetUnit.TLogLevel.llInfo, LogNetUnit.TLogType.ltBothLogs, "Minor version: " + ver.Minor.ToString());
            Log.Msg("", LogNetUnit.TLogLevel.llInfo, LogNetUnit.TLogType.ltBothLogs, "Minor Revision: " + ver.MinorRevision.ToString());
            Log.Msg("", LogNetUnit.TLogLevel.llInfo, LogNetUnit.TLogType.ltBothLogs, "Build: " + ver.Build.ToString());
            Log.Msg("", LogNetUnit.TLogLevel.llInfo, LogNetUnit.TLogType.ltBothLogs, "OS = " + GetOs());
            Log.Msg("", LogNetUnit.TLogLevel.llInfo, LogNetUnit.TLogType.ltBothLogs, "______________________");
            string Exedir = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
            Log.Msg("", LogNetUnit.TLogLevel.llInfo, LogNetUnit.TLogType.ltBothLogs, "Exe path = " + Exedir);

            string currentDirectory = Directory.GetCurrentDirectory();
            Log.Msg("", LogNetUnit.TLogLevel.llInfo, LogNetUnit.TLogType.ltBothLogs, "Start path = " + currentDirectory);

            Log.Msg("{2669DC10-2462-4FB9-8F31-62C6A0C135E6}", LogNetUnit.TLogLevel.llInfo, LogNetUnit.TLogType.ltBothLogs, "______________________");
        }

        /// <summary>
        /// Maps the OS major.minor version to a label. For example, 6.1 gives "Windows 7 (or Server
        /// 2008 R2)", and 10.0 gives the Windows 10 label. Any pair not listed, such as 6.4 or
        /// 11.0, breaks out of its inner switch and returns "Unknown".
        /// </summary>
        private static string GetOs()
        {
            OperatingSystem os = System.Environment.OSVersion;
            Version vs = os.Version;
            switch (vs.Major)
            {
                case 5:
                    switch (vs.Minor)
                    {
                        case 0:
                            return ("Windows 2000");
                        case 1:
                            return ("Windows XP");
                        case 2:
                            return ("Windows XP (or Server 2003, Server 2003 R2)");
                    }
                    break;

                case 6:
                    switch (vs.Minor)
                    {
                        case 0:
                            return ("Windoes Vista (or Server 2008)");
                        case 1:
                            return ("Windows 7 (or Server 2008 R2)");
                        case 2:
                            // This label spans several releases because Windows can report 6.2 to
                            // programs whose manifest does not declare newer versions.
                            return ("Windows 8, 8.1 or 10 (or Server 2012, 2012 R2, 2016, 2019)");
                        case 3:
                            return ("Windows 8.1 (or Server 2012 R2)");
                    }
                    break;

                case 10:
                    switch (vs.Minor)
                    {
                        case 0:
                            return ("Windows 10 (or Server 2016 or Server 2019)");
                    }
                    break;
            }

            return "Unknown";
        }

        /// <summary>
        /// The order of these steps matters. First the status is marked, the pending update is
        /// offered and AppDone runs (both only after a successful init). Then the main view size is
        /// saved and observers are notified while auditApp still exists. Only then are both static
        /// references released and the log flushed.
        /// </summary>
        protected override void OnExit(ExitEventArgs e)
        {
            // The bitwise OR adds OnExitStarted without clearing any other status flags already
            // set.
            auditApp.AppStatusSet = auditApp.AppStatusSet | AppStatusValues.OnExitStarted;

            if (initOk && ApplicationUpdate.UpdatedVersionExists())
            {
                ApplicationUpdate.ShowApplicationUpdates();
            }

            if (initOk)
                appDone();

            if (auditApp.MainForm != null)
                auditApp.MainForm.SetMainViewSize(AuditAppUnit.Units.AuditAppUnit.AuditApp.OutOfProcServer);

            // Observers get the app object before it is freed, so they can still use it.
            auditApp.NotifyObservers("AppDestroying", auditApp);
            auditApp = null;
            // Both this unit-level reference and App.auditApp point to the same object that init
            // created; both are cleared here.
            AuditAppUnit.Units.AuditAppUnit.AuditApp.Free();
            AuditAppUnit.Units.AuditAppUnit.AuditApp = null;
            Log.FlushBuffer();
        }

        /// <summary>
        /// Set only from init's result in OnStartup; it stays false when init throws or returns
        /// false.
        /// </summary>
        bool initOk = false;

        private bool CheckPrevInstance(string programId)
        {
            return auditApp.CheckPrevInstance(programId);
        }

        /// <summary>
        /// Builds the AuditApp and wires its plug-ins before auditApp.Init. It returns false when
        /// another instance is found or Init fails, and true only after the main content, help
        /// system, view factories and MRU list are set up.
        /// </summary>
        private bool init()
        {
            Trace.TraceError("Test ---------------");
            AuditApp auditApplication = new AuditApp();

            // True only when the exact argument "/admin" is present.
            auditApplication.Administrator = AppArgs.Contains("/admin") ? true : false;
            // Both static references are set before anything else uses the app object, so units
            // that read the unit-level reference see the same instance.
            AuditAppUnit.Units.AuditAppUnit.AuditApp = auditApplication;
            auditApp = auditApplication;

            auditApp.AppConnectionServerConnector = new Cyvevia.Utils.ApplicationConnection.AppConnectionServerConnector();
            TModelManager.ReadMdFilter = new ReadMvClassFilter();
            TWpTemplateFunctions.Init(new TemplateFunctions());
            TWpDlg.Init(new Dialogs.WpDialogs.AuditWpDlg());

            TMruListHandler.Init(new Cyvevia.Storage.Mru.DelphiMruList());

            auditApp.LogCompileInfoAndCulture();
            auditApp.SystemIsCitrix = CitrixUtility.CheckIsCitrixEnvironment();

            // When this check fails, auditApp.Init is never called, and init returns false.
            if (CheckPrevInstance(ProgramIdForMultipleInstancesCheck))
            {
                if (auditApp.Init())
                {
                    // the user-name form, shown while the application starts (the /AutoTest hook clicks its OK button)
                    UiUsernameDlgFormUnit.TUserNameDlgForm userNameForm = new UiUsernameDlgFormUnit.TUserNameDlgForm(null);
                    // Shown modally, so the code below waits until the form closes; the form is
                    // then freed.
                    TDelphiFormServiceHelper.ShowModal(userNameForm);
                    TDelphiFormServiceHelper.FreeForm(userNameForm);

                    // the main window's content: its views register the navigation panel and the info panel with the units
                    // and hand the main form its view manager
                    MainContent = new ViewModel.AuditContentViewModel();
                    (auditApp.MainForm.ViewManager as ViewManager).ShowViewEvent += OnShowViewEvent;

                    // The paths are formed by plain concatenation, so TMEPGlobal.ProgramPath must
                    // already end with a directory separator.
                    THelpSystem.SetInterface(new HelpSystemMsHtmlHelp(TMEPGlobal.ProgramPath + "ReHelp.chm", TMEPGlobal.ProgramPath + "ReInf.arr"));

                    WpViewFactoryUnit.TWpViewFactory.AddFactory(new WpTextControlView.WpTxtControlFactory());
                    WpfViewFactoryUnit.TWpfViewFactory.AddCreator(new WpfViewFactory());

                    MruList.Init();

                    Cyvevia.Engines.ReportCompiler.ReportCompilerManager.RemoveBookmarks = true;

                    // Started by the annual accounts program to hand over last year's accounts (its command line says
                    // so): the transfer runs once the main window is up.
                    Dispatcher.BeginInvoke(new Action(() => auditApp.TransferFromAnnualAccountProgram()), System.Windows.Threading.DispatcherPriority.ApplicationIdle);

                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// InvalidateRequerySuggested makes WPF re-ask every command's CanExecute. Buttons and menu
        /// items then update their enabled state for the newly shown view.
        /// </summary>
        private void OnShowViewEvent(DataModelTypes.IMEPModel model, object options)
        {
            CommandManager.InvalidateRequerySuggested();
        }

        private void appDone()
        {
            // Guarded because auditApp is null if init failed before creating it.
            if (auditApp != null)
                auditApp.AppDone();
        }

        /// <summary>
        /// Logs the UI-thread exception and its stack, reports it, then marks it handled so WPF
        /// does not end the program.
        /// </summary>
        private void Application_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            Log.Msg("{42553856-C094-43E2-894D-4EF6CF29AD3B}", LogNetUnit.TLogLevel.llInfo, LogNetUnit.TLogType.ltBothLogs, "Application_DispatcherUnhandledException");
            Log.Msg("{84BB8716-EB3F-41D5-94F0-3C17F484CF91}", LogNetUnit.TLogLevel.llInfo, LogNetUnit.TLogType.ltBothLogs, "STACK:" + e.Exception.StackTrace);
            UnhandledException(e.Exception);
            e.Handled = true;
        }

        /// <summary>
        /// The StateUnhandledException flag is set only while the report runs. The finally block
        /// clears it even if reporting throws, and the AND with the complement leaves all other
        /// status flags as they were.
        /// </summary>
        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                auditApp.AppStatusSet = auditApp.AppStatusSet | AppStatusValues.StateUnhandledException;

                Log.Msg("{42541565-E56C-4F7A-9621-5CA966FC0DDC}", LogNetUnit.TLogLevel.llInfo, LogNetUnit.TLogType.ltBothLogs, "CurrentDomain_UnhandledException");

                System.Exception ex = e.ExceptionObject as System.Exception;
                Log.Msg("{E8A892D1-975B-4CFA-B75D-5926C7DDD4B7}", LogNetUnit.TLogLevel.llInfo, LogNetUnit.TLogType.ltBothLogs, "STACK:" + ex.StackTrace);

                UnhandledException(ex);
            }
            finally
            {
                auditApp.AppStatusSet = auditApp.AppStatusSet & ~AppStatusValues.StateUnhandledException;
            }
        }

        /// <summary>
        /// Reports as an important error with the exception's class name, message and stack. For
        /// example: "Unhandled exception. Class NullReferenceException msg='Object reference not
        /// set…' stack=…".
        /// </summary>
        private void UnhandledException(System.Exception e)
        {
            TMEPMessages.ErrMsg(TErrMsgKind.ErrImportant, 1,
                String.Format("Unhandled exception. Class {0} msg='{1}' stack={2}", e.GetType().Name,
                    e.Message, e.StackTrace), "", "");
        }

        private static void LogLoadedAssemblies(AppDomain domain)
        {
            foreach (Assembly a in domain.GetAssemblies())
            {
                Log.Msg("{1B1552DF-FDB9-470D-9EEB-8767D8013FF7}", LogNetUnit.TLogLevel.llInfo, LogNetUnit.TLogType.ltBothLogs, "LOADED ASSEMBLIES:" + a.FullName);
            }
        }

        /// <summary>
        /// Raised for every assembly loaded after OnStartup registered it, so the log records the
        /// load order.
        /// </summary>
        private static void LogAssemblyLoadEventHandler(object sender, AssemblyLoadEventArgs args)
        {
            Log.Msg("{5C8E5790-5596-46B4-9123-CBB414953C39}", LogNetUnit.TLogLevel.llInfo, LogNetUnit.TLogType.ltBothLogs, "ASSEMBLY LOADED: " + args.LoadedAssembly.FullName);
        }

        /// <summary>
        /// Called when the runtime cannot find an assembly. Names containing ".resources," are
        /// satellite resource lookups, for example for the sv-SE culture, and are logged as missing
        /// localisation rather than as failures.
        /// </summary>
        private static Assembly LogResolveEventHandler(object sender, ResolveEventArgs args)
        {
            if (args.Name.Contains(".resources,"))
                Log.Msg("{646DE6BA-27FE-45F8-94DD-4527578A5307}", LogNetUnit.TLogLevel.llInfo, LogNetUnit.TLogType.ltBothLogs, "NO LOCALIZED RESOURCES FOUND: " + args.Name);
            else
                Log.Msg("{D1CDC9B6-5430-41EA-B5D1-BB7FB55A638D}", LogNetUnit.TLogLevel.llInfo, LogNetUnit.TLogType.ltBothLogs, "FAILED LOADING ASSEMBLY: " + args.Name);
            // Returning null resolves nothing, so the load fails as it would without this handler;
            // the handler only logs.
            return null;
        }
    }
}
