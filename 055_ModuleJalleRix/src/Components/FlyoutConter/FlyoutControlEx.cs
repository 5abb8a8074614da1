/*
 * Flyout control that closes itself when the window deactivates unless AlwaysOnTop is set, and
 * opens again when the window activates.
 */
using System.Runtime.CompilerServices;

namespace Module.JalleRix.Components.FlyoutConter
{
    using DevExpress.Xpf.Editors.Flyout;

    public class FlyoutControlEx : FlyoutControl
    {
        // Fields
        private bool? storedIsOpen;


        // Methods
        protected override void HideOnWindowDeactivated()
        {
            // With AlwaysOnTop set, the flyout stays open while the window is inactive.
            if (!base.AlwaysOnTop)
            {
                base.IsOpen = false;
            }
        }

        protected override void ShowOnWindowActivated()
        {
            base.IsOpen = true;
        }

        public void SetStoredValue(bool newValue)
        {
            this.storedIsOpen = new bool?(newValue);
        }
    }
}
