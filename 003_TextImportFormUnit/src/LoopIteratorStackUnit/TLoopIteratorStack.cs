namespace LoopIteratorStackUnit
{
    /// <summary>The loops a data provider's value is read within, outermost first (its members come with their callers).</summary>
    [Borland.Delphi.TUnitName("LoopIteratorStackUnit")]
    public class TLoopIteratorStack
    {
    }
}

namespace LoopIteratorStackUnit.Units
{
    [Borland.Delphi.TUnitName("LoopIteratorStackUnit")]
    public sealed class LoopIteratorStackUnit
    {
    }
}
