using System;
using System.Collections.Generic;

namespace MailManagerUnit
{
    /// <summary>A way of sending mail, known by its GUID.</summary>
    [Borland.Delphi.TUnitName("MailManagerUnit")]
    public interface IMailClient
    {
        string ClientGuidId();

        void SendMail(TMail Mail);
    }

    /// <summary>
    /// The program's mail clients, one of them active (the one mail is sent with). No mail service is on these machines:
    /// the one client is the default mail client, which hands the mail to the system's mail program as a mailto: address.
    /// </summary>
    [Borland.Delphi.TUnitName("MailManagerUnit")]
    public class TMailManager
    {
        /// <summary>The default mail client: the system's mail program.</summary>
        public const string cDefaultMailClient = "{A499FDF1-6FE8-41A5-A4F9-7711F0F28D59}";

        static TMailManager FInstance;

        readonly List<IMailClient> FClients = new List<IMailClient>();
        IMailClient FActiveClient;

        TMailManager()
        {
            FClients.Add(new TDefaultMailClient());
            FActiveClient = FClients[0];
        }

        public static TMailManager GetInstance()
        {
            if (FInstance == null)
                FInstance = new TMailManager();
            return FInstance;
        }

        public IMailClient GetActiveClient()
        {
            return FActiveClient;
        }

        /// <summary>Makes the client with this GUID the active one; an unknown GUID leaves the active client as it is.</summary>
        public void ActivateMailClient(string ClientGuidId)
        {
            foreach (IMailClient Client in FClients)
                if (string.Equals(Client.ClientGuidId(), ClientGuidId, StringComparison.OrdinalIgnoreCase))
                    FActiveClient = Client;
        }

        public void SendMail(TMail Mail)
        {
            FActiveClient.SendMail(Mail);
        }

        class TDefaultMailClient : IMailClient
        {
            public string ClientGuidId()
            {
                return cDefaultMailClient;
            }

            /// <summary>Opens the system's mail program with the mail filled in (mailto:receiver?subject=...&amp;body=...).</summary>
            public void SendMail(TMail Mail)
            {
                ExecuteExternalUnit.TExecuteExternal.StartHtmlBrowser("mailto:" + Mail.ToMailAddress + "?subject=" + Uri.EscapeDataString(Mail.Subject ?? "") + "&body=" + Uri.EscapeDataString(Mail.Msg ?? ""));
            }
        }
    }
}
