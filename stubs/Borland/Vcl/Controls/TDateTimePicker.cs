// Stand-in for Borland.Vcl's TDateTimePicker (ComCtrls): a date box that holds its date and raises OnChange when the user changes it.
using System.ComponentModel;
using Borland.Delphi;

namespace Borland.Vcl
{
    public class TDateTimePicker : TWinControl
    {
        public TDateTime DateTime;
        public TNotifyEvent OnChange;

        public TDateTimePicker(Component AOwner) : base(AOwner) { TabStop = true; }

        /// <summary>The user picked a date.</summary>
        protected internal virtual void Change()
        {
            if (OnChange != null)
                OnChange(this);
        }
    }
}
