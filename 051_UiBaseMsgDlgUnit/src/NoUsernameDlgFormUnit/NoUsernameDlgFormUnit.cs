/*
 * Unit class for the NoUsernameDlgForm unit. Its static constructor starts the Delphi System unit,
 * the VCL units and UiUsernameDlgFormUnit in the listed order, then calls Initialize. The public
 * static field holds the shared dialog form reference.
 */
namespace NoUsernameDlgFormUnit
{
    namespace Units
    {
        public sealed class NoUsernameDlgFormUnit
        {
            static NoUsernameDlgFormUnit()
            {
                // Each RunClassConstructor call runs that type's static initializer at most once
                // per application domain, so repeating a unit here is harmless.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
                // UiUsernameDlgFormUnit is forced before the ExtCtrls and StdCtrls units. Any
                // reader or writer of the NoUsernameDlgForm field therefore finds that unit
                // already initialized, because this constructor runs before the field's first use.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UiUsernameDlgFormUnit.Units.UiUsernameDlgFormUnit).TypeHandle);
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
                // Runs only after every listed unit is ready. The method is empty, so calling it
                // again from outside changes nothing.
                Initialize();
            }
            // -----------------------------------------------------------------------------


            public static void Initialize()
            {
            }
            // -----------------------------------------------------------------------------

            public static TNoUsernameDlgForm NoUsernameDlgForm;
            private static class FormStorage
            {
                private static TNoUsernameDlgForm TNoUsernameDlgForm;
            }
        } // of 'NoUsernameDlgFormUnit'
    } // of 'NoUsernameDlgFormUnit.Units'
} // of 'NoUsernameDlgFormUnit'
