/*
 * Holds an audit step's texts, its post type list and its "when" entries. It persists these,
 * together with the GUID reference, active flag, version number and review type, as text child
 * nodes of the step's XML node. String setters and the constructor store null as "", and AddWhen
 * ties each entry back to the step. ReadData replaces the when list from the "when" children.
 * NodeText is the child-text lookup that TPostMd, TProcessMd and TWcgwMd also use.
 */
using System.Collections.Generic;
using System.Globalization;
using Borland.Vcl;
using MvModelUnit;

namespace MvAuditStepModelsUnit
{
    /// <summary>
    /// One audit step of a post's step list ("audit-step-list"): its id is the step's GUID; it holds its header and
    /// text, the post types (account claims) it covers as a comma list, and its "when" entries.
    /// </summary>
    [Borland.Delphi.TUnitName("MvAuditStepModelsUnit")]
    public partial class TStepMd : TMd
    {
        internal string FHeader = "";
        internal string FText = "";
        internal string FPostTypeRefs = "";
        /// <summary>
        /// Readonly and owned by the step; once added, each entry's FStep points back here.
        /// </summary>
        internal readonly List<TWhen> FWhenList = new List<TWhen>();

        protected TStepMd() : base()
        {
        }

        public TStepMd(string Guid, string Header, string Text, string PostTypeRefs) : base(Guid)
        {
            FHeader = Header ?? "";
            FText = Text ?? "";
            FPostTypeRefs = PostTypeRefs ?? "";
        }

        /// <summary>
        /// The GUID is the model id passed to the base constructor, so it has no setter of its own.
        /// </summary>
        public string Guid
        {
            get { return Id; }
        }

        public string Header
        {
            get { return FHeader; }
            set { FHeader = value ?? ""; }
        }

        public string Text
        {
            get { return FText; }
            set { FText = value ?? ""; }
        }

        /// <summary>The post types (account claims) the step covers, as a comma list.</summary>
        public string PostTypeRefs
        {
            get { return FPostTypeRefs; }
            set { FPostTypeRefs = value ?? ""; }
        }

        public int WhenListCount()
        {
            return FWhenList.Count;
        }

        /// <summary>
        /// Index must lie in 0..WhenListCount()-1; outside that range, List throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public TWhen this[int Index]
        {
            get { return FWhenList[Index]; }
        }

        /// <summary>
        /// Sets the entry's back reference before adding, so When.Step returns this step even if
        /// the entry was built for another.
        /// </summary>
        public void AddWhen(TWhen When)
        {
            When.FStep = this;
            FWhenList.Add(When);
        }

        /// <summary>Writes the step's texts and its "when" entries beside its children, so the step is kept in the file.</summary>
        protected internal override void WriteData(IXMLNode Node, TWriteXmlParam Param)
        {
            AppendTextNode(TMd.Meta.Instance, Node, "header", FHeader);
            AppendTextNode(TMd.Meta.Instance, Node, "text", FText);
            AppendTextNode(TMd.Meta.Instance, Node, "post-type-refs", FPostTypeRefs);
            AppendTextNode(TMd.Meta.Instance, Node, "guid-ref", FGuidRef);
            AppendTextNode(TMd.Meta.Instance, Node, "active", FActive ? "1" : "0");
            AppendTextNode(TMd.Meta.Instance, Node, "vers-nr", FVersNr);
            // rtPending is written "pending" and any other value "", which StrToReviewType reads
            // back as the default.
            AppendTextNode(TMd.Meta.Instance, Node, "review-type", ReviewTypeToStr(fv.bpj, FReviewType));
            foreach (TWhen When in FWhenList)
            {
                IXMLNode W = Node.AddChild("when");
                AppendTextNode(TMd.Meta.Instance, W, "when-ref", When.WhenRef);
                AppendTextNode(TMd.Meta.Instance, W, "referens", When.Referens);
                AppendTextNode(TMd.Meta.Instance, W, "note", When.Note);
                AppendTextNode(TMd.Meta.Instance, W, "status-sign", When.StatusSign);
                AppendTextNode(TMd.Meta.Instance, W, "status", ((int)When.Status).ToString(CultureInfo.InvariantCulture));
                // Written with "R" so the parsed double equals the stored one.
                AppendTextNode(TMd.Meta.Instance, W, "status-date", When.StatusDate.Value.ToString("R", CultureInfo.InvariantCulture));
                AppendTextNode(TMd.Meta.Instance, W, "text", When.Text);
                AppendTextNode(TMd.Meta.Instance, W, "special-risk", When.SpecialRisk ? "1" : "0");
            }
        }

        protected internal override void ReadData(IXMLNode Node, [System.Runtime.InteropServices.In] string FileVersion)
        {
            FHeader = NodeText(Node, "header");
            FText = NodeText(Node, "text");
            FPostTypeRefs = NodeText(Node, "post-type-refs");
            FGuidRef = NodeText(Node, "guid-ref");
            // Only "1" reads as active; a file without the node gives false.
            FActive = NodeText(Node, "active") == "1";
            FVersNr = NodeText(Node, "vers-nr");
            FReviewType = StrToReviewType(NodeText(Node, "review-type"));
            // Cleared first, so reading replaces the entries rather than adding to those already
            // held.
            FWhenList.Clear();
            IXMLNodeList Nodes = Node.GetChildNodes();
            for (int I = 0; I < Nodes.GetCount(); I++)
            {
                IXMLNode W = Nodes.Get(I);
                if (W.GetNodeName() != "when")
                    continue;
                int Status;
                double Date;
                // Return values are ignored: a missing or malformed status or date is left at 0.
                int.TryParse(NodeText(W, "status"), NumberStyles.Integer, CultureInfo.InvariantCulture, out Status);
                double.TryParse(NodeText(W, "status-date"), NumberStyles.Float, CultureInfo.InvariantCulture, out Date);
                // The status integer is cast straight back to TWhenStatusSet, undoing the int cast
                // in WriteData.
                TWhen When = new TWhen(this, NodeText(W, "when-ref"), NodeText(W, "referens"), NodeText(W, "note"), NodeText(W, "status-sign"), (ReTypes.TWhenStatusSet)Status, NodeText(W, "text"), NodeText(W, "special-risk") == "1");
                When.StatusDate = Date;
                FWhenList.Add(When);
            }
        }

        /// <summary>
        /// Returns the text of the named child, or "" when there is none, so each field a file
        /// lacks reads as "", 0 or false.
        /// </summary>
        internal static string NodeText(IXMLNode Node, string Name)
        {
            IXMLNode Child = Node.GetChildNodes().FindNode(Name);
            return Child != null ? Child.GetText() : "";
        }
    }
}
