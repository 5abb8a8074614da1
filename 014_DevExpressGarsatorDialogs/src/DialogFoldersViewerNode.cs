/*
 * Represents one folder in the folder tree and keeps its child nodes in step with that folder's
 * sub-folder collection. The constructor binds to the folder's SubFoldersInfo and attaches to its
 * collection and item-update events, but child nodes are not built until InitializeNodes runs,
 * optionally with filters. Once initialized, added and removed sub-folders add or remove child
 * nodes, and every collection change is also reported to the owning DialogFoldersViewer. Dispose
 * drops the sub-items info, which disposes its sub-items and detaches the handlers, then disposes
 * the folder.
 */
namespace DevExpress.Xpf.Dialogs {
    using DevExpress.Data.TreeList;
    using DevExpress.Dialogs.Core.Base.Helpers;
    using DevExpress.Dialogs.Core.Collections;
    using DevExpress.Dialogs.Core.Items;
    using DevExpress.Mvvm.Native;
    using DevExpress.Utils;
    using DevExpress.Xpf.Dialogs.Converters;
    using DevExpress.Xpf.Grid;
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;
    class DialogFoldersViewerNode : TreeListNode {
        ISubItemsInfo<IShellObjectFolder> currentItemsInfo;
        public bool SubFoldersInitialized { get; private set; }
        public IShellObjectFolder Folder { get; private set; }
        public DialogFoldersViewer FoldersViewer { get; private set; }
        public ISubItemsInfo<IShellObjectFolder> CurrentItemsInfo
        {
            get { return currentItemsInfo; }
            private set {
                // Assigning the same instance again is ignored, so handlers are never attached
                // twice.
                if(currentItemsInfo == value)
                    return;
                var old = currentItemsInfo;
                currentItemsInfo = value;
                OnCurrentItemsInfoChanged(old);
            }
        }
        public DialogFoldersViewerNode(DialogFoldersViewer foldersViewer, IShellObjectFolder folder) {
            FoldersViewer = foldersViewer;
            this.Content = folder;
            Folder = folder;
            Folder.Updated += OnFolderUpdated;
            CurrentItemsInfo = Folder.SubFoldersInfo;
        }
        void OnCurrentItemsInfoChanged(ISubItemsInfo<IShellObjectFolder> oldValue) {
            // The old info's sub-items are disposed before its handlers are removed; assigning
            // null only runs this teardown, because Do skips the null new value.
            oldValue.Do(x => x.DisposeSubItems());
            oldValue.Do(x => x.CollectionChanged -= OnCurrentItemsChanged);
            oldValue.Do(x => x.SubItemUpdated -= OnSubbItemUpdated);
            CurrentItemsInfo.Do(x => x.CollectionChanged += OnCurrentItemsChanged);
            CurrentItemsInfo.Do(x => x.SubItemUpdated += OnSubbItemUpdated);
        }
        void OnSubbItemUpdated(object sender, IShellObjectFolder item) {
            GetNodeByContent(item).Do(x => x.NotifyDataController(NodeChangeType.Content));
        }
        void OnCurrentItemsChanged(object sender, NotifyCollectionChangedEventArgs e) {
            // Before InitializeNodes no child nodes exist, so changes are not mirrored, yet the
            // viewer is told of every action.
            if(SubFoldersInitialized) {
                UpdateNodesColletion(e);
            }
            FoldersViewer.NotifyNodesCollectionChanged(this, e.Action);
        }
        void UpdateNodesColletion(NotifyCollectionChangedEventArgs e) {
            switch(e.Action) {
                // Only Add and Remove touch the nodes; Replace, Move and Reset leave child nodes
                // unchanged.
                case NotifyCollectionChangedAction.Add:
                    // Each added folder gets its own node, and the expand button is refreshed
                    // after every item.
                    e.NewItems.Cast<IShellObjectFolder>().ForEach(x => {
                        Nodes.Add(PlatformHelper.CreateFolderViewerNode(FoldersViewer, x));
                        UpdateExpandButtonVisibility();
                    });
                    break;
                case NotifyCollectionChangedAction.Remove:
                    e.OldItems.Cast<IShellObjectFolder>().ForEach(oldItem => {
                        // A removed folder that has no matching node is skipped.
                        GetNodeByContent(oldItem).Do(oldNode => Nodes.Remove(oldNode));
                        UpdateExpandButtonVisibility();
                    });
                    break;
                default:
                    break;
            }
        }
        void OnFolderUpdated(object sender, EventArgs e) {
            IsExpandButtonVisible = Folder.HasSubFolders ? DefaultBoolean.True : DefaultBoolean.False;
        }

        internal void InitializeNodes(IEnumerable<IFilterInfo> filters) {
            // Without sub-items info the node stays uninitialized, so later collection changes are
            // not mirrored onto nodes.
            if(CurrentItemsInfo == null) return;

            FillNodes(filters);

            UpdateExpandButtonVisibility();
            // Set after the first fill, so from here on Add and Remove events update the child
            // nodes.
            SubFoldersInitialized = true;
        }
        void FillNodes(IEnumerable<IFilterInfo> filters) {
            IEnumerable<IShellObjectFolder> subFolders;
            // A null or empty filter set takes every sub-folder; otherwise a folder is kept only
            // if each filter matches it, e.g. with two filters both Match calls must return true.
            if(filters == null || !filters.Any()) {
                var subFoldersFromParent = CurrentItemsInfo.GetCollectionLink();
                subFolders = subFoldersFromParent;
            }
            else {
                subFolders = CurrentItemsInfo.GetCollectionLink()
                    .Where(folder => filters.All(filter => filter.Match(folder)))
                    ;
            }
            FillNodesCore(subFolders);
        }
        void FillNodesCore(IEnumerable<IShellObjectFolder> subFolders) {
            // The filtered sequence is lazy, so the filters run here, once per sub-folder, as
            // nodes are added.
            subFolders.ForEach(subFolder => Nodes.Add(PlatformHelper.CreateFolderViewerNode(FoldersViewer, subFolder)));
        }
        internal void UpdateExpandButtonVisibility() {
            IsExpandButtonVisible = Folder.HasSubFolders ? DefaultBoolean.True : DefaultBoolean.False;
        }
        DialogFoldersViewerNode GetNodeByContent(IShellObjectFolder folder) {
            // Returns null when no child holds the folder; SingleOrDefault throws if two children
            // hold it, and the cast expects every child to be a DialogFoldersViewerNode.
            return (DialogFoldersViewerNode)Nodes.SingleOrDefault(x => ((DialogFoldersViewerNode)x).Folder == folder);
        }
        internal void Dispose() {
            // Assigning null runs the teardown in OnCurrentItemsInfoChanged before the folder
            // itself is disposed.
            CurrentItemsInfo = null;
            Folder.Dispose();
        }
    }
}
