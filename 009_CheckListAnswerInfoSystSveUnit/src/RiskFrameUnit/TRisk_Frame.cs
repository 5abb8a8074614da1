using System.Collections.Generic;
using MvModelUnit;
using ReTypes;

namespace RiskFrameUnit
{
    /// <summary>
    /// The risks the audit forms register: each form holds its inherent risks in the grid "inherentrisk-grid" (one row a
    /// risk: "inherentrisknot-str" the notation, "inherentspecialrisk-toggel" special risk, "postconnectionlist-str" and
    /// "accountclaimconnection-str" what it is connected to, as 062's risk dialog keeps them).
    /// </summary>
    [Borland.Delphi.TUnitName("RiskFrameUnit")]
    public partial class TRisk_Frame
    {
        public const string cInherentRiskGrid = "inherentrisk-grid";
        public const string cNotation = "inherentrisknot-str";
        public const string cSpecialRisk = "inherentspecialrisk-toggel";
        public const string cPostConnections = "postconnectionlist-str";
        public const string cAccountClaimConnections = "accountclaimconnection-str";
        public const string cControlRisk = "control-risk";

        class TFormRiskList : IFormRiskList
        {
            internal readonly List<TFormRisks> FForms = new List<TFormRisks>();

            public int FormRiskCount { get { return FForms.Count; } }

            public TFormRisks this[int Index] { get { return FForms[Index]; } }

            public TFormRisks get_FormRisks(int Index) { return FForms[Index]; }

            /// <summary>
            /// Lists the risks in List, form by form: the form's caption marked "** " (WithCaptions), then a line a risk,
            /// its note (WithNotes) followed by the posts (WithPostConnections) and the assertions (WithAccountClaims) it is
            /// connected to in brackets; a form's control risk only WithControlRisks.
            /// </summary>
            public void FillControl(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, Borland.Vcl.TStrings List, bool WithControlRisks, bool WithAccountClaims, bool WithCaptions, bool WithNotes, bool WithPostConnections)
            {
                foreach (TFormRisks Form in FForms)
                {
                    if (WithCaptions)
                        List.Add("** " + Form.Caption);
                    for (int I = 0; I < Form.RiskCount; I++)
                    {
                        TInherentRiskObj Risk = Form[I] as TInherentRiskObj;
                        if (Risk == null && !WithControlRisks)
                            continue;
                        string Line = WithNotes ? Form[I].RiskNote : "";
                        if (Risk != null && WithPostConnections && Risk.PostConnections != "")
                            Line += " (" + Risk.PostConnections + ")";
                        if (Risk != null && WithAccountClaims && Risk.AccountClaimConnections != "")
                            Line += " [" + Risk.AccountClaimConnections + "]";
                        List.Add(Line);
                    }
                }
            }
        }

        /// <summary>
        /// The inherent risks of the forms of FormList of the kinds RiskTypes (rtInherentRisk: those not marked special,
        /// rtInherentSpecRisk: those marked special) and, with rtControlRisk, each form's control risk (its "control-risk"
        /// text, when written), form by form; forms with none are left out. Unless AllPosts, only
        /// the risks connected to post Post are taken. The form captioned ExceptCaption (when given) is left out.
        /// </summary>
        public static IFormRiskList GetRisksByRiskTypeStrList(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TRiskTypes RiskTypes, MvCompanyDescriptionUnit.ISortedFormMdGroupList FormList, string Post, bool AllPosts, string ExceptCaption = "")
        {
            TFormRiskList Result = new TFormRiskList();
            for (int F = 0; F < FormList.FormCount; F++)
            {
                AuditFormMdUnit.TAuditFormMd Form = FormList.get_Forms(F);
                string Caption = Form.ItemMd != null ? Form.ItemMd.Caption : Form.Id;
                if (!string.IsNullOrEmpty(ExceptCaption) && Caption == ExceptCaption)
                    continue;
                TGridMd Grid = Form.FindModel(cInherentRiskGrid, false) as TGridMd;
                TStrMd ControlRisk = Form.FindModel(cControlRisk, false) as TStrMd;
                TFormRisks Risks = new TFormRisks(Caption);
                if ((RiskTypes & TRiskTypes.rtControlRisk) != 0 && ControlRisk != null && ControlRisk.Value != "")
                    Risks.FRisks.Add(new TControlRiskObj(ControlRisk.Value));
                for (int Row = 0; Grid != null && Row < Grid.RowCount(); Row++)
                {
                    TInherentRiskObj Risk = new TInherentRiskObj(Cell(Grid, cNotation, Row), CellBool(Grid, cSpecialRisk, Row), Cell(Grid, cPostConnections, Row), Cell(Grid, cAccountClaimConnections, Row));
                    TRiskTypes Kind = Risk.SpecialRisk ? TRiskTypes.rtInherentSpecRisk : TRiskTypes.rtInherentRisk;
                    if ((RiskTypes & Kind) != 0 && (AllPosts || InCommaList(Risk.PostConnections, Post)))
                        Risks.FRisks.Add(Risk);
                }
                if (Risks.RiskCount > 0)
                    Result.FForms.Add(Risks);
            }
            return Result;
        }

        static string Cell(TGridMd Grid, string ColId, int Row)
        {
            TColMd Col = Grid.FindModel(ColId, false) as TColMd;
            TStrMd Cell = Col == null ? null : Col.get_Value(Row) as TStrMd;
            return Cell == null ? "" : Cell.Value;
        }

        static bool CellBool(TGridMd Grid, string ColId, int Row)
        {
            TColMd Col = Grid.FindModel(ColId, false) as TColMd;
            TBoolMd Cell = Col == null ? null : Col.get_Value(Row) as TBoolMd;
            return Cell != null && Cell.Value;
        }

        static bool InCommaList(string List, string Item)
        {
            Borland.Vcl.TStringList Items = new Borland.Vcl.TStringList();
            Items.CommaText = List;
            return Items.IndexOf(Item) >= 0;
        }
    }
}
