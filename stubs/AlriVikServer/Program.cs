// Replacement for the program's web API server: serves on the address given (default http://127.0.0.1:5000/app/) until stopped with Ctrl+C;
// the users who may sign in are those of AlriVikServer.json beside the exe and those posted to api/user.
using System;
using System.IO;
using System.Threading;

namespace AlriVikServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:5000/app/";
            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            using (var server = new RestServer(prefix))
            {
                var settings = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AlriVikServer.json");
                if (File.Exists(settings)) server.LoadSettings(settings);
                server.Start();
                Console.WriteLine($"Serving {server.Prefix}; Ctrl+C stops.");
                stop.WaitOne();
            }
            return 0;
        }
    }
}
