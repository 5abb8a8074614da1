using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace UserNameAndPasswordFormUnit
{
    /// <summary>
    /// The form that tells about the user name and the password (the program's notices derive from it and add their texts and images); nothing in the tree names more of it than its constructors.
    /// </summary>
    [TUnitName("UserNameAndPasswordFormUnit")]
    public class TUserNameAndPasswordForm : TForm
    {
        public TUserNameAndPasswordForm(Component AOwner) : base(AOwner)
        {
        }

        [TIdentifier("CreateNew")]
        public TUserNameAndPasswordForm(Component AOwner, int Dummy = 0, [In] TCustomForm.TCreateMode CreateMode = TCustomForm.TCreateMode.cmNormal) : base(AOwner, Dummy, CreateMode)
        {
        }

        static TUserNameAndPasswordForm()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.UserNameAndPasswordFormUnit).TypeHandle);
        }
    }
}
