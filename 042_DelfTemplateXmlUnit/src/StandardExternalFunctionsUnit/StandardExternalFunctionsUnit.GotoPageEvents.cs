/*
 * Declares two delegates that take a root id, form id, instance, page index and DoReplace flag;
 * the second also takes a ParentMultiple value.
 */
using Borland.Delphi;

namespace StandardExternalFunctionsUnit
{
    [TUnitName("StandardExternalFunctionsUnit")]
    public delegate void TGotoPageExternalFunctionEvent(int RootId, string FormId, int Instance, int PageIndex, bool DoReplace);

    [TUnitName("StandardExternalFunctionsUnit")]
    public delegate void TGotoPageParentMultipleExternalFunctionEvent(int RootId, string FormId, int Instance, int PageIndex, bool DoReplace, int ParentMultiple);
}
