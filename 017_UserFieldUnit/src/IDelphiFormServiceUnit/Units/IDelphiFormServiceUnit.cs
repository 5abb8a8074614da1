/*
 * Unit class whose static constructor runs the System and Forms unit class constructors first,
 * then calls Initialization, which does nothing.
 */
namespace IDelphiFormServiceUnit.Units
{
    public sealed class IDelphiFormServiceUnit
    {
        static IDelphiFormServiceUnit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            Initialization();
        }

        public static void Initialization()
        {
        }
    }
}
