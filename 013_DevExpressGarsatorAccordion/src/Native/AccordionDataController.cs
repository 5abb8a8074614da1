/*
 * Keeps a tree mirror of a hierarchical data source for the accordion: each item maps to a node
 * holding its parent, level and a copy of its children, built recursively from the root collection
 * through the getChildren callback. Binding lists at every level are subscribed, so adds, deletes,
 * changes, moves and resets are replayed onto the node copies and then reported through
 * HierarchyChanged. Expansion and filter state live in two item sets beside the node map, and
 * removing a node clears both for its whole subtree. Destroy detaches from every subscribed list
 * and empties all state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpf.Accordion.Data;
using System.ComponentModel;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Core.Native;
namespace DevExpress.Xpf.Accordion.Native {
    public partial class AccordionDataController {
        /// <summary>
        /// Synthetic top node with no item and level -1, so items added under it get level 0; its
        /// children are the root items.
        /// </summary>
        AccordionNode rootNode;
        /// <summary>
        /// Called as (parent, item) to get an item's child source; when null, every item is a leaf.
        /// </summary>
        Func<object, object, IEnumerable> getChildren;
        /// <summary>
        /// Called as (item, hasChildren) when a node is built; true marks the item expanded without
        /// raising an event.
        /// </summary>
        Func<object, bool, bool> getIsExpanded;
        Predicate<object> filterPredicate;
        bool expandNodesOnFiltering;

        /// <summary>
        /// Callers treat a null result as an empty child list.
        /// </summary>
        static IList ExtractDataSource(IEnumerable dataSource) {
            return dataSource is System.ComponentModel.ICollectionView ? DataBindingHelper.ExtractDataSourceFromCollectionView(dataSource) : DataBindingHelper.ExtractDataSource(dataSource);
        }

        /// <summary>
        /// Keyed by the item object itself, so an item reached twice keeps only the node built
        /// last; indexer lookups on this map throw for unknown items.
        /// </summary>
        readonly Dictionary<object, AccordionNode> itemToNodeCache = new Dictionary<object, AccordionNode>();
        /// <summary>
        /// Maps each subscribed binding list to the item owning it, null for the root list, so
        /// OnListChanged can find the node to patch.
        /// </summary>
        readonly Dictionary<IBindingList, object> listToItemCache = new Dictionary<IBindingList, object>();
        /// <summary>
        /// An item is expanded exactly when it is in this set.
        /// </summary>
        readonly HashSet<object> expandedItems = new HashSet<object>();
        /// <summary>
        /// Items that pass the current filter; every node is added here when built, until the next
        /// filtering pass.
        /// </summary>
        readonly HashSet<object> filteredItems = new HashSet<object>();

        public AccordionDataController(IEnumerable dataSource, Func<object, object, IEnumerable> getChildren = null, Func<object, bool, bool> getIsExpanded = null) {
            this.getChildren = getChildren;
            this.getIsExpanded = getIsExpanded;
            var children = ExtractDataSource(dataSource);
            // The root keeps its own copy of the list; later changes are applied to that copy by
            // index in OnListChanged.
            rootNode = new AccordionNode(null, -1, children as IBindingList, children.With(x => x.Cast<object>().ToList()) ?? new List<object>());
            // The root list is subscribed here, and AddNodes then subscribes each child list as it
            // builds the nodes.
            SubscribeListChanged(null, children);
            AddNodes(null, children, 0);
        }
        public event EventHandler<ItemExpandStateChangedEventArgs> ItemExpandStateChanged;

        public event EventHandler<HierarchyChangedEventArgs> HierarchyChanged;

        public IEnumerable<object> RootItems { get { return rootNode.Children; } }

        /// <summary>
        /// Throws for items not in the node map; root items return null.
        /// </summary>
        public object GetParent(object item) { return itemToNodeCache[item].Parent; }

        /// <summary>
        /// Recurses up through GetParent, yielding the root first: for C under B under A, (C, true)
        /// gives A, B, C and (C, false) gives A, B.
        /// </summary>
        public IEnumerable<object> GetAncestors(object item, bool incluseSelf) {
            if(item == null) 
                return Enumerable.Empty<object>();
            var ancestors = GetAncestors(GetParent(item), true);
            return incluseSelf ? ancestors.Concat(item.Yield()) : ancestors;
        }

        public int GetItemLevel(object item) { return itemToNodeCache[item].ItemLevel; }

        public bool HasItem(object item) {
            return item != null && itemToNodeCache.ContainsKey(item);
        }
        /// <summary>
        /// Throws, like GetChildren, for an item not in the node map.
        /// </summary>
        public bool HasChildren(object item) { return GetChildren(item).Any(); }

        /// <summary>
        /// Walks the items reachable from the root items through the node child copies, not the raw
        /// sources.
        /// </summary>
        public IEnumerable<object> FindItems(Func<object, bool> predicate) {
            return RootItems.Flatten(GetChildren).Where(predicate);
        }

        public IList<object> GetChildren(object item) { return itemToNodeCache[item].Children; }

        void SubscribeListChanged(object owner, IList children) {
            var list = children as IBindingList;
            if(list != null) {
                list.ListChanged += OnListChanged;
                listToItemCache[list] = owner;
            }
        }

        void UnsubscribeListChanged(IBindingList list) {
            if(list != null) {
                list.ListChanged -= OnListChanged;
                listToItemCache.Remove(list);
            }
        }

        /// <summary>
        /// Replays one list change onto the owner's child copy and node map, then re-filters the
        /// whole tree and raises HierarchyChanged; a sender not in listToItemCache throws.
        /// </summary>
        void OnListChanged(object sender, ListChangedEventArgs args) {
            var list = (IBindingList)sender;
            object owner = null;
            if(!listToItemCache.TryGetValue(list, out owner))
                throw new ArgumentException("list");

            // Snapshot compared after re-filtering to set the filteredItemsChanged flag.
            var oldFilteredItems = new HashSet<object>(filteredItems);
            var ownerNode = owner != null ? itemToNodeCache[owner] : rootNode;
            // Both lookups are deferred: after a delete the source no longer holds the old item,
            // and before an add the copy does not yet hold the new one.
            Func<object> oldItem = () => ownerNode.Children[args.NewIndex];
            Func<object> newItem = () => list[args.NewIndex];
            var oldExpandedItems = new object[0];

            //We should remember the current expanded items because if the source collection is reset or replaced 
            //the corresponding node structure will be rebuilt and the expanded items will be reset
            if(args.ListChangedType == ListChangedType.Reset || args.ListChangedType == ListChangedType.ItemChanged && oldItem() == newItem()) {
                oldExpandedItems = expandedItems.ToArray();
            }

            // An ItemChanged that puts a different object at the index drops the old item's
            // expansion, since only the same-object case is snapshotted above.
            if(args.ListChangedType == ListChangedType.ItemDeleted || args.ListChangedType == ListChangedType.ItemChanged) {
                OnItemDeleted(owner, ownerNode, oldItem(), args.NewIndex);
            }

            if(args.ListChangedType == ListChangedType.ItemAdded || args.ListChangedType == ListChangedType.ItemChanged) {
                OnItemAdded(owner, ownerNode, newItem(), args.NewIndex);
            }

            // Moves only reorder the copy; nodes and expansion are left as they are.
            if(args.ListChangedType == ListChangedType.ItemMoved) {
                var item = ownerNode.Children[args.OldIndex];
                ownerNode.Children.RemoveAt(args.OldIndex);
                ownerNode.Children.Insert(args.NewIndex, item);
            }

            if(args.ListChangedType == ListChangedType.Reset) {
                OnReset(owner, ownerNode, list);
            }

            // Only items still in the node map are restored; this is silent and skips items that
            // now have no children.
            foreach(var item in oldExpandedItems.Where(x => HasItem(x))) {
                //We should try to restore the previously expanded items because items can be moved, reseted or replaced 
                SetIsExpanded(item, true, false);
            }

            FilterNodes();
            var filteredItemsChanged = !oldFilteredItems.SetEquals(filteredItems);
            // The first flag is true only when the changed list is the root list.
            RaiseHierarchyChanged(ownerNode == rootNode, filteredItemsChanged);
        }

        void OnItemDeleted(object owner, AccordionNode ownerNode, object oldItem, int index) {
            ownerNode.Children.RemoveAt(index);
            RemoveNodes(owner, new object[] { oldItem });
        }

        void OnItemAdded(object owner, AccordionNode ownerNode, object newItem, int index) {
            ownerNode.Children.Insert(index, newItem);
            AddNodes(owner, new object[] { newItem }, ownerNode.ItemLevel + 1);
        }

        void OnReset(object owner, AccordionNode ownerNode, IBindingList list) {
            // Tears down every old child subtree before rebuilding, appending each source item at
            // the current count so the copy keeps the source order.
            RemoveNodes(owner, ownerNode.Children);
            ownerNode.Children.Clear();

            foreach(var item in list) {
                var index = ownerNode.Children.Count;
                OnItemAdded(owner, ownerNode, item, index);
            }
        }

        void RaiseHierarchyChanged(bool isRootItemsChanged, bool filteredItemsChanged) {
            if(HierarchyChanged != null)
                HierarchyChanged(this, new HierarchyChangedEventArgs(isRootItemsChanged, filteredItemsChanged));
        }

        public IEnumerable<object> ExpandedItems { get { return expandedItems; } }

        public bool GetIsExpanded(object item) { return expandedItems.Contains(item); }

        /// <summary>
        /// The list of changed pairs is discarded; an unknown item throws.
        /// </summary>
        public void SetIsExpanded(object item, bool isExpanded, bool raiseUpdate = true) {
            var result = SetIsExpanded(new Tuple<object, bool>[] { new Tuple<object, bool>(item, isExpanded) }, raiseUpdate);
        }

        public IEnumerable<Tuple<object, bool>> SetIsExpanded(IEnumerable<Tuple<object, bool>> pairs, bool raiseUpdate) {
            // The node lookup runs lazily while the core loop enumerates, so an unknown item
            // throws partway, after earlier pairs have already been applied.
            var expandedItems = pairs.Select(x => new Tuple<object, AccordionNode, bool>(x.Item1, itemToNodeCache[x.Item1], x.Item2));
            return SetIsExpanded(expandedItems, raiseUpdate);
        }
        /// <summary>
        /// Expanding counts as a change only if the node has a child and the item was not yet
        /// expanded; collapsing only if it was expanded. Events follow after all pairs are applied.
        /// Example: (A, true), (B, false) with A childless and B expanded returns only (B, false).
        /// </summary>
        IEnumerable<Tuple<object, bool>> SetIsExpanded(IEnumerable<Tuple<object, AccordionNode, bool>> pairs, bool raiseUpdate) {
            var changedItems = new List<Tuple<object, bool>>();
            foreach(var pair in pairs) {
                var item = pair.Item1;
                var node = pair.Item2;
                var isExpanded = pair.Item3;

                var isIsExpandedPropertyChanged = isExpanded
                    ? node.Children.Count > 0 && ExpandItemForce(item) : expandedItems.Remove(item);

                if(isIsExpandedPropertyChanged) {
                    changedItems.Add(new Tuple<object, bool>(item, isExpanded));
                }
            }
            if(raiseUpdate) {
                foreach(var changedItem in changedItems) {
                    RaiseItemExpandStateChanged(changedItem.Item1, changedItem.Item2);
                }
            }
            return changedItems.ToArray();
        }

        void SetIsExpanded(object item, AccordionNode node, bool isExpanded, bool raiseUpdate) {
            var result = SetIsExpanded(new Tuple<object, AccordionNode, bool>[] { new Tuple<object, AccordionNode, bool>(item, node, isExpanded) }, raiseUpdate);
        }

        /// <summary>
        /// Skips the child check, so getIsExpanded can mark a childless item expanded.
        /// </summary>
        bool ExpandItemForce(object item) { return expandedItems.Add(item); }

        public void ExpandAll() {
            // Leaf items are left out by the child check in the core loop.
            this.SetIsExpanded(itemToNodeCache.Select(x => new Tuple<object, AccordionNode, bool>(x.Key, x.Value, true)), true);
        }

        public void CollapseAll() {
            // Copies the set first because the core loop removes from it while this sequence is
            // read.
            SetIsExpanded(expandedItems.ToArray().Select(x => new Tuple<object, bool>(x, false)), true);
        }

        internal void RaiseItemExpandStateChanged(object item, bool isExpanded) {
            // Null items are never reported.
            if(ItemExpandStateChanged != null && item != null)
                ItemExpandStateChanged(this, new ItemExpandStateChangedEventArgs(item, isExpanded));
        }

        /// <summary>
        /// RemoveNodes still needs the node map and unsubscribes each descendant list, so the map
        /// is cleared only after it; the root list is unsubscribed directly.
        /// </summary>
        internal void Destroy() {
            listToItemCache.Clear();
            expandedItems.Clear();
            filteredItems.Clear();
            UnsubscribeListChanged(rootNode.BindableChildren);
            RemoveNodes(null, rootNode.Children);
            itemToNodeCache.Clear();
            rootNode = null;
            getChildren = null;
            getIsExpanded = null;
        }

        /// <summary>
        /// Depth-first: each node is cached before its children are built, because GetAncestors for
        /// those children looks this item up.
        /// </summary>
        void AddNodes(object parent, IEnumerable items, int level) {
            if(items == null)
                return;
            foreach(var item in items) {
                var children = GetItemChildren(parent, item);
                var list = ExtractDataSource(children);
                var ancestors = GetAncestors(parent, true).Concat(item.Yield());
                // Drops children that are the item itself or any ancestor, which stops endless
                // recursion on cyclic data: if A lists A or its parent as a child, those entries
                // are left out.
                var childrenItems = list.With(l => l.Cast<object>().Where(x => !ancestors.Contains(x)).ToList()) ?? new List<object>();
                var node = new AccordionNode(parent, level, list as IBindingList, childrenItems);
                SetIsFiltered(item, true);
                itemToNodeCache[item] = node;
                if(getIsExpanded != null && getIsExpanded(item, childrenItems.Any()))
                    ExpandItemForce(item);
                SubscribeListChanged(item, list);

                AddNodes(item, childrenItems, level + 1);
            }
        }

        /// <summary>
        /// Every item must be in the node map or the lookup throws; each subtree is collapsed
        /// silently, marked as not passing, and removed depth-first.
        /// </summary>
        void RemoveNodes(object parent, IEnumerable items) {
            if(items == null)
                return;
            foreach(var item in items) {
                var node = itemToNodeCache[item];
                UnsubscribeListChanged(node.BindableChildren);
                itemToNodeCache.Remove(item);
                SetIsExpanded(item, node, false, false);
                SetIsFiltered(item, false);
                RemoveNodes(item, node.Children);
            }
        }

        IEnumerable GetItemChildren(object parent, object item) {
            return getChildren != null ? getChildren(parent, item) : Enumerable.Empty<object>();
        }
    }
}
namespace DevExpress.Xpf.Accordion.Native {
    public partial class AccordionDataController {
        public bool GetIsFiltered(object item) { return filteredItems.Contains(item); }

        void SetIsFiltered(object item, bool isFiltered) {
            if(isFiltered)
                filteredItems.Add(item);
            else filteredItems.Remove(item);
        }

        /// <summary>
        /// Without a root item the whole tree is re-filtered; otherwise only that item's
        /// descendants are, because it is passed with a null item, so its own expansion is not
        /// touched.
        /// </summary>
        public void SetFilter(Predicate<object> filterPredicate, bool expandNodesOnFiltering, object filteredRootItem = null) {
            this.filterPredicate = filterPredicate;
            this.expandNodesOnFiltering = expandNodesOnFiltering;
            if(filteredRootItem == null) {
                FilterNodes();
            }
            else {
                FilterNode(null, itemToNodeCache[filteredRootItem], false);
            }
        }

        /// <summary>
        /// A null predicate makes every non-null item match.
        /// </summary>
        public void ClearFilter(object filteredRootItem = null) {
            SetFilter(null, false, filteredRootItem);
        }

        /// <summary>
        /// An item passes if it matches, an ancestor matched, or a descendant matched; only match
        /// or descendant match is returned upward. Example: if only B, a child of A, matches, B's
        /// children pass through the parent flag, B returns true, and A passes and, with
        /// expandNodesOnFiltering, is expanded with an event.
        /// </summary>
        bool FilterNode(object item, AccordionNode node, bool parentIsFiltered) {
            var children = node.Children;
            // The root call passes a null item, which never matches.
            var match = item != null && (filterPredicate == null || filterPredicate(item));
            var isFiltered = parentIsFiltered || match;
            var children_any = false;
            var count = children.Count;
            for(int index = 0; index < count; index++) {
                var child = children[index];
                var child_node = itemToNodeCache[child];
                children_any |= FilterNode(child, child_node, isFiltered);
            }
            SetIsFiltered(item, isFiltered || children_any);
            if(item != null & children_any && expandNodesOnFiltering)
                SetIsExpanded(item, node, true, true);
            return match || children_any;
        }

        void FilterNodes() {
            FilterNode(null, rootNode, false);
        }
    }

    /// <summary>
    /// Carries one item whose expanded flag changed, with its new value.
    /// </summary>
    public class ItemExpandStateChangedEventArgs : EventArgs {
        public readonly object Item;
        public readonly bool IsExpanded;
        public ItemExpandStateChangedEventArgs(object item, bool isExpanded) {
            Item = item;
            IsExpanded = isExpanded;
        }
    }
    /// <summary>
    /// IsRootItemsChanged is set when the root list itself changed; FilteredItemsChanged when the
    /// set of passing items differs after re-filtering.
    /// </summary>
    public class HierarchyChangedEventArgs : EventArgs {
        public readonly bool IsRootItemsChanged;
        public readonly bool FilteredItemsChanged;

        public HierarchyChangedEventArgs(bool isRootItemsChanged, bool filteredItemsChanged) {
            this.IsRootItemsChanged = isRootItemsChanged;
            this.FilteredItemsChanged = filteredItemsChanged;
        }
    }
}
