/*
 * Checks that InitModelManager copies the component's default terms and its four print handlers
 * onto a TKeyRatioModelManager as the very same delegate instances. The manager's two other
 * handlers are null after the call. One of them was set on the manager beforehand, so
 * initialisation overwrites the manager's handlers instead of merging with them.
 */
using KeyRatioModelManagerClassUnit;
using KeyRatioModelManagerComponentUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class KeyRatioModelManagerComponentTests
    {
        [Fact]
        public void ComponentHandsItsTermsAndPrintHandlersToTheKeyRatioModelManager()
        {
            // The component is built with no owner, and no form is needed.
            TKeyRatioModelManagerComponent Component = new TKeyRatioModelManagerComponent(null);
            TGetKeyRatioPrintTree Tree = delegate (object S, out object T) { T = null; };
            TGetComparativeValuesListPrintTree ListTree = delegate (object S, out object T) { T = null; };
            TPrintKeyRatioReport Print = delegate { };
            TPrintComparativeListReport PrintList = delegate { };
            Component.DefaultTerms = "Liquidity,Solidity";
            Component.OnGetKeyRatioPrintTree += Tree;
            Component.OnGetComparativeValuesListPrintTree += ListTree;
            Component.OnPrintKeyRatioReport += Print;
            Component.OnPrintComparativeListReport += PrintList;
            TKeyRatioModelManager Manager = new TKeyRatioModelManager();
            // This handler is set before InitModelManager so that the null check at the end shows
            // the call overwrote it.
            Manager.set_OnPrintComparativeReport(delegate { });

            Component.InitModelManager(Manager);

            Assert.Equal("Liquidity,Solidity", Manager.DefaultTerms);
            Assert.Same(Tree, Manager.get_OnGetKeyRatioPrintTree());
            Assert.Same(ListTree, Manager.get_OnGetComparativeValuesListPrintTree());
            Assert.Same(Print, Manager.get_OnPrintKeyRatioReport());
            Assert.Same(PrintList, Manager.get_OnPrintComparativeListReport());
            // OnGetComparativeValuesPrintTree was never set on the component, so it arrives on the
            // manager as null.
            Assert.Null(Manager.get_OnGetComparativeValuesPrintTree());
            Assert.Null(Manager.get_OnPrintComparativeReport());
        }
    }
}
