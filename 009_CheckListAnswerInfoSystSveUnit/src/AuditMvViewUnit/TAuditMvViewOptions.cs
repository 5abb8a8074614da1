using Borland.Delphi;

namespace AuditMvViewUnit
{
    /// <summary>How a form's view is shown: read only (the form's item is read only or the file is locked) or not.</summary>
    [TUnitName("AuditMvViewUnit")]
    public class TAuditMvViewOptions
    {
        public bool ReadOnly { get; set; }
    }
}
