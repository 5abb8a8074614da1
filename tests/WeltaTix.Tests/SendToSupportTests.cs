/*
 * Runs the send-to-support view model end to end against a local HttpListener that stands in for
 * the SOAP service. The constructor points XDG_CONFIG_HOME at a temporary folder so the service
 * URL written to settings stays there, and Dispose restores it and deletes the folder. A server
 * thread accepts one request, keeps its SOAPAction header and body, and answers with an upload
 * response. After Send, the test joins that thread and checks the envelope's parameters.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using AuditStorageUnit;
using WeltaTix.Dialogs.SendToSupportDlg;
using Xunit;

namespace WeltaTix.Tests
{
    public class SendToSupportTests : IDisposable
    {
        readonly string Dir = Path.Combine(Path.GetTempPath(), "support_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Read when the field is initialized, before the constructor changes the variable, so
        /// Dispose can restore the earlier value.
        /// </summary>
        readonly string OldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public SendToSupportTests()
        {
            Directory.CreateDirectory(Dir);
            // the settings file goes to the test's folder, not the user's
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Dir);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", OldConfig);
            Directory.Delete(Dir, true);
        }

        static int FreePort()
        {
            // Port 0 lets the system choose a free port. It is read from the bound endpoint, then
            // released for HttpListener to use.
            TcpListener Listener = new TcpListener(IPAddress.Loopback, 0);
            Listener.Start();
            int Port = ((IPEndPoint)Listener.LocalEndpoint).Port;
            Listener.Stop();
            return Port;
        }

        [Fact]
        public void TheOpenDocumentsFileIsListedAndSentToTheSupportServiceWithItsNameAndContent()
        {
            // the support service on this machine (the settings point the client at it): it answers one upload
            string Url = "http://127.0.0.1:" + FreePort() + "/soap/ISupport/";
            // The client reads its address from this settings key. The URL ends with "/", which
            // HttpListener prefixes require.
            CYVEVIASettingsUnit.TMEPSettings.GetInstance().WriteString(SendToSupportViewModel.cSettingsSection, "ServiceUrl", Url, false);
            HttpListener Server = new HttpListener();
            Server.Prefixes.Add(Url);
            Server.Start();
            string Action = null;
            XmlDocument Received = new XmlDocument();
            Thread Serve = new Thread(() =>
            {
                HttpListenerContext Context;
                try { Context = Server.GetContext(); }
                catch (Exception) { return; } // closed: nothing was sent
                // These values are written on the server thread and only read after Join, which
                // orders the reads after the writes.
                Action = Context.Request.Headers["SOAPAction"];
                Received.Load(Context.Request.InputStream);
                byte[] Answer = Encoding.UTF8.GetBytes("<?xml version=\"1.0\"?><SOAP-ENV:Envelope xmlns:SOAP-ENV=\"http://schemas.xmlsoap.org/soap/envelope/\"><SOAP-ENV:Body><NS1:UploadStandaloneFileResponse xmlns:NS1=\"urn:SupportIntf-ISupport\"><return>1</return></NS1:UploadStandaloneFileResponse></SOAP-ENV:Body></SOAP-ENV:Envelope>");
                Context.Response.ContentType = "text/xml; charset=utf-8";
                Context.Response.OutputStream.Write(Answer, 0, Answer.Length);
                Context.Response.Close();
            });
            Serve.Start();
            try
            {
                TAuditStorageUnit Document = new TAuditStorageUnit();
                Document.FileName = Path.Combine(Dir, "Bolaget.wka");
                // Arbitrary bytes that are compared again after decoding the uploaded base64.
                File.WriteAllBytes(Document.FileName, new byte[] { 80, 75, 3, 4, 0, 255 });

                SendToSupportViewModel Model = new SendToSupportViewModel(Document);
                // The one listed file is the open document's file, listed by name only.
                AuditSupportFile Listed = Assert.Single(Model.FileList);
                Assert.Equal("Bolaget.wka", Listed.FileName);
                Model.Customer = "10234";
                Model.Comment = "The balance sheet does not add up";
                Model.Send();
                // Waits up to 10 seconds, and fails if the server never finished handling a
                // request.
                Assert.True(Serve.Join(10000));
            }
            finally
            {
                // Closing the listener makes a pending GetContext throw, which the thread's catch
                // turns into a return, so the thread ends even if nothing was sent.
                Server.Close();
            }

            // SOAPAction is the quoted namespace, "#" and the method name.
            Assert.Equal("\"urn:SupportIntf-ISupport#UploadStandaloneFile\"", Action);
            // The element is looked up by its namespace as well as its name, so a prefix in the
            // envelope does not matter.
            XmlElement Upload = (XmlElement)Received.GetElementsByTagName("UploadStandaloneFile", "urn:SupportIntf-ISupport")[0];
            Assert.Equal("10234", Upload["ACustomer"].InnerText);
            Assert.Equal("The balance sheet does not add up", Upload["AComment"].InnerText);
            Assert.Equal("Bolaget.wka", Upload["AFileName"].InnerText);
            Assert.Equal(new byte[] { 80, 75, 3, 4, 0, 255 }, Convert.FromBase64String(Upload["AContent"].InnerText));
        }
    }
}
