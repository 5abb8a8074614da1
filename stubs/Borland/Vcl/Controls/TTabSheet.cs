// Stand-in for Borland.Vcl's TTabSheet: one page of a TPageControl.
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TTabSheet : TWinControl
    {
        TPageControl FPageControl;
        public bool TabVisible = true;

        public TTabSheet(Component AOwner) : base(AOwner) { }

        public TPageControl PageControl
        {
            get { return FPageControl; }
            set
            {
                if (FPageControl != null)
                    FPageControl.FPages.Remove(this);
                FPageControl = value;
                if (value != null)
                {
                    value.FPages.Add(this);
                    Parent = value;
                }
            }
        }

        public int PageIndex { get { return FPageControl == null ? -1 : FPageControl.FPages.IndexOf(this); } }
    }
}
