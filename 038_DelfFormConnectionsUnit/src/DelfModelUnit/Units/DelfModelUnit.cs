using System.Runtime.CompilerServices;

namespace DelfModelUnit.Units
{
    /// <summary>The unit class of DelfModelUnit (the Delf form's model).</summary>
    public sealed class DelfModelUnit
    {
        static DelfModelUnit()
        {
            RuntimeHelpers.RunClassConstructor(typeof(CYVEVIAModelUnit.Units.CYVEVIAModelUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DelfAddressUnit.Units.DelfAddressUnit).TypeHandle);
        }
    }
}
