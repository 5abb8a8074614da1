/*
 * Signs in through UserManager against a RestServer on a free loopback port, with
 * AppSet.Instance.Server.URl pointed at it during each test. The URL and UserManager.User are
 * restored in finally. One test runs Login on a thread whose SynchronizationContext is a
 * single-threaded message loop. If Login waited on work posted back to that blocked context, it
 * would never finish and the join would time out. The other test loads users from a settings file
 * and checks refusals, the returned profile fields and a user added through CreateUser.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using AlriVik.Common.Config;
using AlriVikServer;
using Unity;
using Xunit;
using ZALRIZA.AppBase.FrameCore;

namespace ZALRIZA.AppBase.Tests
{
    /// <summary>
    /// The sign-in of the shell (UserLoginViewModel.Login through 068's UserManager) against the replacement server
    /// that Server.URl names.
    /// </summary>
    [Collection("sign-in")]
    public class SignInTests
    {
        /// <summary>
        /// Binding to port 0 makes the system pick an unused port; the listener is stopped at once
        /// so the server can bind that port.
        /// </summary>
        internal static string FreeUrl()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            // The "/app" path becomes Server.URl, and the server itself is given the same URL with
            // a trailing slash.
            var url = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/app";
            probe.Stop();
            return url;
        }

        /// <summary>
        /// A message loop on one thread, as the window's dispatcher is: what is posted to it runs on that thread, after
        /// the message running now.
        /// </summary>
        private class MessageLoop : SynchronizationContext
        {
            /// <summary>
            /// Posted callbacks queue here in order, and BlockingCollection lets Run wait for the
            /// next one instead of spinning.
            /// </summary>
            private readonly BlockingCollection<Action> messages = new BlockingCollection<Action>();

            public override void Post(SendOrPostCallback d, object state) => messages.Add(() => d(state));

            public void Run()
            {
                // GetConsumingEnumerable blocks while the queue is empty and ends only after Quit
                // has called CompleteAdding and the queue has drained, which lets the thread exit.
                foreach (var message in messages.GetConsumingEnumerable())
                    message();
            }

            public void Quit() => messages.CompleteAdding();
        }

        [Fact]
        public void SignInFromTheWindowsThreadReturns()
        {
            var url = FreeUrl();
            var configured = AppSet.Instance.Server.URl;
            AppSet.Instance.Server.URl = url;
            try
            {
                using (var server = new RestServer(url + "/"))
                {
                    server.Start();
                    var users = new UserManager(new UnityContainer());
                    users.CreateUser(new UserInfo { UserName = "planner", UserPWD = "s3cret" });

                    // the sign-in button's command: Login blocks the window's thread until the server answers
                    var signedIn = false;
                    // The loop is installed as the thread's context before anything is posted, so
                    // any continuation Login posts to the current context lands behind the running
                    // message in this same queue.
                    var window = new Thread(() =>
                    {
                        var loop = new MessageLoop();
                        SynchronizationContext.SetSynchronizationContext(loop);
                        // Quit runs inside the message after Login returns; if Login never
                        // returns, Run never ends and the Join below times out.
                        loop.Post(_ => { signedIn = users.Login("planner", "s3cret"); loop.Quit(); }, null);
                        loop.Run();
                    }) { IsBackground = true };
                    window.Start();

                    Assert.True(window.Join(TimeSpan.FromSeconds(30)), "the sign-in hangs the window's thread");
                    Assert.True(signedIn);
                }
            }
            finally
            {
                AppSet.Instance.Server.URl = configured;
                UserManager.User = null;
            }
        }

        [Fact]
        public void AHeldUserSignsInAndAWrongPasswordIsRefused()
        {
            var url = FreeUrl();
            var settings = Path.GetTempFileName();
            File.WriteAllText(settings, "{\"Users\": [{\"UserName\": \"planner\", \"UserPWD\": \"s3cret\", \"DisplayName\": \"预算员\", \"CompanyName\": \"水利\"}]}");
            var configured = AppSet.Instance.Server.URl;
            AppSet.Instance.Server.URl = url;
            try
            {
                using (var server = new RestServer(url + "/"))
                {
                    server.LoadSettings(settings);
                    server.Start();
                    var users = new UserManager(new UnityContainer());

                    // A wrong password and an unknown name both give false, and the failed login
                    // leaves UserManager.User null.
                    Assert.False(users.Login("planner", "wrong"));
                    Assert.Null(UserManager.User);
                    Assert.False(users.Login("nobody", "s3cret"));

                    Assert.True(users.Login("planner", "s3cret"));
                    Assert.Equal("预算员", users.DisplayName);
                    Assert.Equal("水利", users.Organization);
                    // the server hands back no password
                    Assert.Null(UserManager.User.UserPWD);

                    // a user posted to the server (as the QR-code sign-in would create one) is held as well
                    users.CreateUser(new UserInfo { UserName = "clerk", UserPWD = "pw", DisplayName = "文员" });
                    // CreateUser posts to the running server, so the new user can sign in without
                    // the settings file being reloaded.
                    Assert.True(users.Login("clerk", "pw"));
                    Assert.Equal("文员", users.DisplayName);
                }
            }
            finally
            {
                AppSet.Instance.Server.URl = configured;
                UserManager.User = null;
                File.Delete(settings);
            }
        }
    }
}
