/*
 * Lets handlers be registered for the left-button down, mouse move and left-button up events that
 * can start a drag.
 */
using System;
using System.Windows;

namespace DevExpress.Xpf.Dialogs.Helpers
{
    public interface IDragDropInitializer : IDisposable
    {
        void SubscribeLeftMouseDown(Action handler);
        void SubscribeMouseMove(Action handler);
        void SubscribeLeftMouseUp(Action handler);
    }
}
