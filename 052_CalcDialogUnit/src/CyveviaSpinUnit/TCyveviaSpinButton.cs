/*
 * Builds a control of two speed buttons that share one click handler. SetBounds splits the
 * control's height between them. A click first moves the focus to FocusControl when that control
 * can take it, then raises the up or down event depending on which button was pressed. The events
 * are read and set through the get_ and set_ method pairs, not through properties.
 */
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;

namespace CyveviaSpinUnit
{
    /// <summary>
    /// The up and down buttons of a spin edit. A click on either raises OnUpClick or OnDownClick
    /// and gives the focus back to FocusControl.
    /// </summary>
    [TUnitName("CyveviaSpinUnit")]
    public class TCyveviaSpinButton : TWinControl
    {
        internal TSpeedButton FUpButton;
        internal TSpeedButton FDownButton;
        internal TWinControl FFocusControl;
        internal TNotifyEvent FOnUpClick;
        internal TNotifyEvent FOnDownClick;

        public TCyveviaSpinButton(Component AOwner) : base(AOwner)
        {
            FUpButton = CreateButton();
            FDownButton = CreateButton();
        }

        private TSpeedButton CreateButton()
        {
            TSpeedButton Result = new TSpeedButton(this);
            Result.OnClick = BtnClick;
            Result.Visible = true;
            Result.Parent = this;
            return Result;
        }

        /// <summary>
        /// The upper half holds the up button and the lower half the down button.
        /// </summary>
        public override void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
        {
            base.SetBounds(ALeft, ATop, AWidth, AHeight);
            // The buttons are null until the constructor body has created them, so a call made
            // before then sizes only the control itself.
            if (FUpButton != null)
            {
                FUpButton.SetBounds(0, 0, AWidth, AHeight / 2);
                // The down button takes any odd pixel: with AHeight 21, the up button is 10 high
                // and the down button is 11 high, starting at y 10.
                FDownButton.SetBounds(0, AHeight / 2, AWidth, AHeight - AHeight / 2);
            }
        }

        private void BtnClick(object Sender)
        {
            // The focus moves before the handler runs, so a handler already finds FocusControl
            // focused.
            if (FFocusControl != null && FFocusControl.CanFocus())
                FFocusControl.SetFocus();
            // Any sender other than the up button counts as a down click.
            if (Sender == FUpButton)
            {
                if (FOnUpClick != null)
                    FOnUpClick(this);
            }
            else if (FOnDownClick != null)
                FOnDownClick(this);
        }

        public TWinControl FocusControl
        {
            get { return FFocusControl; }
            set { FFocusControl = value; }
        }

        public TSpeedButton UpButton { get { return FUpButton; } }

        public TSpeedButton DownButton { get { return FDownButton; } }

        public TNotifyEvent get_OnUpClick() { return FOnUpClick; }

        public void set_OnUpClick(TNotifyEvent Value) { FOnUpClick = Value; }

        /// <summary>
        /// These method pairs are the only way code outside the control reaches the two click
        /// events.
        /// </summary>
        public TNotifyEvent get_OnDownClick() { return FOnDownClick; }

        public void set_OnDownClick(TNotifyEvent Value) { FOnDownClick = Value; }
    }
}
