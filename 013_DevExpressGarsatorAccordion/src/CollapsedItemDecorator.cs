/*
 * Presents a collapsed accordion item. It binds its Header and Glyph to the assigned Item, or to
 * the accordion's summary-item properties. When the template's header border is not visible, it
 * shows the header as a tooltip on the enclosing ListBoxEditItem. Tooltip work is held off by a
 * locker from construction until OnApplyTemplate, which binds the header visibility, unlocks, and
 * runs the first update. After that, changes to header visibility, Header or AllowDefaultToolTip
 * all lead into UpdateDefaultToolTip.
 */
namespace DevExpress.Xpf.Accordion {
	using System.Linq.Expressions;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Data;
	using DevExpress.Mvvm.Native;
	using DevExpress.Mvvm.UI.Native;
	using DevExpress.Utils;
	using DevExpress.Xpf.Accordion.Utils;
	using DevExpress.Xpf.Core;
	using DevExpress.Xpf.Core.Native;
	using DevExpress.Xpf.Editors;
	using DevExpress.Xpf.WindowsUI.Internal.Flyout;

	public class CollapsedItemDecorator : ItemPresenter {
		/// <summary>
		/// Private mirror of the header border's Visibility, fed by a one-way binding so that
		/// visibility changes reach UpdateDefaultToolTip through the change callback.
		/// </summary>
		private static readonly DependencyProperty HeaderVisibilityProperty;
		/// <summary>
		/// True while the container's tooltip was set by SetToolTip, so a later update can still
		/// clear it after AllowDefaultToolTip turns false.
		/// </summary>
		bool defaultToolTipApplied;
		Locker toolTipUpdateLocker;
		public static readonly DependencyProperty ItemProperty;
		public static readonly DependencyProperty AllowDefaultToolTipProperty;
		static CollapsedItemDecorator() {
			// An Item change rebinds Header and Glyph. AllowDefaultToolTip defaults to true, and
			// each change to it reruns the tooltip update.
			DependencyPropertyRegistrator<CollapsedItemDecorator>.New()
				.Register(x => x.Item, out ItemProperty, null, (d, e) => d.UpdateBindings(e.OldValue, e.NewValue))
				.Register(x => x.AllowDefaultToolTip, out AllowDefaultToolTipProperty, true, (d, e) => d.UpdateDefaultToolTip())
				.OverrideDefaultStyleKey();
			HeaderVisibilityProperty = DependencyProperty.Register("HeaderVisibility", typeof(Visibility), typeof(CollapsedItemDecorator),
				new FrameworkPropertyMetadata(Visibility.Visible, (d, e) => ((CollapsedItemDecorator)d).OnHeaderVisibilityChanged()));
		}
		Visibility HeaderVisibility {
			get { return (Visibility)GetValue(HeaderVisibilityProperty); }
			set { SetValue(HeaderVisibilityProperty, value); }
		}
		public CollapsedItemDecorator() {
			toolTipUpdateLocker = new Locker();
			// Stays locked until OnApplyTemplate, so property changes made during construction and
			// styling skip tooltip work before template parts exist.
			toolTipUpdateLocker.Lock();
		}
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();
			UpdateTemplateParts();
			this.toolTipUpdateLocker.Unlock();
			UpdateDefaultToolTip();
		}
		void UpdateTemplateParts() {
			// Drops the binding to the previous border before the part is looked up again, so a
			// re-applied template does not keep tracking the old element.
			if(headerContainer != null) {
				BindingOperations.ClearBinding(this, HeaderVisibilityProperty);
			}
			this.GetHeaderContainer();
			if(headerContainer != null) {
				BindingOperations.SetBinding(this, HeaderVisibilityProperty,
					new Binding(UIElement.VisibilityProperty.Name) { Source = headerContainer, Mode = BindingMode.OneWay });
			}
		}
		void OnHeaderVisibilityChanged() {
			UpdateDefaultToolTip();
		}
		protected override void OnHeaderChanged() {
			UpdateDefaultToolTip();
		}
		void UpdateDefaultToolTip() {
			// Returns early while locked, without an accordion, or when nothing was applied and
			// default tooltips are off; in that last case there is nothing to set or clear.
			if(this.toolTipUpdateLocker.IsLocked || this.Accordion == null || (!defaultToolTipApplied && !AllowDefaultToolTip))
				return;
			FrameworkElement container = GetContainer();
			// No container means no element to clear, so the applied state is just forgotten.
			if(container == null) {
				this.defaultToolTipApplied = false;
				return;
			}
			// Example: the header border turns Collapsed with AllowDefaultToolTip true, so the
			// container's tooltip becomes Header; when the border is Visible again, the else
			// branch clears it because the flag is set.
			if(AllowDefaultToolTip && HeaderVisibility != Visibility.Visible) {
				this.SetToolTip(container, Header);
			} else if(defaultToolTipApplied) {
				this.ClearToolTip(container);
			}
		}
		void UpdateBindings(object oldItem, object newItem) {
			if(oldItem != null) {
				BindingOperations.ClearBinding(this, GlyphProperty);
				BindingOperations.ClearBinding(this, HeaderProperty);
			}
			// Bindings are installed only when an accordion is reachable; otherwise Header and
			// Glyph stay unbound after an old item's bindings were cleared.
			if(newItem != null && this.Accordion != null) {
				if(AccordionHelper.IsSummaryItem(newItem, this.Accordion)) {
					BindingOperations.SetBinding(this, HeaderProperty, new Binding(AccordionControl.SummaryItemHeaderProperty.Name) { Source = this.Accordion, Mode = BindingMode.OneWay });
					BindingOperations.SetBinding(this, GlyphProperty, new Binding(AccordionControl.SummaryItemGlyphProperty.Name) { Source = this.Accordion, Mode = BindingMode.OneWay });
				} else {
					// With a DisplayMemberPath and an AccordionItem, Header binds to that path on
					// the item's Header object; otherwise it binds to the item's own "Header"
					// property. Example: with DisplayMemberPath "Name", the path "Name" is read
					// from item.Header.
					string headerPath = IsMemberPathValid(newItem) ? View.Accordion.DisplayMemberPath : HeaderedItemsControl.HeaderProperty.Name;
					object headerSource = IsMemberPathValid(newItem) ? ((AccordionItem)newItem).Header : newItem;
					BindingOperations.SetBinding(this, HeaderProperty, new Binding(headerPath) { Source = headerSource, Mode = BindingMode.OneWay });
					BindingOperations.SetBinding(this, GlyphProperty, new Binding(AccordionItem.GlyphProperty.Name) { Source = newItem, Mode = BindingMode.OneWay });
				}
			}
		}
		FrameworkElement GetContainer() {
			// Walks up the parents from this element, with the accordion passed as the search
			// boundary.
			return LayoutHelper.FindAmongParents<ListBoxEditItem>(this, this.Accordion);
		}
		bool IsMemberPathValid(object item) {
			return (!string.IsNullOrEmpty(View.Accordion.DisplayMemberPath) && item is AccordionItem);
		}
		void SetToolTip(FrameworkElement element, object toolTip) {
			element.SetValue(FrameworkElement.ToolTipProperty, toolTip);
			this.defaultToolTipApplied = true;
		}
		void ClearToolTip(FrameworkElement element) {
			element.ClearValue(FrameworkElement.ToolTipProperty);
			this.defaultToolTipApplied = false;
		}
		/// <summary>
		/// UIElement headers are replaced by a clone from AccordionHelper.CloneUIElement; any other
		/// value, including null, passes through unchanged.
		/// </summary>
		protected override object CoerceHeader(object newValue) {
			UIElement element = newValue as UIElement;
			return element != null ? AccordionHelper.CloneUIElement((UIElement)element) : newValue;
		}
		public object Item {
			get { return GetValue(ItemProperty); }
			set { SetValue(ItemProperty, value); }
		}
		public bool AllowDefaultToolTip {
			get { return (bool)GetValue(AllowDefaultToolTipProperty); }
			set { SetValue(AllowDefaultToolTipProperty, value); }
		}
	}
}
