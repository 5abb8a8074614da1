/*
 * Holds one static callback through which other code asks a registered listener to show a risk
 * dialog; registering again replaces the earlier listener.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace DelphiToWpfEventsUnit
{
    [TUnitName("DelphiToWpfEventsUnit")]
    public class TWpfEvents
    {
        internal static TShowRiskDialogEvent FShowRiskDialogEvent;
        public static void RegisterShowRiskDialogEvent(TShowRiskDialogEvent eventListener)
        {
            FShowRiskDialogEvent = eventListener;
        }
        /// <summary>
        /// Returns false only when no listener is registered; otherwise the listener is invoked and
        /// true is returned whatever the listener did.
        /// </summary>
        public static bool ShowRiskDialog(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, Component AOwner, ReTypes.TRiskType aRiskType, MvViewUnit.TView aView)
        {
            bool Result = false;
            if (FShowRiskDialogEvent != null)
            {
                FShowRiskDialogEvent(AppStorageUnit, AOwner, aRiskType, aView);
                Result = true;
            };
            return Result;
        }
    }
}
