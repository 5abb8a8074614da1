/*
 * Routes UI-thread invocation requests through whatever IDelphiInvokeUI resolves from
 * TDelphiUnity, and supplies a mock implementation for running without a UI dispatcher.
 * TDelphiInvokeUIHelper resolves the service anew on every call; when resolution yields null, the
 * invoke methods do nothing and IsInUIThread reports true. TDelphiInvokeUIMock, once registered
 * through RegisterInUnity, runs every callback synchronously on the caller's thread, so
 * BeginInvoke and Invoke behave the same and priority is ignored.
 */
using System.Runtime.CompilerServices;
using DelphiUnityUnit;

namespace IDelphiInvokeUIUnit
{
    public class TDelphiInvokeUIHelper
    {
        public static void BeginInvoke(TDelphiInvokeUIEvent aEvent, object aParam)
        {
            IDelphiInvokeUI invoker = (IDelphiInvokeUI)TDelphiUnity.GetInstance().Resolve(typeof(IDelphiInvokeUI));
            // A null invoker drops the request without error, so aEvent never runs.
            if (invoker != null)
            {
                invoker.BeginInvoke(aEvent, aParam);
            }
        }

        public static void Invoke(TDelphiInvokeUIEvent aEvent, object aParam)
        {
            IDelphiInvokeUI invoker = (IDelphiInvokeUI)TDelphiUnity.GetInstance().Resolve(typeof(IDelphiInvokeUI));
            if (invoker != null)
            {
                invoker.Invoke(aEvent, aParam);
            }
        }

        public static void BeginInvoke(TDelphiInvokeUIEvent aEvent, object aParam, TDispatcherPriority aPriority)
        {
            IDelphiInvokeUI invoker = (IDelphiInvokeUI)TDelphiUnity.GetInstance().Resolve(typeof(IDelphiInvokeUI));
            if (invoker != null)
            {
                invoker.BeginInvoke(aEvent, aParam, aPriority);
            }
        }

        public static void Invoke(TDelphiInvokeUIEvent aEvent, object aParam, TDispatcherPriority aPriority)
        {
            IDelphiInvokeUI invoker = (IDelphiInvokeUI)TDelphiUnity.GetInstance().Resolve(typeof(IDelphiInvokeUI));
            if (invoker != null)
            {
                invoker.Invoke(aEvent, aParam, aPriority);
            }
        }

        public static bool IsInUIThread()
        {
            IDelphiInvokeUI invoker = (IDelphiInvokeUI)TDelphiUnity.GetInstance().Resolve(typeof(IDelphiInvokeUI));
            if (invoker != null)
            {
                return invoker.IsInUIThread();
            }
            // With no invoker, the caller is treated as already on the UI thread, matching the
            // mock's answer.
            return true;
        }
    }

    public class TDelphiInvokeUIMock : IDelphiInvokeUI
    {
        public static void RegisterInUnity()
        {
            TDelphiUnity.GetInstance().RegisterTypeAsSingelton(typeof(IDelphiInvokeUI), new TDelphiInvokeUIMock());
        }

        public void BeginInvoke(TDelphiInvokeUIEvent aEvent, object aParam)
        {
            // Runs the callback at once and returns only after it finishes, so any exception it
            // throws reaches the caller.
            aEvent.Invoke(aParam);
        }

        public void Invoke(TDelphiInvokeUIEvent aEvent, object aParam)
        {
            aEvent.Invoke(aParam);
        }

        public void BeginInvoke(TDelphiInvokeUIEvent aEvent, object aParam, TDispatcherPriority aPriority)
        {
            aEvent.Invoke(aParam);
        }

        public void Invoke(TDelphiInvokeUIEvent aEvent, object aParam, TDispatcherPriority aPriority)
        {
            aEvent.Invoke(aParam);
        }

        public bool IsInUIThread()
        {
            return true;
        }
    }
}
