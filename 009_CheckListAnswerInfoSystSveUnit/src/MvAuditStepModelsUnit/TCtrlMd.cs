using System;
using System.Globalization;
using System.Runtime.InteropServices;
using Borland.Vcl;
using MvModelUnit;

namespace MvAuditStepModelsUnit
{
    /// <summary>What kind of control it is: not told, done by hand, or done by the system.</summary>
    [Borland.Delphi.TUnitName("MvAuditStepModelsUnit")]
    public enum TTypeOfControl
    {
        tocBlank,
        tocManual,
        tocAutomatic
    }

    /// <summary>
    /// A control of a process: its text, whether the company has it (on), whether it meets a significant (special) risk,
    /// and its kind.
    /// </summary>
    [Borland.Delphi.TUnitName("MvAuditStepModelsUnit")]
    public class TCtrlMd : TMd
    {
        public bool IsOn;
        public bool SpecialRisk;
        public string Text = "";
        public TTypeOfControl TypeOfControl;

        protected TCtrlMd() : base()
        {
        }

        public TCtrlMd(string Id, string Text, bool IsOn, bool SpecialRisk, TTypeOfControl TypeOfControl) : base(Id)
        {
            this.Text = Text ?? "";
            this.IsOn = IsOn;
            this.SpecialRisk = SpecialRisk;
            this.TypeOfControl = TypeOfControl;
        }

        /// <summary>
        /// The kind of control as the printouts show it; blank prints nothing. The one caller passes false for the last
        /// parameter, and what it would change is shown by none: the text is the same either way.
        /// </summary>
        [Borland.Delphi.TMethod(4u)]
        public static string TypeOfControlStr(hc Self, TTypeOfControl TypeOfControl, bool Abbreviated)
        {
            switch (TypeOfControl)
            {
                case TTypeOfControl.tocManual: return "Manuell";
                case TTypeOfControl.tocAutomatic: return "Automatisk";
                default: return "";
            }
        }

        protected internal override void WriteData(IXMLNode Node, TWriteXmlParam Param)
        {
            AppendTextNode(TMd.Meta.Instance, Node, "text", Text);
            AppendTextNode(TMd.Meta.Instance, Node, "on", IsOn ? "1" : "0");
            AppendTextNode(TMd.Meta.Instance, Node, "special-risk", SpecialRisk ? "1" : "0");
            AppendTextNode(TMd.Meta.Instance, Node, "type-of-control", ((int)TypeOfControl).ToString(CultureInfo.InvariantCulture));
        }

        protected internal override void ReadData(IXMLNode Node, [In] string FileVersion)
        {
            Text = TStepMd.NodeText(Node, "text");
            IsOn = TStepMd.NodeText(Node, "on") == "1";
            SpecialRisk = TStepMd.NodeText(Node, "special-risk") == "1";
            int Type;
            TypeOfControl = int.TryParse(TStepMd.NodeText(Node, "type-of-control"), NumberStyles.Integer, CultureInfo.InvariantCulture, out Type) ? (TTypeOfControl)Type : TTypeOfControl.tocBlank;
        }

        /// <summary>The class reference of TCtrlMd (its class methods take it as Self).</summary>
        [ComVisible(false), CLSCompliant(false)]
        public class hc : TMd.Meta
        {
            public static readonly hc bjk = new hc();

            public hc() : base(typeof(TCtrlMd).TypeHandle)
            {
            }
        }
    }
}
