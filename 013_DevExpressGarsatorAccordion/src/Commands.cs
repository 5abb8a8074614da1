/*
 * Holds the accordion's command objects and the routed event argument types that its events carry.
 * AccordionCommands wraps methods of the AccordionControl given to its constructor: toggling one
 * item's expansion, expanding or collapsing all items, and toggling the control's own IsExpanded.
 * Each event args class fixes its routed event in the base constructor and passes the accordion as
 * the source, so both Source and OriginalSource start as that accordion.
 */
namespace DevExpress.Xpf.Accordion {
	using DevExpress.Mvvm.Native;
	using DevExpress.Mvvm.POCO;
	using DevExpress.Utils;
	using System.Windows;
	using System.Windows.Input;

	/// <summary>
	/// All commands are created once in the constructor and are only readable from outside.
	/// </summary>
	public class AccordionCommands : ImmutableObject {
		readonly AccordionControl Accordion;
		public ICommand ChangeItemExpanded { get; private set; }
		public ICommand ExpandAllItems { get; private set; }
		public ICommand CollapseAllItems { get; private set; }
		public ICommand ChangeAccordionExpanded { get; private set; }
		public AccordionCommands(AccordionControl accordion) {
			this.Accordion = accordion;
			// The command parameter is the item whose expansion is toggled; the same parameter
			// goes to the can-execute check.
			this.ChangeItemExpanded = DelegateCommandFactory.Create<object>(ChangeItemExpandedCommand, CanChangeItemExpandedCommand);
			this.ExpandAllItems = DelegateCommandFactory.Create(this.Accordion.ExpandAll);
			this.CollapseAllItems = DelegateCommandFactory.Create(this.Accordion.CollapseAll);
			this.ChangeAccordionExpanded = DelegateCommandFactory.Create(ChangeAccordionExpandedCommand);
		}
		/// <summary>
		/// Leaves Accordion and every command null.
		/// </summary>
		protected AccordionCommands() { }
		void ChangeItemExpandedCommand(object item) {
			// Reads the item's current state and writes its negation, so each execution flips
			// expanded and collapsed.
			this.Accordion.SetIsExpanded(item, !this.Accordion.GetIsExpanded(item));
		}
		bool CanChangeItemExpandedCommand(object item) {
			// In design mode the command is always enabled, without asking the accordion.
			if(POCOViewModelExtensions.IsInDesignMode(item))
				return true;
			// Asks whether the flipped state is allowed; for an expanded item this is
			// CanSetIsExpanded(item, false).
			return this.Accordion.CanSetIsExpanded(item, !this.Accordion.GetIsExpanded(item));
		}
		void ChangeAccordionExpandedCommand() {
			this.Accordion.IsExpanded = !this.Accordion.IsExpanded;
		}
	}

	public class AccordionSelectedItemChangedEventArgs : RoutedEventArgs {
		readonly object newItem;
		readonly object oldItem;
		public object NewItem { get { return newItem; } }
		public object OldItem { get { return oldItem; } }
		public AccordionSelectedItemChangedEventArgs(AccordionControl accordion, object oldItem, object newItem)
			: base(AccordionControl.SelectedItemChangedEvent, accordion) {
			this.oldItem = oldItem;
			this.newItem = newItem;
		}
	}
	public class AccordionItemExpandedEventArgs : RoutedEventArgs {
		readonly object item;
		public object Item { get { return item; } }
		public AccordionItemExpandedEventArgs(AccordionControl accordion, object item)
			: base(AccordionControl.ItemExpandedEvent, accordion) {
			this.item = item;
		}
	}
	public class AccordionItemCollapsedEventArgs : RoutedEventArgs {
		readonly object item;
		public object Item { get { return item; } }
		public AccordionItemCollapsedEventArgs(AccordionControl accordion, object item)
			: base(AccordionControl.ItemCollapsedEvent, accordion) {
			this.item = item;
		}
	}
	public class AccordionCustomItemFilterEventArgs : RoutedEventArgs {
		readonly object item;
		readonly string searchText;
		public object Item { get { return item; } }
		public string SearchText { get { return searchText; } }
		/// <summary>
		/// Cast from OriginalSource, which the constructor sets to the accordion through the base
		/// RoutedEventArgs constructor.
		/// </summary>
		public AccordionControl Accordion { get { return (AccordionControl)OriginalSource; } }
		/// <summary>
		/// Left null unless a handler sets it.
		/// </summary>
		public bool? Accepted { get; set; }
		public AccordionCustomItemFilterEventArgs(AccordionControl accordion, object item, string searchText)
			: base(AccordionControl.CustomItemFilterEvent, accordion) {
			this.searchText = searchText;
			this.item = item;
		}
		/// <summary>
		/// Forwards the text to the accordion's own PassesFilter.
		/// </summary>
		public bool PassesFilter(string text) {
			return Accordion.PassesFilter(text);
		}
	}
	public class AccordionSelectedRootItemChangedEventArgs : RoutedEventArgs {
		readonly object newItem;
		readonly object oldItem;
		public object NewItem { get { return newItem; } }
		public object OldItem { get { return oldItem; } }
		/// <summary>
		/// Internal, so only code in this assembly can create these arguments.
		/// </summary>
		internal AccordionSelectedRootItemChangedEventArgs(AccordionControl accordion, object oldItem, object newItem)
			: base(AccordionControl.SelectedRootItemChangedEvent, accordion) {
			this.oldItem = oldItem;
			this.newItem = newItem;
		}
	}
}
