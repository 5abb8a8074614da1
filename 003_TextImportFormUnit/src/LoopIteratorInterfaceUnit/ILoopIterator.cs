namespace LoopIteratorInterfaceUnit
{
    /// <summary>An iterator over a loop's rows that a data provider item hands out for a loop address (its members come with their callers).</summary>
    [Borland.Delphi.TUnitName("LoopIteratorInterfaceUnit")]
    public interface ILoopIterator
    {
    }
}

namespace LoopIteratorInterfaceUnit.Units
{
    [Borland.Delphi.TUnitName("LoopIteratorInterfaceUnit")]
    public sealed class LoopIteratorInterfaceUnit
    {
    }
}
