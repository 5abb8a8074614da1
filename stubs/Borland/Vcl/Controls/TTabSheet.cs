// Stand-in for Borland.Vcl's TTabSheet: a page of a page control (its parent), whose tab may be hidden.
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TTabSheet : TWinControl
    {
        public TTabSheet(Component AOwner) : base(AOwner) { TabVisible = true; }

        public bool TabVisible { get; set; }

        public TPageControl PageControl
        {
            get { return Parent as TPageControl; }
            set { Parent = value; }
        }
    }
}
