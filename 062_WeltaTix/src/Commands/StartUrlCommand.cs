using AuditBasicUnit;
using LogNetUnit;
using CYVEVIAMessagesUnit;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using WeltaTix.Classes;

namespace WeltaTix.Commands
{
    /// <summary>
    /// Opens the address passed as the command parameter with the system's default handler. Other
    /// commands create it with an empty description and call Execute directly with a built URL.
    /// Nothing happens for empty input or when the connection check fails.
    /// </summary>
    class StartUrlCommand : BaseCommand
    {
        public StartUrlCommand(string commandDescription)
        {
            this.CommandDesecription = commandDescription;           
        }

        public override void Execute(object parameter)
        {
            Log.Msg("{AD7C4E01-F04B-4D1C-950F-0E8E44418F69}", TLogLevel.LogInformation, TLogType.LogVerbose, "=> StartUrlCommand");
            LogFunctionCount.Add("{086A1675-B0C7-4FA7-BD1B-0899235A0D56}");

            // The parameter must be a string or null; any other type throws InvalidCastException
            // here.
            string text = (string)parameter;
            if (!String.IsNullOrEmpty(text)) {
                if (WebUtility.CheckConnectionStatus()) {
                    try {
                        // The whole parameter is handed to Process.Start unchanged, so any
                        // encoding must already be done by the caller.
                        Process.Start(text);
                    }
                    catch (Win32Exception win32Exception) {
                        // Only this exact Win32 error code produces message 9961; other Win32
                        // exceptions end quietly.
                        if (win32Exception.ErrorCode == -2147467259)
                            TMEPMessages.ErrMsg(TErrMsgKind.err_DefUseCaseNotRaised, 9961, win32Exception.Message, "", "");
                    }
                    catch (Exception e) {
                        // All remaining exception types are reported with their message under
                        // number 9962.
                        TMEPMessages.ErrMsg(TErrMsgKind.err_DefUseCaseNotRaised, 
                            9962, e.Message, "", "");

                    }
                }
            }
            

            Log.Msg("{A1BCBE22-8459-4D98-AD45-9FE25488668C}", TLogLevel.LogInformation, TLogType.LogVerbose, "StartUrlCommand =>");
        }
    }
}
