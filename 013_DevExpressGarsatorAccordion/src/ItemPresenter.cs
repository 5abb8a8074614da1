/*
 * Base control that presents an accordion item's header and glyph. It exposes their content,
 * templates, selectors, position and visibility flags as dependency properties. It can rotate the
 * PART_RotateContainer template part by RotateAngle while IsRotatedView is true. The transform is
 * recomputed when either property changes and after each template application. Derived decorators
 * hook in through OnHeaderChanged, CoerceHeader and GetHeaderContainer, and reach the owning
 * accordion through the current AccordionView.
 */
namespace DevExpress.Xpf.Accordion {
	using System;
	using System.Linq.Expressions;
	using System.Windows;
	using System.Windows.Automation.Peers;
	using System.Windows.Controls;
	using System.Windows.Media;
	using System.Windows.Media.Animation;
	using DevExpress.Mvvm.Native;
	using DevExpress.Mvvm.UI.Native;
	using DevExpress.Xpf.Core.Native;

	[TemplatePart(Name = PART_Header, Type = typeof(Border))]
	[TemplatePart(Name = PART_RotateContainer, Type = typeof(FrameworkElement))]
	public class ItemPresenter : Control {
		const string PART_Header = "PART_Header";
		const string PART_RotateContainer = "PART_RotateContainer";
		public static readonly DependencyProperty HeaderProperty;
		public static readonly DependencyProperty HeaderTemplateProperty;
		public static readonly DependencyProperty HeaderTemplateSelectorProperty;
		public static readonly DependencyProperty ShowHeaderProperty;
		public static readonly DependencyProperty GlyphProperty;
		public static readonly DependencyProperty GlyphTemplateProperty;
		public static readonly DependencyProperty GlyphTemplateSelectorProperty;
		public static readonly DependencyProperty GlyphPositionProperty;
		public static readonly DependencyProperty IsRotatedViewProperty;
		public static readonly DependencyProperty RotateAngleProperty;
		public static readonly DependencyProperty CoerceGlyphMarginOnTouchThemeProperty;
		public static readonly DependencyProperty ShowDefaultGlyphProperty;
		static ItemPresenter() {
			// Header has both a change callback and a coercion callback, each routed to a virtual
			// method that subclasses override. IsRotatedView and RotateAngle share UpdateTransform
			// as their change callback.
			DependencyPropertyRegistrator<ItemPresenter>.New()
				.Register(x => x.Header, out HeaderProperty, null, (d, e) => d.OnHeaderChanged(), (d, v) => d.CoerceHeader(v))
				.Register(x => x.HeaderTemplate, out HeaderTemplateProperty, null)
				.Register(x => x.HeaderTemplateSelector, out HeaderTemplateSelectorProperty, null)
				.Register(x => x.ShowHeader, out ShowHeaderProperty, true)
				.Register(x => x.Glyph, out GlyphProperty, null)
				.Register(x => x.GlyphTemplate, out GlyphTemplateProperty, null)
				.Register(x => x.GlyphTemplateSelector, out GlyphTemplateSelectorProperty, null)
				.Register(x => x.GlyphPosition, out GlyphPositionProperty, GlyphPosition.None)
				.Register(x => x.IsRotatedView, out IsRotatedViewProperty, false, (d, e) => d.UpdateTransform())
				.Register(x => x.RotateAngle, out RotateAngleProperty, 0d, (d, e) => d.UpdateTransform())
				.Register(x => x.CoerceGlyphMarginOnTouchTheme, out CoerceGlyphMarginOnTouchThemeProperty, true)
				.Register(x => x.ShowDefaultGlyph, out ShowDefaultGlyphProperty, true)
				.OverrideDefaultStyleKey();
		}
		/// <summary>
		/// Null whenever no current view is found.
		/// </summary>
		protected AccordionControl Accordion {
			get {
				return View == null ? null : View.Accordion;
			}
		}
		protected AccordionView View {
			get {
				// Looked up on every access, not cached, so it follows wherever the element
				// currently sits.
				return AccordionView.GetCurrentView(this);
			}
		}
		/// <summary>
		/// Stays null until a subclass calls GetHeaderContainer after its template is applied.
		/// </summary>
		protected Border headerContainer;
		public object Header {
			get { return GetValue(HeaderProperty); }
			set { SetValue(HeaderProperty, value); }
		}
		public DataTemplate HeaderTemplate {
			get { return (DataTemplate)GetValue(HeaderTemplateProperty); }
			set { SetValue(HeaderTemplateProperty, value); }
		}
		public DataTemplateSelector HeaderTemplateSelector {
			get { return (DataTemplateSelector)GetValue(HeaderTemplateSelectorProperty); }
			set { SetValue(HeaderTemplateSelectorProperty, value); }
		}
		public bool ShowHeader {
			get { return (bool)GetValue(ShowHeaderProperty); }
			set { SetValue(ShowHeaderProperty, value); }
		}
		public ImageSource Glyph {
			get { return (ImageSource)GetValue(GlyphProperty); }
			set { SetValue(GlyphProperty, value); }
		}
		public DataTemplate GlyphTemplate {
			get { return (DataTemplate)GetValue(GlyphTemplateProperty); }
			set { SetValue(GlyphTemplateProperty, value); }
		}
		public DataTemplateSelector GlyphTemplateSelector {
			get { return (DataTemplateSelector)GetValue(GlyphTemplateSelectorProperty); }
			set { SetValue(GlyphTemplateSelectorProperty, value); }
		}
		public GlyphPosition GlyphPosition {
			get { return (GlyphPosition)GetValue(GlyphPositionProperty); }
			set { SetValue(GlyphPositionProperty, value); }
		}
		public bool IsRotatedView {
			get { return (bool)GetValue(IsRotatedViewProperty); }
			set { SetValue(IsRotatedViewProperty, value); }
		}
		public double RotateAngle {
			get { return (double)GetValue(RotateAngleProperty); }
			set { SetValue(RotateAngleProperty, value); }
		}
		public bool CoerceGlyphMarginOnTouchTheme {
			get { return (bool)GetValue(CoerceGlyphMarginOnTouchThemeProperty); }
			set { SetValue(CoerceGlyphMarginOnTouchThemeProperty, value); }
		}
		public bool ShowDefaultGlyph {
			get { return (bool)GetValue(ShowDefaultGlyphProperty); }
			set { SetValue(ShowDefaultGlyphProperty, value); }
		}
		public ItemPresenter() {
		}
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();
			UpdateTransform();
		}
		protected void GetHeaderContainer() {
			// Null if the template has no PART_Header; if the part exists but is not a Border, the
			// cast throws.
			this.headerContainer = (Border)this.GetTemplateChild(PART_Header);
		}
		/// <summary>
		/// Empty hook, called after each Header change.
		/// </summary>
		protected virtual void OnHeaderChanged() {
		}
		/// <summary>
		/// Identity by default; subclasses may substitute the stored value.
		/// </summary>
		protected virtual object CoerceHeader(object newValue) {
			return newValue;
		}
		void UpdateTransform() {
			// The change callbacks can run before a template exists, which is why OnApplyTemplate
			// recomputes the transform too.
			FrameworkElement rotateContainer = (FrameworkElement)this.GetTemplateChild(PART_RotateContainer);
			// Example: IsRotatedView true and RotateAngle 90 gives RotateTransform(90); an angle
			// of 0 or IsRotatedView false clears the transform. As a LayoutTransform, the rotation
			// also affects measuring and arranging.
			rotateContainer.Do(x => x.LayoutTransform = IsRotatedView && RotateAngle != 0
				? new RotateTransform(RotateAngle)
				: null);
		}
	}
}
