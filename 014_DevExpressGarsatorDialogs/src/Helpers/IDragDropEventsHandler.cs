/*
 * Lets drag-and-drop event handlers be registered for a view. Each drag handler receives the data
 * and the allowed effects, plus a callback that reports the effect it chooses. Query-continue
 * handlers report a DragAction through their callback.
 */
using System;
using System.Windows;

namespace DevExpress.Xpf.Dialogs.Helpers
{
    public interface IDragDropEventsHandler : IDisposable
    {
        void SubscribeDragEnter(Action<DataObject, DragDropEffects, Action<DragDropEffects>> handler);
        void SubscribeDragOver(Action<DataObject, DragDropEffects, Action<DragDropEffects>> handler);
        void SubscribeDrop(Action<DataObject, DragDropEffects, Action<DragDropEffects>> handler);
        void SubscribeDragLeave(Action handler);
        void SubscribeGiveFeedback(Action<DragDropEffects> handler);
        void SubscribeQueryContinueDrag(Action<DragAction, Action<DragAction>> handler);
    }
}
