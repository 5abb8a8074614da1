// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Ribbon: type DevExpress.Xpf.Ribbon.Internal.FakeRecyclingPanel<T>.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace DevExpress.Xpf.Ribbon.Internal {
    public abstract class FakeRecyclingPanel<T> : Panel where T : System.Windows.UIElement {
        protected IEnumerable<T> EnumerateChildren() {
            return InternalChildren.OfType<T>();
        }
    }
}
