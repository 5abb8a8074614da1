using Borland.Delphi;

namespace MvViewUnit.Units
{
    /// <summary>Unit class of MvViewUnit (its initialisation runs the model unit's first).</summary>
    public sealed class MvViewUnit
    {
        static MvViewUnit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvModelUnit.Units.MvModelUnit).TypeHandle);
        }
    }
}
