// Stand-in for the BV token service and BV API (auth/core/connect/token, api/basicinformation, api/agreement, api/validation, api/annualreport with its receipt), served on this machine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace BvService
{
    public class BvServiceStub : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string client;
        private readonly string secret;
        private readonly HashSet<string> tokens = new HashSet<string>();
        private readonly Dictionary<string, JObject> companies = new Dictionary<string, JObject>();
        private readonly Dictionary<string, JObject> agreements = new Dictionary<string, JObject>();
        private readonly Thread thread;

        public string BaseUrl { get; }

        public BvServiceStub(string client, string secret)
        {
            this.client = client;
            this.secret = secret;
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            BaseUrl = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(BaseUrl);
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true };
            thread.Start();
        }

        /// <summary>Registers a company, so api/basicinformation knows its organisation number.</summary>
        public void RegisterCompany(string orgnr, string name)
        {
            RegisterCompany(new JObject { ["orgnr"] = orgnr, ["Namn"] = name });
        }

        /// <summary>Registers a company's basic information as api/basicinformation answers it (its "orgnr", representatives, financial periods ...).</summary>
        public void RegisterCompany(JObject basicInformation)
        {
            lock (companies)
                companies[(string)basicInformation["orgnr"]] = basicInformation;
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Handle(context);
                }
                catch (Exception e)
                {
                    Reply(context, 500, new JObject { ["kod"] = "500", ["meddelande"] = e.Message });
                }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string body;
            using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
                body = reader.ReadToEnd();
            string path = request.Url.AbsolutePath.Trim('/');
            string authorization = request.Headers["Authorization"] ?? "";

            if (path == "auth/core/connect/token")
            {
                // The header must equal this text exactly: unlike OAuth 2.0, which form-encodes
                // the client and secret before Base64, this stub uses them as they are, and unlike
                // HTTP, which takes the scheme name in any case, it accepts only "Basic" spelled
                // this way.
                string expected = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(client + ":" + secret));
                if (request.HttpMethod != "POST" || authorization != expected)
                {
                    Reply(context, 401, new JObject { ["error"] = "invalid_client" });
                    return;
                }
                if (!body.Split('&').Contains("grant_type=client_credentials"))
                {
                    Reply(context, 400, new JObject { ["error"] = "unsupported_grant_type" });
                    return;
                }
                string token = Guid.NewGuid().ToString("N");
                lock (tokens)
                    tokens.Add(token);
                // Tokens issued here never expire. They stay in the set for the stub's whole life,
                // although expires_in announces the 3600-second lifetime that OAuth 2.0 gives this
                // field.
                Reply(context, 200, new JObject { ["access_token"] = token, ["token_type"] = "Bearer", ["expires_in"] = 3600 });
                return;
            }

            bool known;
            lock (tokens)
                known = authorization.StartsWith("Bearer ") && tokens.Contains(authorization.Substring(7));
            if (!known)
            {
                Reply(context, 401, new JObject { ["kod"] = "401", ["meddelande"] = "Ogiltig token" });
                return;
            }

            string[] parts = path.Split('/');
            string resource = parts.Length == 3 && parts[0] == "api" ? parts[1] : "";
            string key = parts.Length == 3 ? parts[2] : "";
            switch (request.HttpMethod + " " + resource)
            {
                case "GET basicinformation":
                    JObject company;
                    lock (companies)
                        companies.TryGetValue(key, out company);
                    if (company == null)
                        Reply(context, 400, new JObject { ["kod"] = "4005", ["meddelande"] = "Organisationsnumret finns inte registrerat" });
                    else
                        Reply(context, 200, company);
                    return;
                case "POST agreement":
                    JObject agreement = JObject.Parse(body);
                    lock (agreements)
                        agreements[key] = agreement;
                    Reply(context, 200, new JObject { ["pnr"] = agreement["pnr"], ["orgnr"] = agreement["orgnr"], ["avtalstext"] = "Uppladdning av revisionsberättelse för " + agreement["orgnr"] });
                    return;
                case "POST validation":
                case "POST annualreport":
                    bool agreed;
                    lock (agreements)
                        agreed = agreements.ContainsKey(key);
                    if (!agreed)
                    {
                        Reply(context, 400, new JObject { ["kod"] = "4000", ["meddelande"] = "Okänt sessions-id" });
                        return;
                    }
                    JObject report = JObject.Parse(body);
                    byte[] file = Convert.FromBase64String((string)report.SelectToken("report.handling.fil") ?? "");
                    if (resource == "validation")
                    {
                        Reply(context, 200, new JObject { ["storlek"] = file.Length });
                        return;
                    }
                    // The receipt of a filed report: who filed and signs it, and the document as received.
                    string checksum;
                    using (SHA256 sha = SHA256.Create())
                        checksum = BitConverter.ToString(sha.ComputeHash(file)).Replace("-", "").ToLowerInvariant();
                    Reply(context, 200, new JObject
                    {
                        ["orgnr"] = report.SelectToken("organization.orgnr"),
                        ["avsandare"] = report.SelectToken("organization.pnr"),
                        ["undertecknare"] = report.SelectToken("report.undertecknare"),
                        ["handlingsinfo"] = new JObject { ["typ"] = report.SelectToken("report.handling.typ"), ["dokumentlangd"] = file.Length, ["idnummer"] = Guid.NewGuid().ToString("N"), ["sha256checksumma"] = checksum }
                    });
                    return;
                default:
                    Reply(context, 404, new JObject { ["kod"] = "404", ["meddelande"] = "Okänd resurs" });
                    return;
            }
        }

        private static void Reply(HttpListenerContext context, int status, JObject json)
        {
            byte[] data = Encoding.UTF8.GetBytes(json.ToString());
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.ContentLength64 = data.Length;
            context.Response.OutputStream.Write(data, 0, data.Length);
            context.Response.Close();
        }

        public void Dispose()
        {
            listener.Stop();
            listener.Close();
        }
    }
}
