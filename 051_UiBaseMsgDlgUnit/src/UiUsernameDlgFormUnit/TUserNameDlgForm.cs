using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace UiUsernameDlgFormUnit
{
    /// <summary>
    /// The user-name dialog the audit program shows as it starts (its view: an OK button, tag 49972132, which the /AutoTest
    /// hook clicks); the program's notices about a missing user name derive from it and add their images.
    /// </summary>
    [TUnitName("UiUsernameDlgFormUnit")]
    public class TUserNameDlgForm : TForm
    {
        public TUserNameDlgForm(Component AOwner) : base(AOwner)
        {
        }

        [TIdentifier("CreateNew")]
        public TUserNameDlgForm(Component AOwner, int Dummy = 0, [In] TCustomForm.TCreateMode CreateMode = TCustomForm.TCreateMode.cmNormal) : base(AOwner, Dummy, CreateMode)
        {
        }

        static TUserNameDlgForm()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.UiUsernameDlgFormUnit).TypeHandle);
        }
    }
}
