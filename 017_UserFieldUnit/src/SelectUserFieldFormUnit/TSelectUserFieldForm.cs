/*
 * Runs a modal dialog in which the user picks a user field kind and edits its settings on a frame
 * supplied by that kind. Execute creates the form, calls Init and shows it. Only on OK with a list
 * selection does it copy the form's private working data and the typed description into the
 * caller's object, and it frees the form in every case. InitFieldSettings swaps the settings frame
 * for the chosen field and wires it to the storage unit and the working data.
 */
using Borland.Delphi;
using Borland.Vcl;
using System.ComponentModel;
using System.Runtime.InteropServices;
using IDelphiFormServiceUnit;
using Borland.Vcl.Units;


namespace SelectUserFieldFormUnit
{
    [Borland.Delphi.TUnitNameAttribute(@"SelectUserFieldFormUnit")]
    public partial class TSelectUserFieldForm : TForm
    {
        [Borland.Delphi.TIdentifierAttribute("CreateNew")]
        public TSelectUserFieldForm(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.DefaultParameterValue(default(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310))] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 aOption) : 
                base(AOwner, Dummy, aOption)
        {
        }
        
        public TListBox FieldListBox;
        
        public LabeledLine.TLabeledLine LabeledLine1;
        
        public TLabel Label1;
        
        public TLabel DescriptionLabel;
        
        public LabeledLine.TLabeledLine LabeledLine2;
        
        public TButton OkButton;
        
        public TButton CancelButton;
        
        public TLabel Label2;
        
        public TEdit DescriptionEdit;
        
        public TPanel SettingsPanel;
        
        internal PelviZo.TMEPStorageUnit FStorageUnit;
        
        internal NjXMLAddressManagerUnit.TUserFieldData FFieldData;

        internal TCustomFrame FCurrentFieldFrame;
        
        internal void InitFieldSettings(UserFieldUnit.TUserField aFieldItem)
        {
            TCustomFrame aFrame;
            // The old frame is hidden before it is freed. FreeAndNil works on a local object so
            // that the nulled reference can be written back to the field.
            if ((this.FCurrentFieldFrame != null))
            {
                ((TControl)(this.FCurrentFieldFrame)).Visible = false;
                object obj0 = this.FCurrentFieldFrame;
                SysUtils.FreeAndNil(ref obj0);
                this.FCurrentFieldFrame = ((TCustomFrame)(obj0));
            }

            if ((aFieldItem != null))
            {
                this.DescriptionLabel.Caption = aFieldItem.LongDescription;
                // The base TUserField returns null here, so kinds without settings leave the panel
                // empty while their long description still shows.
                aFrame = aFieldItem.CreateFrame(this);
                if ((aFrame != null))
                {
                    this.FCurrentFieldFrame = aFrame;
                    ((TControl)(aFrame)).BoundsRect = ((TControl)(this.SettingsPanel)).BoundsRect;
                    ((TControl)(aFrame)).Align = TAlign.alClient;
                    ((TControl)(aFrame)).Parent = this.SettingsPanel;
                    ((UserFieldUnit.IUserFieldSettings)(object)(aFrame)).Init(this.FStorageUnit, this.FFieldData);
                }
            }
            else
            {
                this.DescriptionLabel.Caption = "";
            }
        }
        
        /// <summary>Creates a TSelectUserFieldForm object.</summary>
        public TSelectUserFieldForm(System.ComponentModel.Component AOwner) : 
                base(AOwner)
        {
            this.FFieldData = new NjXMLAddressManagerUnit.TUserFieldData();
        }
        
        public override void Destroy()
        {
            if (!this.Disposed_)
            {
                // The working data belongs to the form and is freed before the base destructor
                // runs; the caller's data object is never freed here.
                this.FFieldData.Free();
                base.Destroy();
                this.Disposed_ = true;
            }
        }
        
        public static bool Execute(PelviZo.TMEPStorageUnit aStorageUnit, NjXMLAddressManagerUnit.TUserFieldData aFieldData, bool aNewField)
        {
            bool result = false;
            TSelectUserFieldForm DlgForm = new TSelectUserFieldForm(null);
            try
            {
                DlgForm.Init(aStorageUnit, aFieldData, aNewField);
                // Both conditions are required, so pressing OK with no list item selected
                // (ItemIndex -1) still returns false.
                if (((TDelphiFormServiceHelper.ShowModal(DlgForm, null) == TModalResult.mrOk) && (DlgForm.FieldListBox.ItemIndex >= 0)))
                {
                    result = true;
                }
                else
                {
                    result = false;
                }

                if (result)
                {
                    // DisplayText is set after Assign so the text in DescriptionEdit wins over
                    // whatever display text Assign copied.
                    aFieldData.Assign(DlgForm.FFieldData);
                    aFieldData.DisplayText = DlgForm.DescriptionEdit.Text;
                }
            }
            finally
            {
                TDelphiFormServiceHelper.FreeForm(DlgForm);
            }
            return result;
        }
        
    }    // TSelectUserFieldForm
    
}
