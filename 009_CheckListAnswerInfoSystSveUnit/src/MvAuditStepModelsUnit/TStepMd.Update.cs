using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace MvAuditStepModelsUnit
{
    public partial class TStepMd
    {
        internal string FGuidRef = "";
        internal bool FActive;
        internal string FVersNr = "";
        internal TReviewType FReviewType;

        /// <summary>
        /// A step as the update form makes it from a template step: its GUID and the GUID it refers to, its texts, whether
        /// it is active, its post types, its version number and its review type (as ReviewTypeToStr writes it). The
        /// only caller passes false for each of the last three options, which no caller reads.
        /// </summary>
        public TStepMd(string Guid, string GuidRef, string Header, string Text, bool Active, string PostTypeRefs, string VersNr, string ReviewType, bool FirstOption, bool SecondOption, bool ThirdOption)
            : this(Guid, Header, Text, PostTypeRefs)
        {
            FGuidRef = GuidRef ?? "";
            FActive = Active;
            FVersNr = VersNr ?? "";
            FReviewType = StrToReviewType(ReviewType);
        }

        /// <summary>The class reference of TStepMd (its class methods take it as Self).</summary>
        [CLSCompliant(false), ComVisible(false)]
        public class fv : MvModelUnit.TMd.Meta
        {
            public static readonly fv bpj = new fv();

            public fv() : base(typeof(TStepMd).TypeHandle)
            {
            }
        }

        public string GuidRef
        {
            get { return FGuidRef; }
        }

        public bool Active
        {
            get { return FActive; }
            set { FActive = value; }
        }

        /// <summary>The step's version number (the Norwegian files' "audit version.n", else a whole number).</summary>
        public string VersNr
        {
            get { return FVersNr; }
            set { FVersNr = value ?? ""; }
        }

        public TReviewType ReviewType
        {
            get { return FReviewType; }
            set { FReviewType = value; }
        }

        /// <summary>Whether the update form is to update the step; it is not kept in the file.</summary>
        public TUpdateStages Update;

        /// <summary>The review type as the file keeps it: "pending", or "" for none.</summary>
        [TMethod(4u)]
        public static string ReviewTypeToStr(fv Self, TReviewType ReviewType)
        {
            return ReviewType == TReviewType.rtPending ? "pending" : "";
        }

        static TReviewType StrToReviewType(string Value)
        {
            return Value == ReviewTypeToStr(fv.bpj, TReviewType.rtPending) ? TReviewType.rtPending : default(TReviewType);
        }
    }
}
