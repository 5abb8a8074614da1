/*
 * Starts a RestServer on a free loopback URL, loads three users from a temporary settings file and
 * points AppSet.Instance.Server.URl at it. GlobalConsts.LoginAdmin is then checked after each
 * UserManager.Login. The flag follows the latest sign-in and is expected true both for a roles
 * array holding "Admin" and for a single "admin" string. The shared "sign-in" collection keeps
 * these tests from running in parallel with the other sign-in tests over the same static state.
 */
using System.IO;
using AlriVik.Common.Config;
using AlriVikServer;
using Unity;
using Xunit;
using ZALRIZA.AppBase.FrameCore;

namespace ZALRIZA.AppBase.Tests
{
    /// <summary>
    /// GlobalConsts.LoginAdmin (the factory library's menu item, the property grid's administrator commands) after
    /// UserManager.Login against the replacement server, which hands back the user's Roles as it holds them.
    /// </summary>
    [Collection("sign-in")]
    public class AdminRoleTests
    {
        [Fact]
        public void AnAdministratorIsOneAndAnotherUserIsNot()
        {
            var url = SignInTests.FreeUrl();
            var settings = Path.GetTempFileName();
            // The third user's Roles is a plain string, not an array, and the test expects it to
            // be read as an administrator role too.
            File.WriteAllText(settings, "{\"Users\": [{\"UserName\": \"chief\", \"UserPWD\": \"a\", \"Roles\": [\"预算员\", \"Admin\"]}, " +
                "{\"UserName\": \"planner\", \"UserPWD\": \"p\", \"Roles\": [\"预算员\"]}, {\"UserName\": \"root\", \"UserPWD\": \"r\", \"Roles\": \"admin\"}]}");
            var configured = AppSet.Instance.Server.URl;
            AppSet.Instance.Server.URl = url;
            try
            {
                using (var server = new RestServer(url + "/"))
                {
                    server.LoadSettings(settings);
                    server.Start();
                    var users = new UserManager(new UnityContainer());

                    Assert.False(GlobalConsts.LoginAdmin);
                    Assert.True(users.Login("chief", "a"));
                    Assert.True(GlobalConsts.LoginAdmin);
                    // A later login without the role clears the flag again, so it is taken from
                    // the current user rather than set once.
                    Assert.True(users.Login("planner", "p"));
                    Assert.False(GlobalConsts.LoginAdmin);
                    Assert.True(users.Login("root", "r"));
                    Assert.True(GlobalConsts.LoginAdmin);
                }
            }
            finally
            {
                // Restored in finally because the server URL and UserManager.User are process-wide
                // and read by the other sign-in tests.
                AppSet.Instance.Server.URl = configured;
                UserManager.User = null;
                File.Delete(settings);
            }
        }
    }
}
