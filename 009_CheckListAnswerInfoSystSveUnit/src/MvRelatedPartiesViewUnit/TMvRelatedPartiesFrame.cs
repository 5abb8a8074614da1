/*
 * Frame that shows the related-parties page: a model view, an endless grid of related parties, a
 * conclusion memo with report checkboxes, a top panel and a risk panel. InitGui must run first. It
 * binds the model view to the storage's model manager and the page's address, and the draw handler
 * reads the "related-parties-gr" grid through that view. The draw handler paints menu-flagged rows
 * itself and returns true for all other rows.
 */
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;

namespace MvRelatedPartiesViewUnit
{
	[TUnitName("MvRelatedPartiesViewUnit")]
	public class TMvRelatedPartiesFrame : TFrame, AuditMvViewUnit.IAuditViewGui
	{
		public TScrollBox BottomScrollBox;
		public TPanel BottomPanel;
		public TScrollBox ScrollBox1;
		public TPanel ConclusionPanel;
		public TShape Shape2;
		public TLabel ConclusionLabel;
		public MvModelViewControlsUnit.TMvMemo ConclusionMvMemo;
		public MvModelViewControlsUnit.TMvCheckBox Print_to_PM_Conclusion_MvCheckBox;
		public MvModelViewControlsUnit.TMvCheckBox AddToLetter_Conclusion_MvCheckBox;
		public TPanel MainTopPanel;
		public MvViewUnit.TView RelatedPartiesModelView;
		public MvModelViewControlsUnit.TMvCheckBox AddToMidified_Conclusion_MvCheckBox;
		public TPanel ColumnListPanel;
		public TShape Shape1;
		public TPanel RiskPanel;
		public MvEndlessControlUnit.TMvEndless Related_Endless__MvEndless;
		public MvModelViewControlsUnit.TStrMvComboBox TypeOfTrans_StrMvComboBox;
		public MvModelViewControlsUnit.TMvMemo Name_MvMemo;
		public MvModelViewControlsUnit.TMvMemo Amount_MvMemo;
		public MvModelViewControlsUnit.TMvMemo MarketTerms_MvMemo;
		public MvModelViewControlsUnit.TMvMemo Note_MvMemo;
		public MvModelViewControlsUnit.TStrMvComboBox Relations_StrMvComboBox;

		/// <summary>
		/// Set by InitGui, which casts the storage to an audit storage unit to reach its model
		/// manager.
		/// </summary>
		internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
		internal MvCompanyDescriptionUnit.TMvRelatedPartiesModel FFormData;
		internal TopPanelFrameUnit.TTopPanel_Frame TopPanel_Frame;
		internal RiskPanelFrameUnit.TRiskPanel_Frame RiskPanelFrame;

		public TMvRelatedPartiesFrame(Component AOwner) : base(AOwner)
		{
		}

