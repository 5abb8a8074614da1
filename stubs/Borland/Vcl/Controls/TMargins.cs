// Stand-in for Borland.Vcl's TMargins (Controls): the space kept around a control aligned with margins, and the control's
// size with them.
namespace Borland.Vcl
{
    public class TMargins
    {
        public int Left = 3, Top = 3, Right = 3, Bottom = 3;
        internal TControl FControl;

        public TMargins()
        {
        }

        public TMargins(TControl Control)
        {
            FControl = Control;
        }

        /// <summary>The control's height with the top and bottom margins.</summary>
        public int ControlHeight
        {
            get { return (FControl != null ? FControl.Height : 0) + Top + Bottom; }
        }
    }
}
