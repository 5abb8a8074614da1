/*
 * Starts the units the user field manager depends on, including the user field, selection form and
 * address units. It then passes Finalization, wrapped in a _FinalizeHandler, to
 * __na72c6c8fc57917a5275fac75 and calls the empty Initialization hook. Finalization frees the
 * object in TUserFieldManager.FInstance and leaves that field null.
 */
namespace UserFieldManagerUnit.Units {
    using Borland.Delphi;
    using Borland.Vcl;

    public sealed class UserFieldManagerUnit {
        static UserFieldManagerUnit() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UserFieldManagerUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SortedObjectListUnit.Units.SortedObjectListUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NjXMLAddressManagerUnit.Units.NjXMLAddressManagerUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UserFieldUnit.Units.UserFieldUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            // The selection form unit starts this type again from its own constructor. Since this
            // type is already initializing on the same thread, that nested request returns at
            // once.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SelectUserFieldFormUnit.Units.SelectUserFieldFormUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NaCyveviaAddressUnit.Units.NaCyveviaAddressUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TorvaVio.Units.TorvaVio).TypeHandle);
            Borland.Delphi.Units.System.__na72c6c8fc57917a5275fac75(new Borland.Delphi.Units._FinalizeHandler(Finalization));
            Initialization();
        }
        
        public static void Finalization() {
            // A ref argument must be exactly object, so the field goes through a local. FreeAndNil
            // frees it and nulls the local, and the as cast of null then writes null back to
            // FInstance.
            object instance = TUserFieldManager.FInstance;
            Borland.Vcl.Units.SysUtils.FreeAndNil(ref instance);
            TUserFieldManager.FInstance = instance as TUserFieldManager;
        }
        
        /// <summary>
        /// Empty. Unlike Finalization, nothing here touches TUserFieldManager.FInstance.
        /// </summary>
        public static void Initialization() {
        }
    }
}
