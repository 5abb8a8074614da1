/*
 * Declares TShowRiskDialogEvent, a handler that takes a storage unit, an owner component, a risk
 * type and a view, and returns nothing.
 */
using Borland.Delphi;
using Borland.Vcl;
using System.ComponentModel;
using ReTypes;
using MvViewUnit;
using BaseAppStorageUnit;

namespace DelphiToWpfEventsUnit
{
    [Borland.Delphi.TUnitName("DelphiToWpfEventsUnit")]
    public delegate void TShowRiskDialogEvent(
        TBaseAppStorageUnit AppStorageUnit,
        Component AOwner,
        TRiskType aRiskType,
        TView aView);
}
