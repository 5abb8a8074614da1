using System;
using System.Globalization;
using System.Reflection;
using System.Threading;
using CyveviaSystemTypes;
using LogNetUnit;
using MvMainFormUnit;

namespace AuditAppUnit
{
    /// <summary>
    /// The audit program's application object, made by the WPF start (App.init): it keeps one
    /// instance of the program running, makes the main form and tells observers about the
    /// application's events.
    /// </summary>
    public class AuditApp : TAuditApp
    {
        private Mutex FInstanceMutex;

        public delegate void TAppNotifyEvent(string AEvent, object ASender);

        /// <summary>Raised by NotifyObservers.</summary>
        public event TAppNotifyEvent AppNotification;

        public bool Administrator { get; set; }

        public bool SystemIsCitrix { get; set; }

        public Cyvevia.Utils.ApplicationConnection.AppConnectionServerConnector AppConnectionServerConnector { get; set; }

        /// <summary>The program's print-outs, as registered in the Delphi unity container at start.</summary>
        public AuditPrint_FormToReport.IReports Reports
        {
            get { return (AuditPrint_FormToReport.IReports)DelphiUnityUnit.TDelphiUnity.GetInstance().Resolve(typeof(AuditPrint_FormToReport.IReports)); }
        }

        public TMvMainForm MainForm
        {
            get { return Units.AuditAppUnit.NewMainForm; }
        }

        /// <summary>
        /// True when no other instance of the program (same program id, same user session) is
        /// running; this instance then holds the id until AppDone.
        /// </summary>
        public bool CheckPrevInstance(string AProgramId)
        {
            bool CreatedNew;
            Mutex LMutex = new Mutex(true, "Local\\" + AProgramId, out CreatedNew);
            if (!CreatedNew)
            {
                LMutex.Close();
                TLog.Msg("{0B7D6B53-52C0-4B8E-9B60-3C4B7B2E8A41}", TLogLevel.llInfo, TLogType.ltBothLogs, "CheckPrevInstance: another instance is running");
                return false;
            }
            FInstanceMutex = LMutex;
            return true;
        }

        /// <summary>Logs the program's version, build and the cultures it runs with.</summary>
        public void LogCompileInfoAndCulture()
        {
            Assembly LAssembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            AssemblyName LName = LAssembly.GetName();
            TLog.Msg("{7E0F5A0C-8C8B-4F3E-9B1B-5C2A7E1D9F10}", TLogLevel.llInfo, TLogType.ltBothLogs, "Program: " + LName.Name + " " + LName.Version);
            TLog.Msg("{7E0F5A0C-8C8B-4F3E-9B1B-5C2A7E1D9F11}", TLogLevel.llInfo, TLogType.ltBothLogs, "Culture: " + CultureInfo.CurrentCulture.Name + ", UI culture: " + CultureInfo.CurrentUICulture.Name);
        }

        /// <summary>
        /// Starts the application: makes the main form the units reach through
        /// AuditAppUnit.NewMainForm, showing the start page.
        /// </summary>
        public bool Init()
        {
            AppStatusSet = AppStatusSet | TAppStatusSet.asAppUpStarting;
            try
            {
                if (Units.AuditAppUnit.NewMainForm == null)
                    Units.AuditAppUnit.NewMainForm = new TMvMainForm();
                // the audit program's customer information: no licence option is on until a licence says so
                if (TMEPGlobal.GetInstance().CustomerInfo == null)
                    TMEPGlobal.GetInstance().CustomerInfo = new ReCustomerinfoUnit.TReCustomerInfo();
                // no document is open yet: the main form starts on the start page
                ShowStartPage = true;
                TLog.Msg("{3C9E3E58-1D5A-4D0B-8B7A-0C6E2B9F4A20}", TLogLevel.llInfo, TLogType.ltBothLogs, "AuditApp.Init, program path " + TMEPGlobal.ProgramPath);
            }
            finally
            {
                AppStatusSet = AppStatusSet & ~TAppStatusSet.asAppUpStarting;
            }
            return true;
        }

        /// <summary>Ends the application: the program id is given back.</summary>
        public void AppDone()
        {
            TLog.Msg("{3C9E3E58-1D5A-4D0B-8B7A-0C6E2B9F4A21}", TLogLevel.llInfo, TLogType.ltBothLogs, "AuditApp.AppDone");
            ReleaseInstance();
        }

        public void NotifyObservers(string AEvent, object ASender)
        {
            TAppNotifyEvent LHandler = AppNotification;
            if (LHandler != null)
                LHandler(AEvent, ASender);
        }

        public override void Dispose()
        {
            ReleaseInstance();
            base.Dispose();
        }

        private void ReleaseInstance()
        {
            if (FInstanceMutex != null)
            {
                FInstanceMutex.ReleaseMutex();
                FInstanceMutex.Close();
                FInstanceMutex = null;
            }
        }
    }
}
