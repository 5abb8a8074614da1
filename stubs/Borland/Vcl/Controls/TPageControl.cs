// Stand-in for Borland.Vcl's TPageControl: pages (TTabSheet) of which one is shown, the active page; OnChange when the user
// picks another (setting ActivePage in code raises no event, as in the VCL).
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TPageControl : TWinControl
    {
        public TNotifyEvent OnChange;

        public TPageControl(Component AOwner) : base(AOwner) { }

        public TTabSheet ActivePage { get; set; }
    }
}
