using System.Diagnostics;

namespace LogNetUnit
{
    [Borland.Delphi.TUnitName("LogNetUnit")]
    public enum TLogLevel
    {
        llNormal,
        llInfo,
        llVerbose,
        // the names the 062 commands use
        Level0 = llNormal,
        LogInformation = llInfo,
        // the name 062's views use
        ll_001 = llVerbose,
        // the name 062's dialogs use
        LogMoreDebug = llVerbose
    }

    [Borland.Delphi.TUnitName("LogNetUnit")]
    public enum TLogType
    {
        ltInfo,
        ltError,
        ltLocalLog,
        ltBothLogs,
        ltDeveloper,
        ltCodeTracking,
        // the names the 062 commands use
        Normal = ltInfo,
        LogVerbose = ltCodeTracking,
        // the name 062's views use
        lt_DelphiMethod = ltCodeTracking,
        // the name 062's dialogs use
        FrameDebug = ltDeveloper
    }

    public partial class TLog
    {
        public partial class fl
        {
            public static fl bsa;
        }

        /// <summary>
        /// TLog's class reference under the other names the units pass to Msg (one reference: fl.bsa).
        /// </summary>
        public static class fb
        {
            public static fl bop
            {
                get { return fl.bsa; }
            }
        }

        public static class MetaTLog
        {
            public static fl Instance
            {
                get { return fl.bsa; }
            }
        }

        /// <summary>
        /// Msg without the class reference, as the units that log from instance code call it.
        /// </summary>
        public static void Msg(string Id, TLogLevel Level, TLogType LogType, string Text)
        {
            Msg(fl.bsa, Id, Level, LogType, Text);
        }

        /// <summary>
        /// Writes one line to the program's log (the trace listeners): the id of the call site, level,
        /// kind and text; errors go out as trace errors.
        /// </summary>
        public static void Msg(Borland.Delphi.TClass Self, string Id, TLogLevel Level, TLogType LogType, string Text)
        {
            string Line = Id + " " + Level + " " + LogType + " " + Text;
            if (LogType == TLogType.ltError)
                Trace.TraceError(Line);
            else
                Trace.WriteLine(Line);
        }
    }
}
