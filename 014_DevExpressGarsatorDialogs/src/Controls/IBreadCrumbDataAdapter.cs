/*
 * Lets a breadcrumb control work over any item hierarchy. It supplies display text and images,
 * parent and child navigation, asynchronous child loading that can be canceled, and conversion of
 * items to path strings and back.
 */
using System.Collections.Generic;
using System.Windows.Media;
using DevExpress.Xpf.Dialogs.Controls.Native;
using System.Threading.Tasks;

namespace DevExpress.Xpf.Dialogs.Controls {
    public interface IBreadCrumbDataAdapter {
        string GetDisplayData(object item);
        ImageSource GetImageSource(object item);
        object GetParent(object child);
        bool HasChildren(object item);
        Task QueryChildren(object parent);
        void CancelQueryChildren(object parent);
        IEnumerable<object> GetChildren(object parent);
        string GetPath(object item);
        object ParsePath(string path);
    }
}
