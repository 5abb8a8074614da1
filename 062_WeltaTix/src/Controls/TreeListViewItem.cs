using System.Windows;
using System.Windows.Controls;

namespace WeltaTix.Controls
{
	/// <summary>
	/// Control used to make user navigation in the left navigation list
	/// </summary>
	public class TreeListViewItem : TreeViewItem
    {//Control used to make user navigation in the left navigation list
        /// <summary>
        /// -1 marks the level as not yet computed; real levels are 0 or more.
        /// </summary>
        private int _level = -1;
        /// <summary>
        /// Level
        /// </summary>
        public int Level {
            get {
                // Computed lazily and cached, so it is only valid once the item is attached to its
                // parent; a value read before attachment stays 0 for good.
                if (_level == -1) {
                    var parent = ItemsControlFromItemContainer(this) as TreeListViewItem;
                    // A root item has no TreeListViewItem parent and is level 0, its children are
                    // 1, and so on.
                    _level = (parent != null) ? parent.Level + 1 : 0;
                }
                return _level;
            }
        }

        /// <summary>
        /// Get container for item override
        /// </summary>
        /// <returns> Treelistviewitem</returns>
        protected override DependencyObject GetContainerForItemOverride()
        {
            // Nested items must also be TreeListViewItem, otherwise their children could not walk
            // up the chain to find their Level.
            return new TreeListViewItem();
        }

        /// <summary>
        /// Is item its own conyainer override
        /// </summary>
        /// <param name="item">item</param>
        /// <returns>bool</returns>
        protected override bool IsItemItsOwnContainerOverride(object item) {
            return item is TreeListViewItem;
        }
    }
}
