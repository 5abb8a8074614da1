/*
 * Tests how the component passes its event handlers to a model manager, and how its single-handler
 * events behave. InitModelManager copies every handler as it stands at the moment of the call,
 * null ones included, so it overwrites handlers set directly on the manager. A handler added to
 * the component later reaches the manager only on the next InitModelManager call.
 */
using AccountRowModelManagerComponentUnit;
using AccountRowModelManagerUnit;
using Borland.Vcl;
using Xunit;

namespace AuditApp.Tests
{
    public class AccountRowModelManagerTests
    {
        [Fact]
        public void ComponentHandsTheHandlersAsTheyStandToTheModelManager()
        {
            TAccountRowModelManagerComponent Component = new TAccountRowModelManagerComponent(null);
            TOnRowManagerCreated Created = delegate { };
            TGetTemplatePathsEvent Paths = delegate (object Sender, TStrings List) { List.Add("templates"); };
            Component.OnRowManagerCreated += Created;
            Component.OnGetTemplatePaths += Paths;
            TAccountRowModelManager Manager = new TAccountRowModelManager();
            // A summation handler set directly on the manager. The component has none, so
            // InitModelManager replaces it with null.
            Manager.set_OnGetSummationObj(delegate (object S, CustomVisualRows.TCustomVisualRowManager R, out CustomVisualRows.TAbstractCalculateSum O) { O = null; });

            Component.InitModelManager(Manager);

            Assert.Same(Created, Manager.get_OnRowManagerCreated());
            Assert.Same(Paths, Manager.get_OnGetTemplatePaths());
            Assert.Null(Manager.get_OnGetSummationObj());
            Assert.Null(Manager.get_OnVisualRowManagerCreated());
            Assert.Null(Manager.get_OnGetCashFlowAccountList());

            // A handler set on the component afterwards reaches the model manager only through another InitModelManager.
            TGetCashFlowAccountListEvent CashFlow = delegate { };
            Component.OnGetCashFlowAccountList += CashFlow;
            Assert.Null(Manager.get_OnGetCashFlowAccountList());
            Component.InitModelManager(Manager);
            Assert.Same(CashFlow, Manager.get_OnGetCashFlowAccountList());
        }

        [Fact]
        public void AComponentEventHoldsOneHandlerAndOnlyThatOneRemovesIt()
        {
            TAccountRowModelManagerComponent Component = new TAccountRowModelManagerComponent(null);
            TOnVisualRowManagerCreated First = delegate { };
            TOnVisualRowManagerCreated Second = delegate { };
            Component.OnVisualRowManagerCreated += First;
            Component.OnVisualRowManagerCreated += Second;
            // A component event keeps one handler, so the second += replaces the first.
            Assert.Same(Second, Component.get_OnVisualRowManagerCreated());

            // Removing First, which is no longer held, leaves Second in place. Removing Second
            // clears the event.
            Component.OnVisualRowManagerCreated -= First;
            Assert.Same(Second, Component.get_OnVisualRowManagerCreated());
            Component.OnVisualRowManagerCreated -= Second;
            Assert.Null(Component.get_OnVisualRowManagerCreated());
        }
    }
}
