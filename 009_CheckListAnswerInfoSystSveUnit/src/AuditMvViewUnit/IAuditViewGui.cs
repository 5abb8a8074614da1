namespace AuditMvViewUnit
{
    /// <summary>
    /// The view of an audit form (a frame): InitGui puts it in its parent and shows the form's
    /// model of the storage unit; DoneGui ends it; GetHelpId names its help page (nil: none).
    /// </summary>
    [Borland.Delphi.TUnitName("AuditMvViewUnit")]
    public interface IAuditViewGui
    {
        void InitGui(Borland.Vcl.TWinControl ParentGui, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, AuditFormMdUnit.TAuditFormMd AuditFormMd);

        void DoneGui();

        string GetHelpId();
    }
}
