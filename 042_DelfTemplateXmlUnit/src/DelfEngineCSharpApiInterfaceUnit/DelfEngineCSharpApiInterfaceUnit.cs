/*
 * Declares a callback delegate that takes a BArg and returns one.
 */
using Borland.Delphi;
using BArg = Cyvevia.Engines.Delf.Base.BArg;

namespace DelfEngineCSharpApiInterfaceUnit
{
    [TUnitName("DelfEngineCSharpApiInterfaceUnit")]
    public delegate BArg TNotifyApp(BArg Arg);
}
