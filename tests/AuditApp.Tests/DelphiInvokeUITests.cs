/*
 * Checks that the user-info and UI-invoke helpers fall back to an empty user name, no-op invokes
 * and a UI-thread answer of true until implementations are registered in the container, and use
 * them once registered.
 */
using System.Collections.Generic;
using AppUserInfoUnit;
using DelphiUnityUnit;
using IDelphiInvokeUIUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class DelphiInvokeUITests
    {
        class TUserInfo : IAppUserInfo
        {
            public string GetUserName() { return "anna"; }
        }

        [Fact]
        public void HelpersUseWhatTheStartRegisteredAndDefaultWithoutIt()
        {
            Assert.Equal("", TAppUserInfoHelper.GetUserName());
            List<object> Ran = new List<object>();
            // Without an invoker nothing runs, and the caller counts as the UI thread.
            TDelphiInvokeUIHelper.Invoke(p => Ran.Add(p), 1);
            Assert.Empty(Ran);
            Assert.True(TDelphiInvokeUIHelper.IsInUIThread());

            TDelphiUnity.GetInstance().RegisterTypeAsSingelton(typeof(IAppUserInfo), new TUserInfo());
            TDelphiInvokeUIMock.RegisterInUnity();
            TDelphiInvokeUIHelper.Invoke(p => Ran.Add(p), 1);
            TDelphiInvokeUIHelper.BeginInvoke(p => Ran.Add(p), 2, TDispatcherPriority.Background);
            // The registered invoker runs both the synchronous and the queued call before
            // BeginInvoke returns, in call order.
            Assert.Equal(new object[] { 1, 2 }, Ran);
            Assert.Equal("anna", TAppUserInfoHelper.GetUserName());
        }
    }
}
