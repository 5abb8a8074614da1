/*
 * Runs callbacks given through IDelphiInvokeUI on the WPF application's dispatcher thread. Each
 * callback runs in one of two ways: Invoke blocks until it has run, while BeginInvoke queues it
 * and returns at once. Each method wraps the event and its parameter in a closure, so aParam
 * reaches the callback unchanged. The priority overloads first convert the interface's own
 * priority enum to WPF's DispatcherPriority through MapPriority. IsInUIThread lets callers test
 * whether they are already on that thread.
 */
using IDelphiInvokeUIUnit;
using System;
using System.Windows;
using System.Windows.Threading;
using DispatcherPriority = IDelphiInvokeUIUnit.TDispatcherPriority;

namespace CyveviaHelpers
{
    public class DelphiInvokeUIImplementation : IDelphiInvokeUI
    {
        public void Invoke(IDelphiInvokeUIUnit.TDelphiInvokeUIEvent aEvent, object aParam)
        {
            // The caller's thread waits here until aEvent has finished on the UI thread.
            Application.Current.Dispatcher.Invoke(() => aEvent(aParam));
        }

        public void BeginInvoke(IDelphiInvokeUIUnit.TDelphiInvokeUIEvent aEvent, object aParam)
        {
            // Wrapping the lambda in a new Action is required because this BeginInvoke overload
            // takes a plain Delegate. Without a priority argument, the callback is queued at
            // Normal priority.
            Application.Current.Dispatcher.BeginInvoke(new Action(() => aEvent(aParam)));
        }

        public void BeginInvoke(IDelphiInvokeUIUnit.TDelphiInvokeUIEvent aEvent, object aParam, DispatcherPriority aPriority)
        {
            Application.Current.Dispatcher.BeginInvoke(new Action(() => aEvent(aParam)), MapPriority(aPriority));
        }

        public void Invoke(IDelphiInvokeUIUnit.TDelphiInvokeUIEvent aEvent, object aParam, DispatcherPriority aPriority)
        {
            Application.Current.Dispatcher.Invoke(() => aEvent(aParam), MapPriority(aPriority));
        }

        /// <summary>
        /// Matches each member by name to the WPF value of the same name.
        /// </summary>
        private System.Windows.Threading.DispatcherPriority MapPriority(DispatcherPriority aPriority)
        {
            switch (aPriority)
            {
                case DispatcherPriority.ApplicationIdle:
                    return System.Windows.Threading.DispatcherPriority.ApplicationIdle;
                case DispatcherPriority.Background:
                    return System.Windows.Threading.DispatcherPriority.Background;
                case DispatcherPriority.ContextIdle:
                    return System.Windows.Threading.DispatcherPriority.ContextIdle;
                case DispatcherPriority.DataBind:
                    return System.Windows.Threading.DispatcherPriority.DataBind;
                case DispatcherPriority.Inactive:
                    return System.Windows.Threading.DispatcherPriority.Inactive;
                case DispatcherPriority.Input:
                    return System.Windows.Threading.DispatcherPriority.Input;
                case DispatcherPriority.Invalid:
                    return System.Windows.Threading.DispatcherPriority.Invalid;
                case DispatcherPriority.Loaded:
                    return System.Windows.Threading.DispatcherPriority.Loaded;
                case DispatcherPriority.Normal:
                    return System.Windows.Threading.DispatcherPriority.Normal;
                case DispatcherPriority.Render:
                    return System.Windows.Threading.DispatcherPriority.Render;
                case DispatcherPriority.Send:
                    return System.Windows.Threading.DispatcherPriority.Send;
                case DispatcherPriority.SystemIdle:
                    return System.Windows.Threading.DispatcherPriority.SystemIdle;
                // Any value not listed here, such as an integer cast to the enum, becomes Normal
                // instead of raising an error.
                default:
                    return System.Windows.Threading.DispatcherPriority.Normal;
            }
        }

        public bool IsInUIThread()
        {
            // True only when the calling thread is the dispatcher's own thread.
            return Application.Current.Dispatcher.CheckAccess();
        }
    }
}
