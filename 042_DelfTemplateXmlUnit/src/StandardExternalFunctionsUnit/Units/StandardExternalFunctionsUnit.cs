using System.Runtime.CompilerServices;

namespace StandardExternalFunctionsUnit.Units
{
    /// <summary>The unit's initialisation adds the standard external functions to the function manager.</summary>
    public sealed class StandardExternalFunctionsUnit
    {
        static StandardExternalFunctionsUnit()
        {
            RuntimeHelpers.RunClassConstructor(typeof(StandardExternalFunctionsUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DelfTypesUnit.Units.DelfTypesUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DelfFormsUnit.Units.DelfFormsUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DelfStackUnit.Units.DelfStackUnit).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
            global::StandardExternalFunctionsUnit.TDelfStandardExternalFunctions.AddFunctions();
        }

        /// <summary>The endless sort's row order (TEndlessSortExternalFunction.doSortFunc on the criteria of the call).</summary>
        public static int SortFunc(object Item1, object Item2)
        {
            return global::StandardExternalFunctionsUnit.TEndlessSortExternalFunction.doSortFunc(null, Item1, Item2);
        }
    }
}
