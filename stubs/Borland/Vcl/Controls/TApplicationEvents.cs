// Stand-in for Borland.Vcl's TApplicationEvents (AppEvnts): a component that hands the application's events to its form; the forms here set none of them.
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TApplicationEvents : Component
    {
        public TApplicationEvents(Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);
        }
    }
}
