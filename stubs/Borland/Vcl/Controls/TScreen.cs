// Stand-in for Borland.Vcl's TScreen: the screen's resolution and the active form and control.
namespace Borland.Vcl
{
    public class TScreen
    {
        internal TCustomForm FActiveForm;

        public int PixelsPerInch = 96;
        public TCursor Cursor = TCursor.crDefault;

        public TNotifyEvent OnActiveFormChange;

        public TCustomForm ActiveForm { get { return FActiveForm; } }

        internal void SetActiveForm(TCustomForm Form)
        {
            if (FActiveForm == Form)
                return;
            FActiveForm = Form;
            if (OnActiveFormChange != null)
                OnActiveFormChange(this);
        }
    }
}
