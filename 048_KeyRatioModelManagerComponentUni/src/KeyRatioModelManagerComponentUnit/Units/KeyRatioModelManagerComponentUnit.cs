/*
 * Registers the key-ratio model manager component class with the VCL so it appears on a
 * design-time component palette page; Initialize does nothing.
 */
namespace KeyRatioModelManagerComponentUnit.Units
{
    using Borland.Delphi;
    using Borland.Vcl.Units;
    using KeyRatioModelManagerClassUnit.Units;

    public sealed class KeyRatioModelManagerComponentUnit
    {
        public static void Register()
        {
            string page = "CYVEVIA";
            // The array holds the component's metaclass singleton rather than an object, because
            // registration works on class types.
            Borland.Delphi.__na21253d601aa31a4612b438b[] componentClasses = new Borland.Delphi.__na21253d601aa31a4612b438b[] { TKeyRatioModelManagerComponent.MetaClass.Instance };
            // Places every class in the array on the "CYVEVIA" palette page.
            Classes.RegisterComponents(page, componentClasses);
        }

        /// <summary>
        /// With an empty body, calling this sets up no state.
        /// </summary>
        public static void Initialize()
        {
        }
    }
}
