/*
 * Returns the text to give accounts whose name is unknown by calling a runtime helper with the
 * strings unit's type and a key. The static constructor first runs that unit's own class
 * constructor.
 */
using Borland.Vcl;
using Borland.Delphi;

namespace AccountsManagerStringsUnit
{
    [Borland.Delphi.TUnitNameAttribute("AccountsManagerStringsUnit")]
    public class TAMResourceStringHelper
    {
        
        public static string AccountsUnknownName()
        {
            string result;
            result = Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(AccountsManagerStringsUnit.Units.AccountsManagerStringsUnit), "AccountsManagerStringsUnit:NameToGiveToAccountsWithUnknownName");
            return result;
        }
        
        static TAMResourceStringHelper()
        {
            // Runs the strings unit's type initializer before any member of this class is used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AccountsManagerStringsUnit.Units.AccountsManagerStringsUnit).TypeHandle);
        }
    }
}
