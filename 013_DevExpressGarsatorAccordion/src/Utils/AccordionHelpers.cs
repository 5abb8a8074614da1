/*
 * Moves a single selection through an accordion's visible items and keeps only one expanded branch
 * open. FindNextItem walks from the current item up to its root. At each level it scans the
 * following siblings (or the preceding ones when reversed) and descends only into expanded nodes,
 * so the first result is the neighbouring visible item. ExpandSingleBranch expands an item's
 * ancestor chain and collapses the topmost diverging node of every other fully expanded branch. It
 * raises expand-state notifications only after all of these changes are applied.
 */
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Accordion.Native;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core.Native;
using System.Collections;
using System.Windows.Media.Animation;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Utils;

namespace DevExpress.Xpf.Accordion.Utils {
    internal static class AccordionSingleItemSelectionHelper {
        /// <summary>
        /// The first entry of each ancestor chain is its root, because chains are root-first, as
        /// FindNextItem relies on. A new item with no ancestors yields false.
        /// </summary>
        public static bool IsRootContainsNewItem(AccordionDataController dataController, object currentItem, object newItem) {
            var newItemRoot = dataController.GetAncestors(newItem, false).FirstOrDefault();
            var currentItemRoot = dataController.GetAncestors(currentItem, false).First();
            return newItemRoot != null && newItemRoot == currentItemRoot;
        }
        public static object FindNextItem(AccordionDataController dataController, object currentItem, bool reverse) {
            // After reversing, index 0 is the current item, then its parent, up to the root. The
            // sibling list for ancestors[k] comes from the children of ancestors[k+1], and for the
            // root it is the root items.
            var ancestors = dataController.GetAncestors(currentItem, true).Reverse();
            var getChildren = reverse ? new Func<object, IEnumerable<object>>(x => dataController.GetChildren(x).Reverse()) : x => dataController.GetChildren(x);
            var getRootItems = reverse ? dataController.RootItems.Reverse() : dataController.RootItems;
            var allSiblings = ancestors.Skip(1).Select(x => getChildren(x)).Concat(new[] { getRootItems });
            Func<object, IEnumerable<object>> flatten = item => Flatten(dataController, item, currentItem, ancestors, reverse);
            // Example: roots R1 and R2, R1 has children A and B, current item is A, moving
            // forward. A is paired with [A,B] and R1 with [R1,R2]. A itself is skipped, so the
            // result is A's first visible child when A is expanded, otherwise B.
            var nextItems = ancestors.Zip(allSiblings, (item, siblings) => siblings.SkipWhile(x => x != item)).SelectMany(x => x).Where(x => dataController.GetIsFiltered(x)).SelectMany(flatten);
            return nextItems.FirstOrDefault();
        }
        static IEnumerable<object> Flatten(AccordionDataController dataController, object item, object currentItem, IEnumerable<object> ancestors, bool reverse) {
            // The current item and level-0 roots are never returned. Going forward, the current
            // item's ancestors are excluded because they come before it; going backward, the
            // parent is a valid previous item.
            var shouldIncludeItem = item != currentItem && dataController.GetItemLevel(item) != 0 && (reverse || !ancestors.Contains(item));
            // Proper ancestors are not descended into because their other children are already
            // covered by the sibling lists. In reverse, the current item's own children lie after
            // it, so they are skipped.
            Func<object, bool> canIterateChildren = x => !ancestors.Skip(1).Contains(x) && (x != currentItem || !reverse) &&
                (dataController.GetItemLevel(x) == 0 || dataController.GetIsExpanded(x));
            var childItems = LinqExtensions.Flatten(new object[] { item }, x => canIterateChildren(x) ? dataController.GetChildren(x) : new object[0]).Skip(1).Where(x => dataController.GetIsFiltered(x));
            var ret = shouldIncludeItem ? new[] { item } : Enumerable.Empty<object>();
            // In reverse the last visible descendant comes first and the item itself last,
            // matching backward visual order.
            return reverse ? childItems.Reverse().Concat(ret) : ret.Concat(childItems);
        }
    }
    internal static class AccordionExpandHelper {
        public static void ExpandSingleBranch(AccordionDataController dataController, object item) {
            // Root-first chain that includes the item itself; every node in it is expanded.
            var parents = dataController.GetAncestors(item, true).ToArray();
            var items = dataController.SetIsExpanded(parents.Select(x => new Tuple<object, bool>(x, true)), false);
            var itemsCollapsed = new List<Tuple<object, bool>>();
            var expandedItems = dataController.ExpandedItems.Except(parents).ToArray();
            var expandedBranches = GetExpandedBranches(dataController, expandedItems);
            foreach(var expandedBranch in expandedBranches)
                if(parents.Except(expandedBranch).Any()) {
                    var branchItem = expandedBranch.Except(parents).FirstOrDefault();
                    if(branchItem != null)
                        itemsCollapsed.AddRange(dataController.SetIsExpanded(new[] { new Tuple<object, bool>(branchItem, false) }, false));
                }
            // Notifications are raised only after every change is applied, expansions before
            // collapses.
            foreach(var t in items.Concat(itemsCollapsed))
                dataController.RaiseItemExpandStateChanged(t.Item1, t.Item2);
        }
        static List<object[]> GetExpandedBranches(AccordionDataController dataController, object[] expandedItems) {
            var ret = new List<object[]>();
            // Sorts the deepest items first, so each branch is discovered from its deepest
            // expanded node.
            Array.Sort(expandedItems, (a, b) => dataController.GetItemLevel(b) - dataController.GetItemLevel(a));
            var toProcess = new HashSet<object>(expandedItems);
            foreach(var item in expandedItems)
                if(toProcess.Contains(item)) {
                    var itemAncestors = dataController.GetAncestors(item, true).ToArray();
                    // Walks upward from the item while nodes are expanded. The chain counts as a
                    // branch only when every node up to the root is expanded. The walked nodes are
                    // dropped from processing, so shallower items on the same branch are not
                    // handled again.
                    var expandedBranch = itemAncestors.Reverse().TakeWhile(x => dataController.GetIsExpanded(x)).ToArray();
                    if(itemAncestors.Length == expandedBranch.Length)
                        ret.Add(itemAncestors);
                    foreach(var i in expandedBranch)
                        toProcess.Remove(i);
                }
            return ret;
        }
    }
}
