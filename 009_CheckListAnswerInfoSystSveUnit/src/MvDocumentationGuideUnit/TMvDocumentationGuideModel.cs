using MvModelUnit;

namespace MvDocumentationGuideUnit
{
    /// <summary>
    /// The documentation guide form's model (its "checklist" grid is answered through the country's
    /// TChLiAnswer_DocGuide class).
    /// </summary>
    [Borland.Delphi.TUnitName("MvDocumentationGuideUnit")]
    public partial class TMvDocumentationGuideModel : TMd
    {
        public TMvDocumentationGuideModel(string Id) : base(Id)
        {
        }
    }
}
