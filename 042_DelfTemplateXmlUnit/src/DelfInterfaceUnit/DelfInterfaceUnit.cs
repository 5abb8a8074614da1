/*
 * Declares two delegates: one passes a form id and an IDelfAddress, the other only an
 * IDelfAddress.
 */
using Borland.Delphi;
using DelfAddressUnit;

namespace DelfInterfaceUnit
{
    [TUnitName("DelfInterfaceUnit")]
    public delegate void TPostCreateFormEvent(string FormId, IDelfAddress DelfAddress);

    [TUnitName("DelfInterfaceUnit")]
    public delegate void TStartEvaluationEvent(IDelfAddress DelfAddress);
}
