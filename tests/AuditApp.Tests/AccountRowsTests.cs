using Xunit;

namespace AuditApp.Tests
{
    public class AccountRowsTests
    {
        private class AccountList : MainAccountListUnit.IMainAccountList { }

        private class ModelManager : DataModelTypes.IMEPModelManager
        {
            public object GetStorageUnit() { return null; }
        }

        [Fact]
        public void AccountRowManagerClassMakesAManagerOverTheAccountListAndModelManagerOfKindAccount()
        {
            var list = new AccountList();
            var model = new ModelManager();

            var manager = AccountRows.TDataRowManager.MetaTDataRowManager.Instance.__n44d8890f883820620ec58307(list, model) as AccountRows.TDataRowManager;

            Assert.NotNull(manager);
            Assert.Same(list, manager.AccountList);
            Assert.Same(model, manager.ModelManager);
            Assert.Equal("account", AccountRows.TDataRowManager.MetaTDataRowManager.Instance.GetRMKind());
        }
    }
}
