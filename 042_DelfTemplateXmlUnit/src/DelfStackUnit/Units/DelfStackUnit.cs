/*
 * Brings up the Delphi system unit and then the types, constants, attributes, address and forms
 * units, in that order, before its own Initialize hook runs. Their static state is therefore set
 * whenever this class is first used.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Borland.Delphi.Units;
using Borland.Vcl;
using DelfAddressUnit.Units;
using DelfAttributesUnit.Units;
using DelfConstantUnit.Units;
using DelfFormsUnit.Units;
using DelfTypesUnit.Units;

namespace DelfStackUnit.Units {
    public sealed class DelfStackUnit {
        static DelfStackUnit() {
            RuntimeHelpers.RunClassConstructor(typeof(DelfStackUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DelfTypesUnit.Units.DelfTypesUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DelfConstantUnit.Units.DelfConstantUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DelfAttributesUnit.Units.DelfAttributesUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DelfAddressUnit.Units.DelfAddressUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DelfFormsUnit.Units.DelfFormsUnit).TypeHandle);
            Initialize();
        }
        
        /// <summary>
        /// Public entry point. Calling it forces the static constructor above if it has not yet
        /// run, then does nothing more.
        /// </summary>
        public static void Initialize() {
        }
    }
}
