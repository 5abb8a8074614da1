// Stand-in for Borland.Vcl's TTabControl: a row of tabs with one selected index.
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TTabControl : TWinControl
    {
        readonly TStringList FTabs = new TStringList();
        int FTabIndex = -1;

        public TNotifyEvent OnChange;

        public TTabControl(Component AOwner) : base(AOwner) { TabStop = true; }

        public TStrings Tabs { get { return FTabs; } }

        public int TabIndex
        {
            get { return FTabIndex; }
            set
            {
                if (FTabIndex == value)
                    return;
                FTabIndex = value;
                if (OnChange != null)
                    OnChange(this);
            }
        }
    }
}
