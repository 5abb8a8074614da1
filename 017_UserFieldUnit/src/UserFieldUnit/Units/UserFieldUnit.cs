/*
 * Starts the Delphi runtime, Classes, the sorted object list, the XML address manager, Forms,
 * PelviZo, SysUtils and the two Cyvevia address units, in that order. The static constructor then
 * calls the empty Initialization hook.
 */
namespace UserFieldUnit.Units {
    using System.Windows.Forms;
    using Borland.Delphi;
    using Borland.Vcl;
    
    public sealed class UserFieldUnit {
        static UserFieldUnit() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UserFieldUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SortedObjectListUnit.Units.SortedObjectListUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NjXMLAddressManagerUnit.Units.NjXMLAddressManagerUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PelviZo.Units.PelviZo).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NaCyveviaAddressUnit.Units.NaCyveviaAddressUnit).TypeHandle);
            // Neither the user field manager unit nor the selection form unit appears in this
            // list, so this constructor does not start them directly.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CyveviaAddressInterfaceUnit.Units.CyveviaAddressInterfaceUnit).TypeHandle);
            Initialization();
        }
        public static void Initialization() {
        }
    }
}
