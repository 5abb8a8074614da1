using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using MvModelUnit;
using MvModelViewControlsUnit;
using MvViewUnit;

namespace TopPanelFrameUnit
{
    /// <summary>
    /// The panel at the top of an audit form: the form's caption, its guide text and the three signatures (made by,
    /// approved by the auditor, approved by the client). The form model holds their models, which the Establish*Md
    /// class methods add (the same ids 062's signature and help text panels read); the frame shows them.
    /// </summary>
    [TUnitName("TopPanelFrameUnit")]
    public class TTopPanel_Frame : TFrame
    {
        /// <summary>The kinds of form the top panel is set up for.</summary>
        public enum hf
        {
            baseFundamentaldata
        }

        public const string cCaption = "caption-label";
        public const string cGuideText = "helptext-memo";
        public const string cApprovedBy = "approved-by";
        public const string cApprovedByAudit = "approved-by-audit";
        public const string cApprovedByClient = "approved-by-client";

        const int cRowHeight = 21;

        public TView ModelView;
        public TMvLabel CaptionLabel;
        public TMvMemo GuideTextMemo;
        public TMvLabel[] SignLabels;
        public TMvLabel[] PositionLabels;
        internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;

        public TTopPanel_Frame(Component AOwner) : base(AOwner)
        {
            if (AOwner is TWinControl)
                Parent = (TWinControl)AOwner;
        }

        /// <summary>Adds the caption and the guide text of the form to Model (kept where Model has them).</summary>
        public static void EstablishBasicMd(hf Kind, TMd Model, string Caption, string GuideText)
        {
            Establish(Model, new TStrMd(cCaption, Caption));
            Establish(Model, new TStrMd(cGuideText, GuideText));
        }

        /// <summary>Adds the "made by" signature (sign, position, date) to Model.</summary>
        public static void EstablishApprovedByMd(hf Kind, TMd Model, string Sign, string Position, TDateTime Date)
        {
            EstablishSignature(Model, cApprovedBy, Sign, Position, Date);
        }

        /// <summary>
        /// Adds the client's approval (sign, position, date) to Model. The last flag's use is shown by no file: it is
        /// not kept.
        /// </summary>
        public static void EstablishClientRespSignAndDateMd(hf Kind, TMd Model, string Sign, string Position, TDateTime Date, bool Flag)
        {
            EstablishSignature(Model, cApprovedByClient, Sign, Position, Date);
        }

        /// <summary>
        /// Adds the auditor's approval (sign, position, date) to Model. The last flag's use is shown by no file: it is
        /// not kept.
        /// </summary>
        public static void EstablishAuditRespSignAndDateMd(hf Kind, TMd Model, string Sign, string Position, TDateTime Date, bool Flag)
        {
            EstablishSignature(Model, cApprovedByAudit, Sign, Position, Date);
        }

        static void EstablishSignature(TMd Model, string Prefix, string Sign, string Position, TDateTime Date)
        {
            Establish(Model, new TStrMd(Prefix + "-sign", Sign));
            Establish(Model, new TStrMd(Prefix + "-position", Position));
            Establish(Model, new TDateMd(Prefix + "-date", Date));
        }

        static TMd Establish(TMd Model, TMd New)
        {
            TMd Old = Model.FindModel(New.Id, false);
            if (Old != null)
            {
                New.Free();
                return Old;
            }
            return Model.AddModel(New, true);
        }

        /// <summary>
        /// Binds the panel to the form model Model of the storage unit; with ShowSignatures the signature rows are shown.
        /// Returns the height the panel needs.
        /// </summary>
        public int Init(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TMd Model, bool ShowSignatures)
        {
            FAppStorageUnit = AppStorageUnit;
            ModelView = new TView(this);
            ModelView.ModelManager = AppStorageUnit.ModelManager;
            ModelView.BaseAddress = Model.GetAddress().GetAsString();
            int Top = 0;
            CaptionLabel = NewLabel(cCaption, ref Top);
            GuideTextMemo = new TMvMemo(this);
            GuideTextMemo.Parent = this;
            GuideTextMemo.ReadOnly = true;
            GuideTextMemo.SetBounds(0, Top, Width, 3 * cRowHeight);
            GuideTextMemo.View = ModelView;
            GuideTextMemo.Address = cGuideText;
            GuideTextMemo.Visible = GuideTextMemo.Text != "";
            if (GuideTextMemo.Visible)
                Top += GuideTextMemo.Height;
            string[] Prefixes = { cApprovedBy, cApprovedByAudit, cApprovedByClient };
            SignLabels = new TMvLabel[Prefixes.Length];
            PositionLabels = new TMvLabel[Prefixes.Length];
            for (int I = 0; I < Prefixes.Length; I++)
                if (ShowSignatures && Model.FindModel(Prefixes[I] + "-sign", false) != null)
                {
                    SignLabels[I] = NewLabel(Prefixes[I] + "-sign", ref Top);
                    PositionLabels[I] = NewLabel(Prefixes[I] + "-position", ref Top);
                }
            Height = Top;
            return Top;
        }

        TMvLabel NewLabel(string Address, ref int Top)
        {
            TMvLabel Label = new TMvLabel(this);
            Label.Parent = this;
            Label.SetBounds(0, Top, Width, cRowHeight);
            Label.View = ModelView;
            Label.Address = Address;
            Top += cRowHeight;
            return Label;
        }
    }
}
