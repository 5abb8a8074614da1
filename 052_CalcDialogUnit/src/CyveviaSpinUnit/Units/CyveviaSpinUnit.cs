/*
 * Unit class of CyveviaSpinUnit. Its static constructor makes the class constructors of the units
 * it uses run in the order listed, and then calls its own Initialization, which is empty.
 */
namespace CyveviaSpinUnit.Units
{
    public sealed class CyveviaSpinUnit
    {
        static CyveviaSpinUnit()
        {
            // RunClassConstructor runs a type's static constructor at most once, so these units
            // are initialised before this one without being initialised twice.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Buttons).TypeHandle);
            Initialization();
        }

        public static void Initialization()
        {
        }

        /// <summary>
        /// Only names the unit's two control types in private fields, which no shown code reads.
        /// </summary>
        private static class UnitTypes
        {
            private static TCyveviaSpinButton TCyveviaSpinButton;
            private static TCyveviaSpinEdit TCyveviaSpinEdit;
        }
    }
}
