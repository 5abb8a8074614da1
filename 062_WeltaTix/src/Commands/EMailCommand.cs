using MailManagerUnit;
using System.Windows;

namespace WeltaTix.Commands
{
    /// <summary>
    /// Send mail to the address given as parameter 
    /// </summary>
    public class EMailCommand : BaseCommand
    {
        public static void SendMail(string address)
        {
            // Msg is a single space rather than empty.
            TMail mail = new TMail()
            {
                ToMailAddress = address,
                Subject = "",
                Msg = " ",
            };

            // Always use the default mail client
            var currentMailClient = TMailManager.GetInstance().GetActiveClient().ClientGuidId();
            // The mail client active before the call is captured first, so the finally block can
            // restore it.
            try
            {
                TMailManager.GetInstance().ActivateMailClient("{A499FDF1-6FE8-41A5-A4F9-7711F0F28D59}");
                TMailManager.GetInstance().SendMail(mail);
            }
            finally
            {
                // Runs even if activating the client or sending the mail throws, so the user's
                // client selection always returns to the one captured.
                TMailManager.GetInstance().ActivateMailClient(currentMailClient);
            }
        }

        /// <summary>
        /// This method will be called to execute the command related action.
        /// </summary>
        /// <param name="parameter">The  parameter will be the same as the CommandParameter set in the XAML. (can be null)</param>
        public override void Execute(object parameter)
        {
            Classes.Log.Msg("{8F77DA1E-7E43-40F2-B6A0-E631983F8714}", LogNetUnit.TLogLevel.Level0, LogNetUnit.TLogType.Normal, "=> EMailCommand");
            Classes.LogFunctionCount.Add("{92A2EE1C-0768-4662-B7F9-EC49C02A3BE8}");
            // A parameter that is null or not a string sends nothing.
            string address = parameter as string;
            if (address != null)
                SendMail(address);

            Classes.Log.Msg("{E3D2B454-385A-4B40-A824-73C5AAE5363B}", LogNetUnit.TLogLevel.Level0, LogNetUnit.TLogType.Normal, "EMailCommand =>");
        }
    }
}
