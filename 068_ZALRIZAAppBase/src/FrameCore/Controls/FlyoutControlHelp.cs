/*
 * Shows an object in a DevExpress flyout while the mouse is over a target element and hides it
 * when the mouse leaves. The constructor points the flyout at the target and hooks its mouse
 * events. Hanle can hook further elements, UI or content, to the same flyout, but the placement
 * target stays the first one. FlyoutCFactgor supplies a preconfigured flyout and extension methods
 * that change its placement settings.
 */
using DevExpress.Xpf.Editors.Flyout;
using System.Windows;

namespace ZALRIZA.AppBase.FrameCore.Controls
{
    public class FlyoutControlHelp
    {
        private FlyoutControl flyoutControl;
        public object FContent { get; set; }
        public FlyoutControlHelp(FlyoutControl flyout, UIElement target, object content)
        {
            flyoutControl = flyout;
            flyoutControl.PlacementTarget = target;
            this.FContent = content;
            Hanle(target);
        }
        /// <summary>
        /// Each read of NewFlyoutControl builds a new flyout, so every helper made this way owns
        /// its own flyout.
        /// </summary>
        public FlyoutControlHelp(FrameworkElement  target, object content) : this(FlyoutCFactgor.NewFlyoutControl, target, content) {

        }

        public void Hanle(UIElement uie)
        {

            uie.MouseEnter += (s, e) =>
            {
                Open();
            };
            uie.MouseLeave += (s, e) =>
             {
                 if (flyoutControl.IsOpen)
                 {
                     flyoutControl.IsOpen = false;
                 }

             };
        }
        public void Hanle(ContentElement uie)
        {

            uie.MouseEnter += (s, e) =>
            {
                Open();
            };
            uie.MouseLeave += (s, e) =>
            {
                if (flyoutControl.IsOpen)
                {
                    flyoutControl.IsOpen = false;
                }

            };
        }
        void Open()
        {
            // When the flyout is already open, its content is left as is. Otherwise FContent is
            // read at this point, so assigning it later affects the next opening.
            if (flyoutControl.IsOpen) return;
            flyoutControl.Content = FContent;         
            flyoutControl.IsOpen = true;
        }
    }

    public static class FlyoutCFactgor
    {
        public static FlyoutControl NewFlyoutControl
        {
            get
            {
                return new FlyoutControl
                {
                    Settings = new FlyoutSettings
                    {
                        ShowIndicator = true,
                        Placement = FlyoutPlacement.Top,
                        IndicatorHorizontalAlignment = HorizontalAlignment.Right
                    }
                };
            }

        }
        /// <summary>
        /// Settings must be a FlyoutSettings; the cast throws otherwise, as it does in
        /// IndicatorHorizontalAlignment.
        /// </summary>
        public static void Placement(this FlyoutControl fc, FlyoutPlacement fp)
        {
            ((FlyoutSettings)fc.Settings).Placement = fp;
        }
        public static void IndicatorHorizontalAlignment(this FlyoutControl fc, HorizontalAlignment fp)
        {
            ((FlyoutSettings)fc.Settings).IndicatorHorizontalAlignment = fp;
        }
    }
}