		/// <summary>
		/// Maps grid columns 0 to 5 to the name, relation, typeoftransact, amount, marketterms and
		/// note columns; any other column leaves CellText null. Returns false for rows it drew
		/// itself (rows above 0 whose "menu" cell is true) and true for every other row.
		/// </summary>
		public bool Related_Endless__MvEndlessSpecialDrawCellEvent(object Sender, int ACol, int ARow, TRect ARect, TGridDrawState AState)
		{
			string CellText = default;
			TCanvas TheCanvas;
			int TopPart;
			bool Result;
			TheCanvas = (Sender as MvEndlessControlUnit.TMvEndless).Canvas;

			switch (ACol)
			{
				case 0: CellText = MvUtilsUnit.TMvUtil.GetGridCellStrValue((MvModelUnit.TGridMd) RelatedPartiesModelView.GetModel("related-parties-gr"), "name", ARow); break;
				case 1: CellText = MvUtilsUnit.TMvUtil.GetGridCellStrValue((MvModelUnit.TGridMd) RelatedPartiesModelView.GetModel("related-parties-gr"), "relation", ARow); break;
				case 2: CellText = MvUtilsUnit.TMvUtil.GetGridCellStrValue((MvModelUnit.TGridMd) RelatedPartiesModelView.GetModel("related-parties-gr"), "typeoftransact", ARow); break;
				case 3: CellText = MvUtilsUnit.TMvUtil.GetGridCellStrValue((MvModelUnit.TGridMd) RelatedPartiesModelView.GetModel("related-parties-gr"), "amount", ARow); break;
				case 4: CellText = MvUtilsUnit.TMvUtil.GetGridCellStrValue((MvModelUnit.TGridMd) RelatedPartiesModelView.GetModel("related-parties-gr"), "marketterms", ARow); break;
				case 5: CellText = MvUtilsUnit.TMvUtil.GetGridCellStrValue((MvModelUnit.TGridMd) RelatedPartiesModelView.GetModel("related-parties-gr"), "note", ARow); break;
			}

			if ((ARow > 0) && (MvUtilsUnit.TMvUtil.GetGridCellBoolValue((MvModelUnit.TGridMd) RelatedPartiesModelView.GetModel("related-parties-gr"), "menu", ARow)))
			{
				switch (ACol)
				{
					case 0: case 1: case 2: case 4: case 3: case 5:
						TheCanvas.Font.Style = TFontStyles.fsBold;
						TheCanvas.FillRect(ARect);
						// Centres the text vertically in the default row height: with
						// DefaultRowHeight 24 and a text height of 14, TopPart is (24 - 14) / 2 =
						// 5.
						TopPart = (Related_Endless__MvEndless.DefaultRowHeight - TheCanvas.TextHeight(CellText)) / 2;
						ARect.Left = ARect.Left + 3;
						ARect.Top = ARect.Top + TopPart;
						// The first DrawText call uses DT_CALCRECT, so it only measures the
						// wrapped text and stretches ARect to fit. The row height is then set from
						// that rectangle plus 3 pixels, and the second call paints the text. A
						// null CellText is passed with length 0.
						Borland.Vcl.Units.Windows.DrawText(TheCanvas.Handle, CellText, CellText?.Length ?? 0, ref ARect, Borland.Vcl.Units.Windows.DT_CALCRECT | Borland.Vcl.Units.Windows.DT_WORDBREAK);
						Related_Endless__MvEndless.set_RowHeights(ARow, ARect.Bottom - ARect.Top + 3);
						Borland.Vcl.Units.Windows.DrawText(TheCanvas.Handle, CellText, CellText?.Length ?? 0, ref ARect, Borland.Vcl.Units.Windows.DT_WORDBREAK);
						// Restores the normal font style so later cells aren't drawn bold.
						TheCanvas.Font.Style = default;
						break;
					default:
						// Columns outside 0 to 5 in a menu row are only filled with the
						// background.
						TheCanvas.FillRect(ARect);
						break;
				}
				Result = false;
			}
			else
			{
				Result = true;
			}
			return Result;
		}

		public void Related_Endless__MvEndlessSelectCell(object Sender, int ACol, int ARow, ref bool CanSelect)
		{
		}

		internal void RiskDialogClosed(object Sender)
		{
		}

		public void InitGui(TWinControl ParentGui, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, AuditFormMdUnit.TAuditFormMd AuditFormMd)
		{
			// Order matters here. ModelManager and BaseAddress must be set before GetModel("") is
			// handed to the top panel, and each panel's height comes from its frame's Init result.
			FAppStorageUnit = AppStorageUnit;
			FFormData = (MvCompanyDescriptionUnit.TMvRelatedPartiesModel) AuditFormMd;
			RelatedPartiesModelView.ModelManager = (FAppStorageUnit as AuditStorageUnit.TAuditStorageUnit).ModelManager;
			RelatedPartiesModelView.BaseAddress = FFormData.GetAddress().GetAsString();
			// The top panel frame is owned by MainTopPanel and the risk panel frame by this frame.
			// The risk frame gets the risk panel's bounds and parent before it is made visible.
			TopPanel_Frame = new TopPanelFrameUnit.TTopPanel_Frame(MainTopPanel);
			RiskPanelFrame = new RiskPanelFrameUnit.TRiskPanel_Frame(this);
			RiskPanelFrame.BoundsRect = RiskPanel.BoundsRect;
			RiskPanelFrame.Parent = RiskPanel;
			RiskPanelFrame.Visible = true;


			// Init MainTopPanel
			MainTopPanel.Height = TopPanel_Frame.Init(FAppStorageUnit, RelatedPartiesModelView.GetModel(""), true);
			TopPanel_Frame.Align = TAlign.alTop;
			// Init RiskPanel
			RiskPanel.Visible = true;
			RiskPanel.Height = RiskPanelFrame.Init(FAppStorageUnit, this, RelatedPartiesModelView);
			RiskPanelFrame.Align = TAlign.alTop;

			SelectFirst();

			BottomPanel.ParentBackground = false;
			BottomPanel.Color = ColorStyleUnit.TColorStyle.GetMainPanelColor(ColorStyleUnit.TColorStyle.MetaTColorStyle.Instance);
			// SetCbCaption sets the captions of the three report checkboxes, and the third
			// checkbox is shown only when CompData allows it.
			CompDataUnit.TCompData.SetCbCaption(Print_to_PM_Conclusion_MvCheckBox, AddToLetter_Conclusion_MvCheckBox, AddToMidified_Conclusion_MvCheckBox);
			AddToMidified_Conclusion_MvCheckBox.Visible = CompDataUnit.TCompData.GetShowThirdCBAddToModified();
		}

		public void DoneGui()
		{
		}

		public string GetHelpId()
		{
			return null;
		}
	}
}
