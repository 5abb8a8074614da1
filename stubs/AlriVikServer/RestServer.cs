// Replacement for the program's web API server: answers the routes WebService<T> calls (POST, GET, PUT /{ID}, DELETE /{ID}) from a ResourceStore,
// and the sign-in UserManager.Login calls (GET api/user/login) against the users held under api/user.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace AlriVikServer
{
    public class RestServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string basePath;
        private Thread thread;

        /// <param name="prefix">The address served, such as http://127.0.0.1:5000/app/ (the setting Server.URl of the program).</param>
        public RestServer(string prefix)
        {
            if (!prefix.EndsWith("/")) prefix += "/";
            Prefix = prefix;
            basePath = new Uri(prefix).AbsolutePath;
            listener.Prefixes.Add(prefix);
        }

        public string Prefix { get; }

        public ResourceStore Store { get; } = new ResourceStore();

        public void Start()
        {
            listener.Start();
            thread = new Thread(Listen) { IsBackground = true, Name = "AlriVikServer" };
            thread.Start();
        }

        public void Stop()
        {
            if (!listener.IsListening) return;
            listener.Stop();
            thread?.Join(5000);
        }

        public void Dispose()
        {
            Stop();
            listener.Close();
        }

        private void Listen()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception) when (!listener.IsListening)
                {
                    return;
                }
                catch (HttpListenerException)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            try
            {
                var path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath);
                var route = (path.StartsWith(basePath, StringComparison.OrdinalIgnoreCase) ? path.Substring(basePath.Length) : path).Trim('/');
                var slash = route.LastIndexOf('/');
                var parent = slash < 0 ? "" : route.Substring(0, slash);
                var last = slash < 0 ? route : route.Substring(slash + 1);

                switch (context.Request.HttpMethod)
                {
                    case "POST":
                        var inserted = Store.Insert(route, ReadBody(context));
                        if (inserted == null) Reply(context, HttpStatusCode.Conflict, new JObject { ["Message"] = "An item with this ID is already stored." });
                        else Reply(context, HttpStatusCode.Created, inserted);
                        break;
                    case "PUT":
                        var updated = Store.Update(parent, last, ReadBody(context));
                        ReplyItem(context, updated);
                        break;
                    case "DELETE":
                        ReplyItem(context, Store.Delete(parent, last));
                        break;
                    case "GET":
                        Get(context, route, parent, last);
                        break;
                    default:
                        Reply(context, HttpStatusCode.MethodNotAllowed, new JObject { ["Message"] = "Method not allowed." });
                        break;
                }
            }
            catch (JsonException e)
            {
                Reply(context, HttpStatusCode.BadRequest, new JObject { ["Message"] = e.Message });
            }
            catch (Exception e)
            {
                Reply(context, HttpStatusCode.InternalServerError, new JObject { ["Message"] = e.Message });
            }
        }

        /// <summary>
        /// Holds the users of a settings file ({"Users": [{"UserName": ..., "UserPWD": ..., "DisplayName": ...}]})
        /// under api/user, where the users posted to the server are held too.
        /// </summary>
        public void LoadSettings(string settingsFile)
        {
            var settings = JObject.Parse(File.ReadAllText(settingsFile));
            foreach (JObject user in settings["Users"] ?? new JArray())
                Store.Insert(UserRoute, user);
        }

        private const string UserRoute = "api/user";

        /// <summary>
        /// The held user whose UserName and UserPWD are the query's UserName and PassWord, without the password;
        /// null (no user) for any other name or password.
        /// </summary>
        private void Login(HttpListenerContext context)
        {
            var query = context.Request.QueryString;
            var user = Store.List(UserRoute).FirstOrDefault(u =>
                (string)u["UserName"] == query["UserName"] && (string)u["UserPWD"] == query["PassWord"]);
            user?.Remove("UserPWD");
            Reply(context, HttpStatusCode.OK, (JToken)user ?? JValue.CreateNull());
        }

        private void Get(HttpListenerContext context, string route, string parent, string last)
        {
            if (string.Equals(route, UserRoute + "/login", StringComparison.OrdinalIgnoreCase))
            {
                Login(context);
                return;
            }
            if (Store.HasCollection(route) || !Store.HasCollection(parent))
            {
                Reply(context, HttpStatusCode.OK, new JArray(Store.List(route)));
                return;
            }
            if (string.Equals(last, "TmpIDName", StringComparison.OrdinalIgnoreCase))
            {
                // Only the ID and Name of each stored template.
                Reply(context, HttpStatusCode.OK, new JArray(Store.List(parent).Select(i => new JObject { ["ID"] = i["ID"], ["Name"] = i["Name"] })));
                return;
            }
            if (string.Equals(last, "templateBodys", StringComparison.OrdinalIgnoreCase))
            {
                // The reports of one template (the first query value is its ID), without Doc and Properties.
                var query = context.Request.QueryString;
                var templateId = query.Count > 0 ? query[0] : null;
                var bodies = Store.List(parent)
                    .Where(i => templateId == null || string.Equals(i["FReportTemplateID"]?.ToString(), templateId, StringComparison.OrdinalIgnoreCase))
                    .Select(i => { i.Remove("Doc"); i.Remove("Properties"); return i; });
                Reply(context, HttpStatusCode.OK, new JArray(bodies));
                return;
            }
            ReplyItem(context, Store.Find(parent, last));
        }

        private static JObject ReadBody(HttpListenerContext context)
        {
            using (var reader = new StreamReader(context.Request.InputStream, context.Request.ContentEncoding ?? Encoding.UTF8))
            {
                var text = reader.ReadToEnd();
                return JObject.Parse(text);
            }
        }

        private static void ReplyItem(HttpListenerContext context, JObject item)
        {
            if (item == null) Reply(context, HttpStatusCode.NotFound, new JObject { ["Message"] = "No item with this ID." });
            else Reply(context, HttpStatusCode.OK, item);
        }

        private static void Reply(HttpListenerContext context, HttpStatusCode status, JToken body)
        {
            try
            {
                var bytes = Encoding.UTF8.GetBytes(body.ToString(Formatting.None));
                context.Response.StatusCode = (int)status;
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.OutputStream.Close();
            }
            catch (HttpListenerException)
            {
                // The client went away.
            }
        }
    }
}
