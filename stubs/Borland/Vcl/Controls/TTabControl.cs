// Stand-in for Borland.Vcl's TTabControl: a row of tabs (their captions in Tabs), the chosen one TabIndex; the events of a
// tab the user picks, OnChanging (which may refuse it) and OnChange (setting TabIndex in code raises neither).
using System.ComponentModel;

namespace Borland.Vcl
{
    public delegate void TTabChangingEvent(object Sender, ref bool AllowChange);

    public class TTabControl : TWinControl
    {
        public TNotifyEvent OnChange;
        public TTabChangingEvent OnChanging;

        public TTabControl(Component AOwner) : base(AOwner) { TabIndex = -1; }

        public TStrings Tabs { get; } = new TStringList();

        public int TabIndex { get; set; }
    }
}
