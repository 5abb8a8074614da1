/*
 * Declares a form that extends TUserNameAndPasswordForm with one label and two images and adds no
 * behaviour of its own. Both constructors only pass their arguments to the base class.
 */
using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Vcl;

using UserNameAndPasswordFormUnit;
namespace NoUsernameAndPasswordFormUnit
{
    [TUnitNameAttribute("NoUsernameAndPasswordFormUnit")]
    public class TNoUsernameAndPasswordForm : UserNameAndPasswordFormUnit.TUserNameAndPasswordForm
    {
        public TLabel Label3;
        public TImage Image1;
        public TImage Image2;
        public TNoUsernameAndPasswordForm(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }

        [TIdentifierAttribute("CreateNew")]
        public TNoUsernameAndPasswordForm(System.ComponentModel.Component AOwner, int Dummy = 0, [In] TCustomForm.TCreateMode CreateMode = TCustomForm.TCreateMode.cmNormal) : base(AOwner, Dummy, CreateMode)
        {
        }

        /// <summary>
        /// Runs the type initializer of Units.NoUsernameAndPasswordFormUnit before this form type
        /// is first used, so that class's static setup has already happened.
        /// </summary>
        static TNoUsernameAndPasswordForm()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.NoUsernameAndPasswordFormUnit).TypeHandle);
        }
    }
}
