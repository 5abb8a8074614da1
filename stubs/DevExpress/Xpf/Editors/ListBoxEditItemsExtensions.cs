// Stand-in for DevExpress.Xpf.Editors.ListBoxEditItemCollection.AddRange (vendor library, not served): the stand-in ListBoxEdit keeps WPF's item collection.
using System.Collections;
using System.Windows.Controls;
namespace DevExpress.Xpf.Editors {
    public static class ListBoxEditItemsExtensions {
        /// <summary>Adds the items at the end, in order.</summary>
        public static void AddRange(this ItemCollection items, IEnumerable values) {
            foreach(var value in values) items.Add(value);
        }
    }
}
