/*
 * Modal dialog that edits the address and text of one default field value. Execute creates the
 * form, and Init loads the value's address into the address frame and its text into the memo. The
 * form is then shown modally, and GetData copies the edits back only when the result is OK. The
 * form is released through FreeForm in a finally block whether or not the dialog was accepted.
 */
#pragma warning disable 109
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.Expando;
using System.Security.Permissions;
using System.Windows.Forms;
namespace SelectDefaultFieldFormUnit
{
    [TUnitName("SelectDefaultFieldFormUnit")]
    public class TSelectDefaultFieldForm : TForm
    {
        public global::DcCyveviaAddressFrameUnit.TDcCyveviaAddressFrame DcCyveviaAddressFrame;
        public TButton OKButton;
        public TButton CancelButton;
        public TGroupBox AddressGroupBox;
        public TGroupBox ValueGroupBox;
        public TMemo ValueMemo;
        /// <summary>
        /// Fills the controls from the value before the form is shown.
        /// </summary>
        internal void Init(global::DelfDefaultFieldValueUnit.TDelfDefaultFieldValue DelfDefaultFieldValue)
        {
            this.DcCyveviaAddressFrame.Init(DelfDefaultFieldValue.Address, false);
            this.ValueMemo.Text = DelfDefaultFieldValue.Value;
        }
        /// <summary>
        /// Assigns the frame's Address and the memo's text onto the given value object.
        /// </summary>
        internal void GetData(ref global::DelfDefaultFieldValueUnit.TDelfDefaultFieldValue DelfDefaultFieldValue)
        {
            DelfDefaultFieldValue.Address = this.DcCyveviaAddressFrame.Address;
            DelfDefaultFieldValue.Value = this.ValueMemo.Text;
        }
        public static bool Execute(ref global::DelfDefaultFieldValueUnit.TDelfDefaultFieldValue DelfDefaultFieldValue)
        {
            bool Execute = default(bool);
            // Created with no owner, so the FreeForm call in the finally block is what releases
            // it.
            TSelectDefaultFieldForm SelectDefaultFieldForm = new TSelectDefaultFieldForm(null);
            try
            {
                SelectDefaultFieldForm.Init(DelfDefaultFieldValue);
                // Only mrOk counts as accepted. Any other result returns false and leaves the
                // passed value unchanged.
                Execute = global::IDelphiFormServiceUnit.TDelphiFormServiceHelper.ShowModal(SelectDefaultFieldForm, null) == TModalResult.mrOk;
                if (Execute)
                    SelectDefaultFieldForm.GetData(ref DelfDefaultFieldValue);
            }
            finally
            {
                global::IDelphiFormServiceUnit.TDelphiFormServiceHelper.FreeForm(SelectDefaultFieldForm);
            }
            return Execute;
        }
        /// <summary>
        /// Runs the unit's class constructor before this type is first used.
        /// </summary>
        static TSelectDefaultFieldForm()
        {
            RuntimeHelpers.RunClassConstructor(typeof(SelectDefaultFieldFormUnit.Units.SelectDefaultFieldFormUnit).TypeHandle);
        }
        public TSelectDefaultFieldForm(Component AOwner)
            : base(AOwner)
        {
        }
        /// <summary>
        /// This constructor only passes Dummy and Options to the base form.
        /// </summary>
        [TIdentifier("CreateNew")]
        public TSelectDefaultFieldForm(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In] [DefaultParameterValue(default(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310))] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 Options)
            : base(AOwner, Dummy, Options)
        {
        }
    }
}
