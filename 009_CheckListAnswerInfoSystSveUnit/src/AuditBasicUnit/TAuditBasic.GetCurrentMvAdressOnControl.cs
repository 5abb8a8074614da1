namespace AuditBasicUnit
{
    public partial class TAuditBasic
    {
        /// <summary>
        /// The address of the model the control with the focus (in the active form) shows, told to the user; "" (and so
        /// told) when the focus is on no model control. AuditStorageUnit: the open document, named in what is told.
        /// </summary>
        public static string GetCurrentMvAdressOnControl(AuditStorageUnit.TAuditStorageUnit AuditStorageUnit)
        {
            Borland.Vcl.TCustomForm Form = Borland.Vcl.Units.Forms.Screen.ActiveForm;
            Borland.Vcl.TWinControl Control = Form != null ? Form.ActiveControl : null;
            MvViewUnit.TView View = Control != null ? MvViewUnit.TView.FindView(MvViewUnit.TView.am.es, Control) : null;
            string Address = View != null ? View.GetControlAddress((MvViewUnit.IMvControl)Control).GetAsString() : "";
            CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.emsgInfo, 0,
                Address != "" ? "Address: " + Address : "The focus is on no model control.", "", StorageUnitToString(fj.box, AuditStorageUnit));
            return Address;
        }
    }
}
