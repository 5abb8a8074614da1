/*
 * A Thumb-based splitter that drives its template's visual states. Dragging or NotDragging follows
 * the inherited IsDragging property, and WithBorder or WithoutBorder follows ShowBorder. The
 * orientation group is always put in Horizontal. States are reapplied after every template load,
 * because GoToState has no effect before the template exists.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using DevExpress.Mvvm.UI.Native;

namespace DevExpress.Xpf.Accordion {
	[TemplateVisualState(Name = "Vertical", GroupName = "OrientationStates")]
	[TemplateVisualState(Name = "Horizontal", GroupName = "OrientationStates")]
	[TemplateVisualState(Name = "Dragging", GroupName = "DraggingStates")]
	[TemplateVisualState(Name = "NotDragging", GroupName = "DraggingStates")]
	public class AccordionSplitter : Thumb {
		public static readonly DependencyProperty ShowBorderProperty;

		static AccordionSplitter() {
			DependencyPropertyRegistrator<AccordionSplitter>.New()
				.Register(x => x.ShowBorder, out ShowBorderProperty, false, (d, e) => d.OnShowBorderChanged())
				.OverrideDefaultStyleKey();
		}
		/// <summary>
		/// Both state groups are set here because any states set before the template was applied
		/// were ignored.
		/// </summary>
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();
			UpdateDraggingStates();
			UpdateStates();
		}
		protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e) {
			base.OnPropertyChanged(e);
			// IsDragging belongs to Thumb and has no change callback in this class, so dragging
			// changes are caught here.
			if(e.Property == IsDraggingProperty)
				UpdateDraggingStates();
		}
		void UpdateDraggingStates() {
			VisualStateManager.GoToState(this, IsDragging ? "Dragging" : "NotDragging", false);
		}
		AccordionView View { get { return AccordionView.GetCurrentView(this); } }
		void OnShowBorderChanged() {
			UpdateStates();
		}
		void UpdateStates() {
			// Orientation is always set to Horizontal, whatever the control's placement.
			VisualStateManager.GoToState(this, "Horizontal", false);
			VisualStateManager.GoToState(this, ShowBorder ? "WithBorder" : "WithoutBorder", false);
		}
		public bool ShowBorder {
			get { return (bool)GetValue(ShowBorderProperty); }
			set { SetValue(ShowBorderProperty, value); }
		}
	}
}
