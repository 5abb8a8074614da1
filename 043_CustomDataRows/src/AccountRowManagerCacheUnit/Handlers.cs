/*
 * Declares two delegates: one returns a string for a given row, the other reports a change with
 * only its sender.
 */
using System;
namespace AccountRowManagerCacheUnit
{
    using Borland.Delphi;
    [TUnitName("AccountRowManagerCacheUnit")]
    public delegate string TGetRowIdEvent(RowUnit.TRow aRow);
}
namespace AccountRowManagerSummation
{
    using Borland.Delphi;
    [TUnitName("AccountRowManagerSummation")]
    public delegate void TProfitForTheMonthChangedEvent(System.Object Sender);
}
