/*
 * Unit class of UiInput. Its static constructor first initialises the System, SysUtils and Forms
 * units, in that order, and then runs its own Initialization, which does nothing.
 */
namespace UiInput.Units
{
    public sealed partial class UiInput
    {
        static UiInput()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            Initialization();
        }

        public static void Initialization()
        {
        }
    }
}
