// Stand-in for the DevExpress type DevExpress.Xpf.Core.Native.SyncCollectionHelper (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Core.Native {
    using System.Collections.Specialized;
    /// <summary>Applies a change of one list to another that mirrors it.</summary>
    public static class SyncCollectionHelper {
        public static void SyncCollection(NotifyCollectionChangedEventArgs e, IList target, IList source, Func<object, object> convertItem,
            Action<int, object> insertItemAction, Action<object> clearCollectionAction, Action<object> removeItemAction) {
            Func<object, object> convert = convertItem ?? (x => x);
            switch(e.Action) {
                case NotifyCollectionChangedAction.Add:
                    for(int i = 0; i < e.NewItems.Count; i++) Insert(target, e.NewStartingIndex < 0 ? target.Count : e.NewStartingIndex + i, convert(e.NewItems[i]), insertItemAction);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    for(int i = 0; i < e.OldItems.Count; i++) Remove(target, e.OldStartingIndex, removeItemAction);
                    break;
                case NotifyCollectionChangedAction.Replace:
                    for(int i = 0; i < e.NewItems.Count; i++) {
                        Remove(target, e.OldStartingIndex + i, removeItemAction);
                        Insert(target, e.NewStartingIndex + i, convert(e.NewItems[i]), insertItemAction);
                    }
                    break;
                case NotifyCollectionChangedAction.Move:
                    var moved = target[e.OldStartingIndex];
                    target.RemoveAt(e.OldStartingIndex);
                    target.Insert(e.NewStartingIndex, moved);
                    break;
                default:
                    if(clearCollectionAction != null) clearCollectionAction(target); else target.Clear();
                    foreach(var item in source) Insert(target, target.Count, convert(item), insertItemAction);
                    break;
            }
        }
        static void Insert(IList target, int index, object item, Action<int, object> insertItemAction) {
            if(insertItemAction != null) insertItemAction(index, item); else target.Insert(index, item);
        }
        static void Remove(IList target, int index, Action<object> removeItemAction) {
            var item = target[index];
            target.RemoveAt(index);
            removeItemAction?.Invoke(item);
        }
    }
}
