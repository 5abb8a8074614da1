/*
 * Declares a form that extends TUserNameDlgForm with one image and a key-down handler. Both
 * constructors only pass their arguments to the base class.
 */
using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Vcl;

using UiUsernameDlgFormUnit;
namespace NoUsernameDlgFormUnit
{
    [TUnitNameAttribute("NoUsernameDlgFormUnit")]
    public class TNoUsernameDlgForm : UiUsernameDlgFormUnit.TUserNameDlgForm
    {
        public TImage Image1;
        /// <summary>
        /// Leaves Key and the form unchanged, so a key press routed here has no effect.
        /// </summary>
        public void FormKeyDown(object Sender, ref ushort Key, TShiftState Shift)
        {
        }

        public TNoUsernameDlgForm(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }

        [TIdentifierAttribute("CreateNew")]
        public TNoUsernameDlgForm(System.ComponentModel.Component AOwner, int Dummy = 0, [In] TCustomForm.TCreateMode CreateMode = TCustomForm.TCreateMode.cmNormal) : base(AOwner, Dummy, CreateMode)
        {
        }

        /// <summary>
        /// Forces the initializer of Units.NoUsernameDlgFormUnit to run before this type is used.
        /// </summary>
        static TNoUsernameDlgForm()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.NoUsernameDlgFormUnit).TypeHandle);
        }
    }
}
