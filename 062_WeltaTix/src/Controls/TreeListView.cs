using System.Windows;
using System.Windows.Controls;

namespace WeltaTix.Controls
{
	/// <summary>
	/// Control used to make user navigation in the left navigation list
	/// </summary>
public class TreeListView : TreeView {
        //Control used to make user navigation in the left navigation list
        /// <summary>
        /// Get container for item override
        /// </summary>
        /// <returns>Treelistview</returns>
        protected override DependencyObject GetContainerForItemOverride()
        {
            // Every generated container is a TreeListViewItem so that Level can be computed down
            // the whole tree.
            return new TreeListViewItem();
        }

        /// <summary>
        /// Is item its own conyainer override
        /// </summary>
        /// <param name="item">item</param>
        /// <returns>bool</returns>
        protected override bool IsItemItsOwnContainerOverride(object item) {
            // Items that already are TreeListViewItem are used directly and not wrapped in another
            // container.
            return item is TreeListViewItem;
        }

        //Constructor
        /// <summary>
        /// initialize TreeListView
        /// </summary>
        public TreeListView()
        {
            // Mirrors the read-only TreeView.SelectedItem into a settable dependency property so
            // the selection can be bound two-way.
            SelectedItemChanged += ___ICH;
        }

        //Private function
        private void ___ICH(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // A null selection, as when the selected item is removed, is not copied, so
            // SelectedItem_ keeps the last non-null item.
            if (SelectedItem != null)
            {
                // Setting SelectedItem_ from code does not select anything in the tree; the copy
                // runs only from tree to property.
                SetValue(SelectedItem_Property, SelectedItem);
            }
        }

        //Public property of SelectedItem_
        /// <summary>
        /// Public property to get or set the selected item.
        /// </summary>
        public object SelectedItem_
        {
            get { return GetValue(SelectedItem_Property); }
            set { SetValue(SelectedItem_Property, value); }
        }

        /// <summary>
        /// Dependency property backing SelectedItem_
        /// </summary>
        public static readonly DependencyProperty SelectedItem_Property =
            DependencyProperty.Register(
                "SelectedItem_", typeof(object), typeof(TreeListView), new UIPropertyMetadata(null));
    }
}
