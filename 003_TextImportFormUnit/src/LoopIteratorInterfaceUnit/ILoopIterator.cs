namespace LoopIteratorInterfaceUnit
{
    /// <summary>An iterator over a loop's rows that a data provider item hands out for a loop address: it starts on the first row.</summary>
    [Borland.Delphi.TUnitName("LoopIteratorInterfaceUnit")]
    public interface ILoopIterator
    {
        void Next();

        /// <summary>Past the last row (at once when the loop has none).</summary>
        bool Eol();
    }
}

namespace LoopIteratorInterfaceUnit.Units
{
    [Borland.Delphi.TUnitName("LoopIteratorInterfaceUnit")]
    public sealed class LoopIteratorInterfaceUnit
    {
    }
}
