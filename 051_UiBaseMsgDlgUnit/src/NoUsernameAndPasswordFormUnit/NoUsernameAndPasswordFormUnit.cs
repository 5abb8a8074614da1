/*
 * Unit class for the NoUsernameAndPasswordForm unit. Its static constructor forces the class
 * constructors of the Delphi System unit, the listed VCL units, and the
 * UserNameAndPasswordFormUnit and AboutFormUnit units, in the order written, and then calls its
 * own Initialize. The public static field holds the shared form reference that other code reads or
 * assigns.
 */
namespace NoUsernameAndPasswordFormUnit
{
    namespace Units
    {
        public sealed class NoUsernameAndPasswordFormUnit
        {
            static NoUsernameAndPasswordFormUnit()
            {
                // RunClassConstructor runs a type's static constructor at most once, so a unit
                // that has already been started elsewhere is not set up a second time.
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
                // This static constructor runs before the first access to the
                // NoUsernameAndPasswordForm field. So both form units, like every other unit
                // listed, are set up before any caller can read or assign that field.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UserNameAndPasswordFormUnit.Units.UserNameAndPasswordFormUnit).TypeHandle);
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AboutFormUnit.Units.AboutFormUnit).TypeHandle);
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
                // Initialize is called last, after all the dependency units are ready. Its body is
                // empty, so a later public call to it has no effect.
                Initialize();
            }
            // -----------------------------------------------------------------------------


            public static void Initialize()
            {
            }
            // -----------------------------------------------------------------------------

            public static TNoUsernameAndPasswordForm NoUsernameAndPasswordForm;
            private static class FormStorage
            {
                private static TNoUsernameAndPasswordForm TNoUsernameAndPasswordForm;
            }
        } // of 'NoUsernameAndPasswordFormUnit'
    } // of 'NoUsernameAndPasswordFormUnit.Units'
} // of 'NoUsernameAndPasswordFormUnit'
