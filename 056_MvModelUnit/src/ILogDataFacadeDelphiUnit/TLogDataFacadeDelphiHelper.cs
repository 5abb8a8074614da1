using System;
using System.Diagnostics;

namespace ILogDataFacadeDelphiUnit
{
    public enum TLogLevelEnumDelphi
    {
        SystemError,
        InformationLevel,
        llErr,
        Error
    }

    /// <summary>
    /// The Delphi units' way into the program's log: a message with its level and exception.
    /// </summary>
    public static class TLogDataFacadeDelphiHelper
    {
        public static void SaveLogMessage(TLogLevelEnumDelphi Level, string Message, Exception E)
        {
            Trace.TraceError("{0}: {1}{2}", Level, Message, E == null ? "" : Environment.NewLine + E);
        }

        public static void SaveLogMessage(TLogLevelEnumDelphi Level, string Message)
        {
            SaveLogMessage(Level, Message, null);
        }
    }
}
