using Borland.Vcl;
using MvModelUnit;

namespace MvAuditStepModelsUnit
{
    /// <summary>
    /// A routine's process in the audit step template ("audit-template/audit-process-list", its id the routine's form
    /// id): the post type its assertions come from, and its children, what could go wrong (TWcgwMd) and the controls
    /// (TCtrlMd) against it.
    /// </summary>
    [Borland.Delphi.TUnitName("MvAuditStepModelsUnit")]
    public class TProcessMd : TMd
    {
        public string PostTypeRef = "";

        protected TProcessMd() : base()
        {
        }

        public TProcessMd(string Routine, string PostTypeRef) : base(Routine)
        {
            this.PostTypeRef = PostTypeRef ?? "";
        }

        public int WcgwCount
        {
            get
            {
                int Result = 0;
                for (int I = 0; I < ModelCount(); I++)
                    if (GetModel(I) is TWcgwMd)
                        Result++;
                return Result;
            }
        }

        public TWcgwMd get_Wcgws(int Index)
        {
            for (int I = 0; I < ModelCount(); I++)
                if (GetModel(I) is TWcgwMd && Index-- == 0)
                    return (TWcgwMd)GetModel(I);
            return null;
        }

        /// <summary>The control of the process with the id CtrlRef; nil when it has none.</summary>
        public TCtrlMd FindCtrlRef(string CtrlRef)
        {
            return FindModel(CtrlRef, false) as TCtrlMd;
        }

        /// <summary>Whether the company has a control against Wcgw: one of its controls that is on.</summary>
        public bool HasWcgwControlsInCompany(TWcgwMd Wcgw)
        {
            for (int I = 0; I < Wcgw.CtrlRefs.Count; I++)
            {
                TCtrlMd Ctrl = FindCtrlRef(Wcgw.CtrlRefs.get_Strings(I));
                if (Ctrl != null && Ctrl.IsOn)
                    return true;
            }
            return false;
        }

        protected internal override void WriteData(IXMLNode Node, TWriteXmlParam Param)
        {
            AppendTextNode(TMd.Meta.Instance, Node, "post-type-ref", PostTypeRef);
        }

        protected internal override void ReadData(IXMLNode Node, [System.Runtime.InteropServices.In] string FileVersion)
        {
            PostTypeRef = TStepMd.NodeText(Node, "post-type-ref");
        }
    }
}
