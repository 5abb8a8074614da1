/*
 * Readies the units this code depends on. Referencing the class runs its static constructor, which
 * forces each listed dependency's class constructor to run in order and then calls an empty
 * initialization hook.
 */
using Borland.Delphi;
using Borland.Vcl;
namespace AccountRowModelManagerComponentUnit.Units
{
    public sealed class AccountRowModelManagerComponentUnit 
    {
        static AccountRowModelManagerComponentUnit()
        {
            // Asking for this type's own class constructor while it is already running on this
            // thread returns at once, so this call does not recurse.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AccountRowModelManagerComponentUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AccountRowModelManagerUnit.Units.AccountRowModelManagerUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            initialization();
        }
        
        
        public static void initialization()
        {
        }
    }

}
