using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using MvModelUnit;
using MvViewUnit;

namespace RiskPanelFrameUnit
{
    /// <summary>
    /// The risk panel of an audit form: lists the inherent risks the form registers (its "inherentrisk-grid") and opens
    /// the risk dialog, which the WPF side shows (DelphiToWpfEventsUnit.TWpfEvents.ShowRiskDialog).
    /// </summary>
    [TUnitName("RiskPanelFrameUnit")]
    public class TRiskPanel_Frame : TFrame
    {
        const int cRowHeight = 21;

        public TLabel RisksLabel;
        public TButton RiskButton;
        internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
        internal Component FForm;
        internal TView FView;

        public TRiskPanel_Frame(Component AOwner) : base(AOwner)
        {
            RisksLabel = new TLabel(this);
            RisksLabel.Parent = this;
            RiskButton = new TButton(this);
            RiskButton.Parent = this;
            RiskButton.Caption = "Risker...";
            RiskButton.OnClick = RiskButtonClick;
        }

        /// <summary>
        /// Binds the panel to the form Form shown by View (whose base address is the form's model) of the storage unit and
        /// shows its risks. Returns the height the panel needs.
        /// </summary>
        public int Init(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, Component Form, TView View)
        {
            FAppStorageUnit = AppStorageUnit;
            FForm = Form;
            FView = View;
            ShowRisks();
            RisksLabel.SetBounds(0, 0, Width, cRowHeight * System.Math.Max(1, RisksLabel.Caption.Split('\n').Length));
            RiskButton.SetBounds(0, RisksLabel.Height, 75, cRowHeight + 4);
            Height = RisksLabel.Height + RiskButton.Height;
            return Height;
        }

        /// <summary>The notations of the form's inherent risks, one a line.</summary>
        public void ShowRisks()
        {
            TGridMd Grid = FView == null ? null : FView.GetModel(RiskFrameUnit.TRisk_Frame.cInherentRiskGrid) as TGridMd;
            TColMd Notations = Grid == null ? null : Grid.FindModel(RiskFrameUnit.TRisk_Frame.cNotation, false) as TColMd;
            string[] Lines = new string[Notations == null ? 0 : Grid.RowCount()];
            for (int I = 0; I < Lines.Length; I++)
                Lines[I] = ((TStrMd)Notations.get_Value(I)).Value;
            RisksLabel.Caption = string.Join("\n", Lines);
        }

        /// <summary>Opens the form's risk dialog; shows the risks again after it.</summary>
        public void RiskButtonClick(object Sender)
        {
            DelphiToWpfEventsUnit.TWpfEvents.ShowRiskDialog(FAppStorageUnit, FForm, ReTypes.TRiskType.rtInherentRisk, FView);
            ShowRisks();
        }
    }
}
