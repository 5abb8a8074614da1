using Borland.Delphi;
using ReTypes;

namespace MvAuditStepModelsUnit
{
    /// <summary>
    /// One "when" entry of an audit step: when in the audit the step is done (WhenRef), the work paper reference, the
    /// note and status the auditor sets, and whether the step answers a special risk.
    /// </summary>
    [TUnitName("MvAuditStepModelsUnit")]
    public class TWhen
    {
        internal TStepMd FStep;

        public string WhenRef;
        public string Referens;
        public string Note;
        public string StatusSign;
        public TWhenStatusSet Status;
        public TDateTime StatusDate;
        public string Text;
        public bool SpecialRisk;

        public TWhen(TStepMd Step, string WhenRef, string Referens, string Note, string StatusSign, TWhenStatusSet Status, string Text, bool SpecialRisk)
        {
            FStep = Step;
            this.WhenRef = WhenRef ?? "";
            this.Referens = Referens ?? "";
            this.Note = Note ?? "";
            this.StatusSign = StatusSign ?? "";
            this.Status = Status;
            this.Text = Text ?? "";
            this.SpecialRisk = SpecialRisk;
        }

        /// <summary>The step the entry belongs to.</summary>
        public TStepMd Step
        {
            get { return FStep; }
        }
    }
}
