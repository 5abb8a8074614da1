// Stand-in for Borland.Vcl's TPageControl and TTabSheet: a set of pages with one active page.
using System.Collections.Generic;
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TPageControl : TWinControl
    {
        internal readonly List<TTabSheet> FPages = new List<TTabSheet>();
        TTabSheet FActivePage;

        public TNotifyEvent OnChange;

        public TPageControl(Component AOwner) : base(AOwner) { TabStop = true; }

        public int PageCount { get { return FPages.Count; } }
        public TTabSheet get_Pages(int Index) { return FPages[Index]; }

        public TTabSheet ActivePage
        {
            get { return FActivePage; }
            set
            {
                if (FActivePage == value)
                    return;
                FActivePage = value;
                if (OnChange != null)
                    OnChange(this);
            }
        }

        public int ActivePageIndex
        {
            get { return FPages.IndexOf(FActivePage); }
            set { ActivePage = value >= 0 && value < FPages.Count ? FPages[value] : null; }
        }
    }
}
