using MvModelUnit;

namespace MvAuditStepModelsUnit
{
    /// <summary>
    /// One post of a year's audit programme ("audit-template/audit-programme-list"): its id is the post, and it holds the
    /// post's "audit-step-list" of steps.
    /// </summary>
    [Borland.Delphi.TUnitName("MvAuditStepModelsUnit")]
    public partial class TPostMd : TMd
    {
        protected TPostMd() : base()
        {
        }

        public TPostMd(string Post) : base(Post)
        {
        }
    }
}
