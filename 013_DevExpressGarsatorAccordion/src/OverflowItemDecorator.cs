/*
 * Adds a hover peek form to the collapsed decorator. Mouse enter and leave on the enclosing
 * ListBoxEditItem start timers. When the show timer ticks, the item's peek form template is shown
 * in the PART_AccordionFlyout found in a parent Grid. The delays come from the accordion's
 * PeekFormShowDelay and PeekFormHideDelay values. While the form may show, the container's tooltip
 * is kept in storedToolTip and set to null; CloseFlyout writes it back. isFlyoutOpen records what
 * this class opened, separately from flyout.IsOpen.
 */
namespace DevExpress.Xpf.Accordion {
	using System;
	using System.Windows;
	using System.Windows.Automation.Peers;
	using System.Windows.Controls;
	using System.Windows.Input;
	using DevExpress.Mvvm.Native;
	using DevExpress.Mvvm.POCO;
	using DevExpress.Xpf.Core.Native;
	using DevExpress.Xpf.Editors.Flyout;
	using System.Windows.Threading;
	using DevExpress.Xpf.Editors;
	using DevExpress.Xpf.WindowsUI;
	using DevExpress.Xpf.WindowsUI.Internal.Flyout;

	public class OverflowItemDecorator : CollapsedItemDecorator {
		const string PART_AccordionFlyout = "PART_AccordionFlyout";
		DispatcherTimer showPeekFormTimer;
		DispatcherTimer hidePeekFormTimer;
		bool isFlyoutOpen;
		AccordionFlyoutControl flyout;
		ListBoxEditItem decoratorContainer;
		object storedToolTip;

		/// <summary>
		/// Requires an accordion, an item, a peek form template on the AccordionItem, and
		/// AllowPeekForm set on it.
		/// </summary>
		bool CanShowPeekForm {
			get {
				return Accordion != null && Item != null && AccordionItem.HasPeekFormTemplate && DevExpress.Xpf.Accordion.AccordionItem.GetAllowPeekForm(AccordionItem);
			}
		}

		public OverflowItemDecorator() {
			this.showPeekFormTimer = new DispatcherTimer();
			this.hidePeekFormTimer = new DispatcherTimer();
			this.showPeekFormTimer.Tick += OnShowPeekFormTimerTick;
			this.hidePeekFormTimer.Tick += OnHidePeekFormTimerTick;
		}
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();
			// Runs after the base template setup, then finds the flyout and closes it, so a
			// re-applied template starts closed with the tooltip restored.
			UpdateTemplateParts();
		}
		void UpdateTemplateParts() {
			flyout = GetFlyout();
			CloseFlyout();

			// Detaches from the previous container before attaching to the new one, so the old
			// container no longer drives these timers.
			if (decoratorContainer != null) {
				this.decoratorContainer.MouseEnter -= OnContainerMouseEnter;
				this.decoratorContainer.MouseLeave -= OnContainerMouseLeave;
			}
			this.decoratorContainer = this.FindParentObject<ListBoxEditItem>();
			if (decoratorContainer != null) {
				this.decoratorContainer.MouseEnter += OnContainerMouseEnter;
				this.decoratorContainer.MouseLeave += OnContainerMouseLeave;
			}
		}
		void OnContainerMouseEnter(object sender, MouseEventArgs e) {
			ShowPeekOnMouseEnter();
		}
		void OnContainerMouseLeave(object sender, MouseEventArgs e) {
			HidePeekFormOnMouseLeave();
		}
		void ShowPeekOnMouseEnter() {
			if (!CanShowPeekForm)
				return;
			// Stopping both timers cancels a pending hide when the pointer comes back and restarts
			// the show delay.
			this.showPeekFormTimer.Stop();
			this.hidePeekFormTimer.Stop();
			// Only a non-null tooltip is kept, so a value stored earlier survives later entries
			// where the tooltip is already null.
			if (decoratorContainer.ToolTip != null)
				storedToolTip = decoratorContainer.ToolTip;
			// SetCurrentValue hides the tooltip without removing a binding or local value on it.
			decoratorContainer.SetCurrentValue(FrameworkElement.ToolTipProperty, null);
			// If the form is already open, entering only cancels the pending hide.
			if (!isFlyoutOpen) {
				this.showPeekFormTimer.Interval = TimeSpan.FromMilliseconds(AccordionControl.GetPeekFormShowDelay(this.Accordion));
				this.showPeekFormTimer.Start();
			}
		}
		internal void HidePeekFormOnMouseLeave() {
			if (!CanShowPeekForm)
				return;
			this.showPeekFormTimer.Stop();
			this.hidePeekFormTimer.Stop();
			// Schedules a hide only when this class has the form open; a pending show was already
			// stopped above.
			if (isFlyoutOpen) {
				this.hidePeekFormTimer.Interval = TimeSpan.FromMilliseconds(AccordionControl.GetPeekFormHideDelay(this.Accordion));
				this.hidePeekFormTimer.Start();
			}
		}
		void OnShowPeekFormTimerTick(object sender, EventArgs e) {
			this.showPeekFormTimer.Stop();
			// Conditions are checked again because they may have changed during the delay.
			if (!CanShowPeekForm || flyout == null || flyout.IsOpen || this.Accordion == null)
				return;
			// Opens to the right while the accordion is expanded and above it while collapsed.
			flyout.Settings.SetValue(FlyoutSettings.PlacementProperty, this.Accordion.IsExpanded ? FlyoutPlacement.Right : FlyoutPlacement.Top);
			// If the template's root is a Flyout, that instance becomes the content and its
			// ShowIndicator setting is copied; otherwise the template itself is used as
			// ContentTemplate. A new instance is loaded on each tick.
			var peekFormFlyout = GetPeekFormFlyout(AccordionItem.GetActualPeekFormTemplate());
			if (peekFormFlyout != null) {
				flyout.Content = peekFormFlyout;
				flyout.Settings.SetValue(FlyoutSettings.ShowIndicatorProperty, peekFormFlyout.ShowIndicator);
			} else {
				flyout.ContentTemplate = AccordionItem.GetActualPeekFormTemplate();
			}
			OpenFlyout();
		}
		void OnHidePeekFormTimerTick(object sender, EventArgs e) {
			this.hidePeekFormTimer.Stop();
			CloseFlyout();
		}
		void OpenFlyout() {
			// The form binds against the item's DataContext.
			this.flyout.DataContext = AccordionItem.With(x => x.DataContext);
			this.flyout.PlacementTarget = this;
			this.flyout.IsOpen = true;
			isFlyoutOpen = true;
		}
		void CloseFlyout() {
			this.flyout.IsOpen = false;
			// Closes the flyout's Popup as well as the flyout itself.
			this.flyout.Popup.Do(x => {
				x.IsOpen = false;
			});
			isFlyoutOpen = false;
			// SetValue writes the stored tooltip back as the local value, replacing the null set
			// on mouse enter.
			this.decoratorContainer.Do(x => {
				x.SetValue(FrameworkElement.ToolTipProperty, storedToolTip);
			});
		}

		Flyout GetPeekFormFlyout(DataTemplate peekFormTemplate) {
			return peekFormTemplate.LoadContent() as Flyout; 
		}

		AccordionItem AccordionItem {
			get { return Item as AccordionItem; }
		}
		AccordionFlyoutControl GetFlyout() {
			// Uses the nearest Grid ancestor and searches it for the named flyout.
			Grid root = this.FindParentObject<Grid>();
			return (AccordionFlyoutControl)root.FindElementByName(PART_AccordionFlyout);
		}

	}
}
