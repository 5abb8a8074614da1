/*
 * Contract that returns a child sequence for any given item object.
 */
using System.Collections;

namespace DevExpress.Xpf.Accordion {
    public interface IChildrenSelector {
        IEnumerable SelectChildren(object item);
    }
}
