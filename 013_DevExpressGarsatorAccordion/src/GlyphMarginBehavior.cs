/*
 * Sets the Margin of a content presenter from the glyph position, touch mode, glyph presence and
 * header element margin. Each of the four dependency properties calls OnParameterChanged when it
 * changes. OnAttached calls it once so that values set before attachment take effect. Without an
 * attached presenter the recompute is skipped. The margin is chosen by a switch over
 * GlyphPosition, and any position other than Top, Left or Right resets it to zero.
 */
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Mvvm.UI.Native;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Accordion {
    public class GlyphMarginBehavior : Behavior<ContentPresenter> {
        public static readonly DependencyProperty HeaderElementsMarginProperty;
        public static readonly DependencyProperty IsTouchEnabledProperty;
        public static readonly DependencyProperty HasGlyphProperty;
        public static readonly DependencyProperty GlyphPositionProperty;

        static GlyphMarginBehavior() {
            DependencyPropertyRegistrator<GlyphMarginBehavior>.New()
                .Register(x => x.HeaderElementsMargin, out HeaderElementsMarginProperty, default(Thickness), X => X.OnParameterChanged())
                .Register(x => x.IsTouchEnabled, out IsTouchEnabledProperty, false, X => X.OnParameterChanged())
                .Register(x => x.HasGlyph, out HasGlyphProperty, false, X => X.OnParameterChanged())
                .Register(x => x.GlyphPosition, out GlyphPositionProperty, GlyphPosition.None, X => X.OnParameterChanged());
        }
        /// <summary>
        /// This is a plain CLR property, not a dependency property, so changing it does not
        /// recompute the margin; its value is only read on attach or the next time another
        /// parameter changes.
        /// </summary>
        public Thickness GlyphTouchMargin { get; set; }
        public Thickness HeaderElementsMargin {
            get { return (Thickness)GetValue(HeaderElementsMarginProperty); }
            set { SetValue(HeaderElementsMarginProperty, value); }
        }
        public bool IsTouchEnabled {
            get { return (bool)GetValue(IsTouchEnabledProperty); }
            set { SetValue(IsTouchEnabledProperty, value); }
        }
        public bool HasGlyph {
            get { return (bool)GetValue(HasGlyphProperty); }
            set { SetValue(HasGlyphProperty, value); }
        }
        public GlyphPosition GlyphPosition {
            get { return (GlyphPosition)GetValue(GlyphPositionProperty); }
            set { SetValue(GlyphPositionProperty, value); }
        }
        protected override void OnAttached() {
            base.OnAttached();
            OnParameterChanged();
        }
        private void OnParameterChanged() {
            if(AssociatedObject == null)
                return;
            switch(GlyphPosition) {
                case GlyphPosition.Top:
                    AssociatedObject.Margin = GetTopGlyphMargin();
                    return;
                case GlyphPosition.Left:
                case GlyphPosition.Right:
                    AssociatedObject.Margin = GetLeftRightGlyphMargin();
                    return;
                default:
                    AssociatedObject.Margin = new Thickness(0);
                    return;
            }
        }
        private Thickness GetTopGlyphMargin() {
            // Only the left and bottom sides are set, and HasGlyph is not consulted. For example,
            // with touch enabled, GlyphTouchMargin.Left of 6 and HeaderElementsMargin.Bottom of 4,
            // the result is (6,0,0,-4). Without touch the left side is 0 and the result is
            // (0,0,0,-4).
            return new Thickness(IsTouchEnabled ? GlyphTouchMargin.Left : 0, 0, 0, -HeaderElementsMargin.Bottom);
        }
        private Thickness GetLeftRightGlyphMargin() {
            // Left and right positions share this margin: the whole GlyphTouchMargin applies only
            // when touch is enabled and a glyph exists, otherwise the margin is zero on all sides.
            if(!IsTouchEnabled || !HasGlyph)
                return new Thickness(0);
            return GlyphTouchMargin;
        }
    }
}
