/*
 * Keeps an ObservableCollection and an ItemsControl's Items in step in one direction, chosen once
 * by whether the control is unbound. In unbound mode the collection is the source, and its changes
 * are copied into Items with filtering suspended. Otherwise Items is the source, its changes are
 * copied into the collection, and direct edits to the collection throw. A Reset sync runs before
 * the handlers are attached, and Destroy detaches them.
 */
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Core.Native;
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Controls;
namespace DevExpress.Xpf.Accordion.Utils {
    internal class ItemsControlSyncCollectionHelper {
        readonly ItemsControl itemsControl;
        readonly ObservableCollection<object> collection;
        /// <summary>
        /// Held while Items changes are copied into the collection, so the collection's own change
        /// event during that copy is not treated as an outside edit.
        /// </summary>
        readonly Core.Locker syncLocker = new Core.Locker();
        readonly bool isUnboundMode;
        readonly bool isVirtualizing;
        public Action UpdateBindableItemsCallback { get; set; }

        public ItemsControlSyncCollectionHelper(ItemsControl itemsControl, ObservableCollection<object> collection) {
            this.itemsControl = itemsControl;
            this.collection = collection;
            this.isUnboundMode = AccordionHelper.IsUnboundMode(itemsControl);
            this.isVirtualizing = VirtualizingPanel.GetIsVirtualizing(itemsControl);
            if(this.isUnboundMode) {
                ItemsCollectionChanged(null, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
            else {
                ItemsCollectionViewChanged(null, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
            collection.CollectionChanged += ItemsCollectionChanged;
            ((INotifyCollectionChanged)itemsControl.Items).CollectionChanged += ItemsCollectionViewChanged;
        }

        public void Destroy() {
            ((INotifyCollectionChanged)itemsControl.Items).CollectionChanged -= ItemsCollectionViewChanged;
            collection.CollectionChanged -= ItemsCollectionChanged;
            // In bound mode the collection only mirrored Items, so it is emptied when syncing
            // stops.
            if(!isUnboundMode) {
                collection.Clear();
            }
        }
        void ItemsCollectionViewChanged(object sender, NotifyCollectionChangedEventArgs e) {
            syncLocker.DoLockedAction(() => {
                // When virtualizing in bound mode, only the initial Reset from the constructor is
                // copied, since it has a null sender. Later view changes are ignored.
                if(isUnboundMode || (isVirtualizing && sender != null))
                    return;
                SyncCollectionHelper.SyncCollection(e, collection, itemsControl.Items, item => item, null, null, null);
                // Runs after each copy so dependents can refresh; it does nothing when unset.
                UpdateBindableItemsCallback.Do(x => x());
            });
        }
        void ItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
            // In bound mode only the copy made under the lock may change the collection.
            if(!isUnboundMode && !syncLocker.IsLocked) {
                throw new InvalidOperationException(MessageItemsSourceInUse);
            }
            if(isUnboundMode) {
                AccordionHelper.DoActionWithoutFilter(itemsControl.Items, (x) => {
                    // Skips the sync when Items already matches the collection, avoiding redundant
                    // changes to Items.
                    if(!ListHelper.AreEqual<object>(x.Cast<object>().ToArray(), collection)) {
                        SyncCollectionHelper.SyncCollection(e, x, collection, item => item, null, null, null);
                    }
                });
            }
        }
        const string MessageItemsSourceInUse = "Operation is not valid while ItemsSource is in use. Access and modify elements with ItemsSource instead.";
    }
}
