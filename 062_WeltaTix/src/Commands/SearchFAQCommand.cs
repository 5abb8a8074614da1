using AuditBasicUnit;
using LogNetUnit;
using CYVEVIAMessagesUnit;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web;
using System.Windows;
using WeltaTix.Classes;

namespace WeltaTix.Commands
{
    /// <summary>
    /// Searches the online FAQ for the text passed as the command parameter and opens the results
    /// in the browser. Empty text or a failed connection check does nothing. Launch failures are
    /// shown as error messages.
    /// </summary>
    class SearchFAQCommand : BaseCommand
    {
        public SearchFAQCommand(string commandDescription)
        {
            this.CommandDesecription = commandDescription;
            this.Visibility = Visibility.Visible;
        }

        public override void Execute(object parameter)
        {
            Log.Msg("{BD4057DA-9187-4B7A-A0E8-294055600614}", TLogLevel.LogInformation, TLogType.LogVerbose, "=> SearchFAQCommand");
            LogFunctionCount.Add("{468E866B-DC03-4C77-B193-1F02142FA1E3}");

            // The parameter must be a string or null; any other type throws InvalidCastException
            // at this cast.
            string text = (string)parameter;
            if (!String.IsNullOrEmpty(text))
            {
                if (WebUtility.CheckConnectionStatus())
                {
                    // The query is always prefixed with "Revision AND", and the user's operators
                    // are translated first. The whole query is URL-encoded, while the count and
                    // paging parameters stay fixed. The FAQ's page is the setting [Support] FaqUrl, this
                    // machine when unset.
                    String url = CYVEVIASettingsUnit.TMEPSettings.GetInstance().ReadString("Support", "FaqUrl", "http://127.0.0.1/faq/SearchResult", false) + "?ReadForm&query=" + HttpUtility.UrlEncode("Revision" + " " + "AND" + " " + TStrUtils.TransformOurLogicalOperatorsToSql(text.Trim())) + "&count=10&st=0&fr=0";
                    // For input "a OR b", the query text is "Revision AND " plus the transformed
                    // input. UrlEncode turns its spaces into '+' before the fixed count and paging
                    // parameters are appended.
                    try
                    {
                        Process.Start(url);
                    }
                    catch (Win32Exception win32Exception)
                    {
                        // Only Win32 failures with this exact error code are reported; other Win32
                        // errors end without a message.
                        if (win32Exception.ErrorCode == -2147467259)
                            TMEPMessages.ErrMsg(TErrMsgKind.err_DefUseCaseNotRaised, 9961, win32Exception.Message, "", "");
                    }
                    catch (Exception e)
                    {
                        // Any other exception from the launch is reported with its message under a
                        // separate number.
                        TMEPMessages.ErrMsg(TErrMsgKind.err_DefUseCaseNotRaised, 9962, e.Message, "", "");

                    }
                }
            }

            Log.Msg("{D3ABD581-145C-47D1-9052-94EC704058B0}", TLogLevel.LogInformation, TLogType.LogVerbose, "SearchFAQCommand =>");
        }
    }
}
