/*
 * Deferred accordion commands implementing IAggregateAction: each wraps the accordion and a target
 * item and runs its view call only while still active. Cancel is one-way, and each subclass
 * aggregates only with another action of its own concrete type.
 */
using DevExpress.Xpf.Editors;

namespace DevExpress.Xpf.Accordion.Native {
    abstract class BaseItemAction : IAggregateAction {
        protected readonly AccordionControl accordion;
        protected readonly object item;
        /// <summary>
        /// Starts true; Cancel clears it for good, so a later Execute does nothing.
        /// </summary>
        bool isActive = true;
        public BaseItemAction(AccordionControl accordion, object item) {
            this.accordion = accordion;
            this.item = item;
        }

        public void Execute() {
            if(isActive)
                ExecuteCore();
        }

        public void Cancel() {
            isActive = false;
        }
        public abstract bool CanAggregate(IAction action);

        protected abstract void ExecuteCore();
    }
    class BringItemIntoViewAction : BaseItemAction {
        public BringItemIntoViewAction(AccordionControl accordion, object item) : base(accordion, item) {
        }

        public override bool CanAggregate(IAction action) {
            return action is BringItemIntoViewAction;
        }

        protected override void ExecuteCore() {
            accordion.View.BringItemIntoView(item);
        }
    }
    class FocusItemAction : BaseItemAction {
        public FocusItemAction(AccordionControl accordion, object item) : base(accordion, item) {
        }

        public override bool CanAggregate(IAction action) {
            return action is FocusItemAction;
        }

        protected override void ExecuteCore() {
            accordion.View.FocusItem(item);
        }
    }
    class NavigateUpDownAction : BaseItemAction {
        /// <summary>
        /// Direction passed through to NavigateUpDown: true for up, false for down.
        /// </summary>
        readonly bool up;
        public NavigateUpDownAction(AccordionControl accordion, object item, bool up) : base(accordion, item) {
            this.up = up;
        }

        public override bool CanAggregate(IAction action) {
            return action is NavigateUpDownAction;
        }

        protected override void ExecuteCore() {
            accordion.NavigateUpDown(item, up);
        }
    }
}
