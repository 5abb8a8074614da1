/*
 * Runs a modal dialog that edits one report section's settings. The section or node tab holds the
 * description, condition, loop address and check boxes, and the XBRL tabs hold value, tuple and
 * hidden-field definitions. Each Execute overload builds the form, fills one of the two first tabs
 * with InitSectionTab or InitNodeTab, then calls InitXbrlTab and shows the form modally. Only on
 * OK does it read the data back and call GetXbrlData, which hands the form's working copies of the
 * XBRL lists to the caller. Every XBRL tab resolves its selected taxonomy through the shared
 * FTaxonomies list.
 */
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using DataProviderInterfaceUnit;
using DocumentGeneratorTypes;
using ExpressionFormUnit;
using FieldSettingFrameUnit;
using HelpSystemUnit;
using IDelphiFormServiceUnit;
using CyveviaReportExprEvalUnit;
using CYVEVIAMessagesUnit;
using CYVEVIASettingsUnit;
using NaCyveviaAddressUnit;
using NjXMLAddressManagerUnit;
using NodeSettingsFrameUnit;
using SimpleObjects;
using XbrlComponents;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace SectionSettingFormUnit
{
	[global::Borland.Delphi.TUnitNameAttribute("SectionSettingFormUnit")]
	public class TSectionSettingForm : TForm
	{
		public TButton OkButton;
		public TButton CancelButton;
		public TButton HelpButton;
		public TButton Button3;
		public TPageControl PageControl;
		public TPanel SectionPanel;
		public TLabel DescriptionLabel;
		public TLabel LoopLabel;
		public TLabel ConditionLabel;
		public TEdit ConditionEdit;
		public TEdit LoopEdit;
		public TPanel Panel1;
		public TCheckBox PagebreakCheckBox;
		public TCheckBox AnythingInFieldsCheckBox;
		public TButton Button2;
		public TButton Button1;
		public TEdit DescriptionEdit;
		public TTabSheet SectionTabSheet;
		public TTabSheet XbrlTabSheet;
		public TComboBox TaxonomyComboBox;
		public TButton SelectElementButton;
		public TButton ClearButton;
		public TXbrlDefinitionView XbrlDefinitionView;
		public TLabel Label1;
		public TPanel XbrlTagPanel;
		public TPanel SelectTagOrFieldPanel;
		public TRadioButton XbrlTagRadioButton;
		public TRadioButton XbrlFieldRadioButton;
		public TFieldSettingFrame XbrlFieldSettingFrame;
		public TTabSheet XbrlTupleTabSheet;
		public TLabel Label2;
		public TComboBox TupleTaxonomyComboBox;
		public TLabel Label3;
		public TComboBox TupleComboBox;
		public TXbrlDefinitionView TupleXbrlDefinitionView;
		public TButton AddTupleButton;
		public TButton DeleteTupleButton;
		public TTabSheet NodeTabSheet;
		public TNodeSettingsFrame NodeSettingsFrame;
		public TPanel XbrlTupleTagPanel;
		public TPanel SelectTupleTagOrFieldPanel;
		public TRadioButton XbrlTupleFieldRadioButton;
		public TRadioButton XbrlTupleTagRadioButton;
		public TFieldSettingFrame XbrlTupleFieldSettingFrame;
		public TTabSheet XbrlHiddenTabSheet;
		public TLabel Label4;
		public TLabel Label5;
		public TButton AddHiddenFieldButton;
		public TButton EditHiddenFieldButton;
		public TButton DeleteHiddenFieldButton;
		public TListBox HiddenFieldsListBox;
		/// <summary>
		/// When non-null, the condition is edited only as a report expression: key presses are
		/// filtered and Button1 opens the expression dialog.
		/// </summary>
		internal TCyveviaReportExprEval FExpression;
		/// <summary>
		/// Supplies the taxonomies; when it is null the three XBRL tabs are hidden.
		/// </summary>
		internal XbrlProjectUnit.TXbrlProject FXbrlProject;
		/// <summary>
		/// Combo captions paired with TIntegerObject taxonomy ids; both taxonomy combo boxes are
		/// filled from it, so their indexes match its indexes, and ClearTaxonomyList frees the id
		/// objects.
		/// </summary>
		internal TStringList FTaxonomies;
		/// <summary>
		/// Working copy of the caller's value definitions; GetXbrlData hands it to the caller and
		/// sets this field to null.
		/// </summary>
		internal XbrlValueDefinitionUnit.TXbrlValueDefinitionList FValueDefs;
		/// <summary>
		/// Caller's tuple list, kept by reference and never copied or freed here; it is only merged
		/// into FTupleDefs.
		/// </summary>
		internal XbrlTupleValueDefinitionUnit.TXbrlTupleValueDefinitionList FScoopTupleDefs;
		/// <summary>
		/// Working copy of the section's own tuple definitions, edited on the tuple tab.
		/// </summary>
		internal XbrlTupleValueDefinitionUnit.TXbrlTupleValueDefinitionList FSectionTupleDefs;
		/// <summary>
		/// Merged list rebuilt by RefreshTupleDefs; it is replaced and freed on every rebuild.
		/// </summary>
		internal XbrlTupleValueDefinitionUnit.TXbrlTupleValueDefinitionList FTupleDefs;
		internal XbrlEnumValueDefinitionUnit.TXbrlEnumValueDefinitionList FHiddenFields;
		internal XbrlPackageTypes.TXbrlValueHideOptions FHideOptions;
		/// <summary>
		/// Address buffers for the two field setting frames; FXmlAddress is for values and
		/// FXmlTupleAddress for tuples.
		/// </summary>
		internal TXMLAddress FXmlAddress;
		internal TXMLAddress FXmlTupleAddress;
		/// <summary>
		/// Resets the section tab's edits and check boxes; FExpression is left as it is.
		/// </summary>
		public void Button3Click(object Sender)
		{
			LoopEdit.Text = global::Borland.Vcl.Units.SysUtils.EmptyStr;
			ConditionEdit.Text = global::Borland.Vcl.Units.SysUtils.EmptyStr;
			DescriptionEdit.Text = global::Borland.Vcl.Units.SysUtils.EmptyStr;
			AnythingInFieldsCheckBox.Checked = false;
			PagebreakCheckBox.Checked = false;
		}
		/// <summary>
		/// Chooses an editor for the condition. An empty condition with no expression gets a blank
		/// expression, so the expression dialog is used. A non-empty condition that did not
		/// compress into an expression gets the section field picker instead, which replaces only
		/// the selected text.
		/// </summary>
		public void Button1Click(object Sender)
		{
			// Both tests are needed: non-empty free text with no expression must keep using the
			// field picker path below.
			if (string.IsNullOrEmpty(ConditionEdit.Text) && object.ReferenceEquals(FExpression, null))
			{
				FExpression = new TCyveviaReportExprEval("", (IDataProvider)null);
			}
			if (!object.ReferenceEquals(FExpression, null))
			{
				if (TExpressionForm.ShowDialog(FExpression, true, false))
				{
					ConditionEdit.Text = FExpression.Expr;
				}
			}
			else
			{
				string Value;
				if (ConditionEdit.SelLength > 0)
				{
					Value = ConditionEdit.SelText;
				}
				else
				{
					Value = "";
				}
				// The picker starts from the selected text, or from an empty string when nothing
				// is selected, and writes its result back over that selection only.
				if (SectionFieldFormUnit.Units.SectionFieldFormUnit.ShowSectionField(ref Value))
				{
					ConditionEdit.SelText = Value;
				}
			}
		}
		public void Button2Click(object Sender)
		{
			// The loop address is always edited as one whole value by the section field picker.
			string Value = LoopEdit.Text;
			if (SectionFieldFormUnit.Units.SectionFieldFormUnit.ShowSectionField(ref Value))
			{
				LoopEdit.Text = Value;
			}
		}
		public void HelpButtonClick(object Sender)
		{
			THelpSystem.ShowHelp("SectionSetting");
		}
		/// <summary>
		/// In expression mode, typing would leave ConditionEdit out of step with FExpression. Every
		/// key is therefore cancelled except the Ctrl+C, Ctrl+V and Ctrl+X control characters.
		/// </summary>
		public void ConditionEditKeyPress(object Sender, ref char Key)
		{
			if (!object.ReferenceEquals(FExpression, null))
			{
				if (Key != '\u0003' && Key != '\u0016' && Key != '\u0018')
				{
					Key = '\0';
				}
			}
		}
		public void TaxonomyComboBoxChange(object Sender)
		{
			UpdateXbrlTab();
		}
		/// <summary>
		/// Lets the user pick the export element for the value definition now shown.
		/// OnValueElementValidation accepts only standard elements and hypercubes, and the view is
		/// redrawn with a freshly merged tuple list.
		/// </summary>
		public void SelectElementButtonClick(object Sender)
		{
			XbrlProjectUnit.TXbrlProject.TProjectTaxonomy Taxonomy = GetCurrentTaxonomy(TaxonomyComboBox);
			if (!object.ReferenceEquals(Taxonomy, null))
			{
				XbrlExportElementSettingUnit.TXbrlExportElementSetting ExportElementSetting = XbrlExportElementSettingsFormUnit.TXbrlExportElementSettingsForm.Execute(Taxonomy.ExportSettings, OnValueElementValidation, false);
				if (!object.ReferenceEquals(ExportElementSetting, null))
				{
					XbrlDefinitionView.ValueDefinition.ExportElementSetting = ExportElementSetting;
					XbrlDefinitionView.ShowValue(XbrlDefinitionView.ValueDefinition, RefreshTupleDefs(), Taxonomy.ExportSettings, (XbrlPackageTypes.IXbrlTaxonomy)Taxonomy.Taxonomy, FHideOptions);
				}
			}
		}
		/// <summary>
		/// Tag mode shows the element panel and field mode shows the field frame; exactly one of
		/// them is visible.
		/// </summary>
		public void XbrlRadioButtonClick(object Sender)
		{
			XbrlTagPanel.Visible = XbrlTagRadioButton.Checked;
			XbrlFieldSettingFrame.Visible = !XbrlTagRadioButton.Checked;
		}
		/// <summary>
		/// Aligns the two picker buttons vertically with their edits.
		/// </summary>
		public void FormShow(object Sender)
		{
			Button1.Top = ConditionEdit.Top;
			Button2.Top = LoopEdit.Top;
		}
		/// <summary>
		/// The hidden-field dialog creates the definition; it is added to the list only when the
		/// dialog returns true.
		/// </summary>
		public void AddHiddenFieldButtonClick(object Sender)
		{
			XbrlEnumValueDefinitionUnit.TXbrlEnumValueDefinition NewField = null;
			if (DgdXbrlHiddenFieldFormUnit.TDgdXbrlHiddenFieldForm.Execute(FXbrlProject, ref NewField, RefreshTupleDefs()))
			{
				FHiddenFields.Add(NewField);
				InitHiddenFieldList();
			}
		}
		/// <summary>
		/// Edits a copy so that Cancel leaves the stored definition unchanged. The copy is freed
		/// whatever the result, so Assign must take the values across and not keep the copy.
		/// </summary>
		public void EditHiddenFieldButtonClick(object Sender)
		{
			int Index = HiddenFieldsListBox.ItemIndex;
			// List box rows follow FHiddenFields order (see InitHiddenFieldList), so ItemIndex is
			// also the list index; -1 means no selection.
			if (Index >= 0 && Index < FHiddenFields.Count)
			{
				XbrlEnumValueDefinitionUnit.TXbrlEnumValueDefinition EditField = FHiddenFields.get_Items(Index).CreateCopy();
				if (DgdXbrlHiddenFieldFormUnit.TDgdXbrlHiddenFieldForm.Execute(FXbrlProject, ref EditField, RefreshTupleDefs()))
				{
					FHiddenFields.get_Items(Index).Assign(EditField);
					InitHiddenFieldList();
				}
				EditField.Free();
			}
		}
		public void DeleteHiddenFieldButtonClick(object Sender)
		{
			int Index = HiddenFieldsListBox.ItemIndex;
			if (Index >= 0 && Index < FHiddenFields.Count)
			{
				XbrlEnumValueDefinitionUnit.TXbrlEnumValueDefinition DeleteField = FHiddenFields.get_Items(Index);
				if (TMEPMessages.AskMsg(0, "Do you want to remove field " + DeleteField.Caption + "?", TAskMsgBtn.ambBtnYesNo) == TAskMsgResult.amrYes)
				{
					FHiddenFields.Delete(Index);
					InitHiddenFieldList();
				}
			}
		}
		/// <summary>
		/// Fills the section tab and hides the node tab. A hidden description shrinks the form by
		/// the vertical gap between the description and condition labels, and a hidden page break
		/// check box shrinks it by the box's height with margins.
		/// </summary>
		internal void InitSectionTab(bool aAnythingInFields, [In] string aDescription, [In] string aCondition, [In] string aLoopAddr, [In] bool aPagebreak, [In] bool ShowDescription, [In] bool ShowPagebreak)
		{
			DescriptionEdit.Text = aDescription;
			// Sets FExpression as well as the edit text, so it must run before any condition
			// editing.
			InitCondition(aCondition);
			LoopEdit.Text = aLoopAddr;
			AnythingInFieldsCheckBox.Checked = aAnythingInFields;
			PagebreakCheckBox.Checked = aPagebreak;
			if (!ShowDescription)
			{
				Height = Height - (ConditionLabel.Top - DescriptionLabel.Top);
				DescriptionLabel.Visible = false;
				DescriptionEdit.Visible = false;
			}
			if (!ShowPagebreak)
			{
				Height = Height - PagebreakCheckBox.Margins.ControlHeight;
				PagebreakCheckBox.Visible = false;
			}
			NodeTabSheet.TabVisible = false;
			PageControl.ActivePage = SectionTabSheet;
		}
		/// <summary>
		/// Node mode: the node settings frame replaces the section tab, and "start with page break"
		/// is always offered.
		/// </summary>
		internal void InitNodeTab([In] TNodeSettingsFrameData Data, TStrings DocumentKinds, bool aShowSystemTemplateSettings, TShowNoPageBreak aShowNoPageBreak)
		{
			TNodeSettingsFrameViewOptions ViewOptions = new TNodeSettingsFrameViewOptions() {
				ShowStartWithPageBreak = true,
				ShowNoPageBreak = aShowNoPageBreak,
				ShowSystemTemplateSettings = aShowSystemTemplateSettings
			};
			NodeSettingsFrame.InitFrame(Data, DocumentKinds, ViewOptions);
			SectionTabSheet.TabVisible = false;
			PageControl.ActivePage = NodeTabSheet;
		}
		/// <summary>
		/// Copies the caller's value, tuple and hidden-field lists, or starts empty lists for null
		/// ones, so edits touch only the copies until GetXbrlData. The scoop tuples are kept by
		/// reference. For each of the value and tuple parts, the saved list type picks the radio
		/// button and the saved field reference goes into the field frame.
		/// </summary>
		internal void InitXbrlTab(XbrlProjectUnit.TXbrlProject aXbrlProject, XbrlValueDefinitionUnit.TXbrlValueDefinitionList aValueDefs, XbrlTupleValueDefinitionUnit.TXbrlTupleValueDefinitionList aScoopTupleDefs, XbrlTupleValueDefinitionUnit.TXbrlTupleValueDefinitionList aSectionTupleDefs, XbrlEnumValueDefinitionUnit.TXbrlEnumValueDefinitionList aHiddenFields, XbrlPackageTypes.TXbrlValueHideOptions aHideOptions)
		{
			FXbrlProject = aXbrlProject;
			FHideOptions = aHideOptions;
			if (!object.ReferenceEquals(aValueDefs, null))
			{
				FValueDefs = aValueDefs.CreateCopy();
			}
			else
			{
				FValueDefs = new XbrlValueDefinitionUnit.TXbrlValueDefinitionList(true);
			}
			// Both frames work on addresses with conditions and are limited to CA addresses
			// through SetUseOnlyCA.
			FXmlAddress.Kind = TXMLAddressKind.xakAddressWithCondition;
			XbrlFieldSettingFrame.SetUseOnlyCA(true);
			if (FValueDefs.ListType == XbrlValueBaseUnit.TXbrlListType.tTags)
			{
				XbrlTagRadioButton.Checked = true;
			}
			else
			{
				XbrlFieldRadioButton.Checked = true;
			}
			if (!object.ReferenceEquals(FValueDefs.FieldReference, null))
			{
				// A duplicate is used so that editing in the frame does not change the caller's
				// reference object.
				FXmlAddress.CaAddress = FValueDefs.FieldReference.Duplicate();
			}
			else
			{
				FXmlAddress.CaAddress = new TNaCyveviaAddress();
			}
			XbrlFieldSettingFrame.InitFrame(FXmlAddress);
			// Panel visibility is set by code here because assigning Checked in code is not relied
			// on to fire the click handler.
			XbrlRadioButtonClick(this);
			FScoopTupleDefs = aScoopTupleDefs;
			if (!object.ReferenceEquals(aSectionTupleDefs, null))
			{
				FSectionTupleDefs = aSectionTupleDefs.CreateCopy();
			}
			else
			{
				FSectionTupleDefs = new XbrlTupleValueDefinitionUnit.TXbrlTupleValueDefinitionList(true);
			}
			FXmlTupleAddress.Kind = TXMLAddressKind.xakAddressWithCondition;
			XbrlTupleFieldSettingFrame.SetUseOnlyCA(true);
			if (FSectionTupleDefs.ListType == XbrlValueBaseUnit.TXbrlListType.tTags)
			{
				XbrlTupleTagRadioButton.Checked = true;
			}
			else
			{
				XbrlTupleFieldRadioButton.Checked = true;
			}
			if (!object.ReferenceEquals(FSectionTupleDefs.FieldReference, null))
			{
				FXmlTupleAddress.CaAddress = FSectionTupleDefs.FieldReference.Duplicate();
			}
			else
			{
				FXmlTupleAddress.CaAddress = new TNaCyveviaAddress();
			}
			XbrlTupleFieldSettingFrame.InitFrame(FXmlTupleAddress);
			XbrlTupleRadioButtonClick(this);
			if (!object.ReferenceEquals(aHiddenFields, null))
			{
				FHiddenFields = aHiddenFields.CreateCopy();
			}
			else
			{
				FHiddenFields = new XbrlEnumValueDefinitionUnit.TXbrlEnumValueDefinitionList();
			}
			// Hidden fields are loaded even with no project, so GetXbrlData can still return them.
			InitHiddenFieldList();
			if (object.ReferenceEquals(FXbrlProject, null))
			{
				XbrlTabSheet.TabVisible = false;
				XbrlTupleTabSheet.TabVisible = false;
				XbrlHiddenTabSheet.TabVisible = false;
			}
			else
			{
				InitXbrlComboBoxes();
			}
		}
		/// <summary>
		/// Rebuilds the list box in FHiddenFields order; the edit and delete handlers rely on this
		/// 1:1 row mapping.
		/// </summary>
		internal void InitHiddenFieldList()
		{
			HiddenFieldsListBox.Items.Clear();
			int stop = FHiddenFields.Count - 1;
			for (int Index = 0; Index <= stop; Index++)
			{
				HiddenFieldsListBox.Items.Add(FHiddenFields.get_Items(Index).Caption);
			}
		}
		/// <summary>
		/// Compresses the stored condition. If anything remains, it becomes a report expression and
		/// its Expr text is shown; if nothing remains, FExpression is null and the raw text is
		/// shown for free editing.
		/// </summary>
		internal void InitCondition([In] string aCondition)
		{
			TNjXMLAddressManager Manager = new TNjXMLAddressManager();
			try
			{
				string Condition = Manager.CompressCondition(aCondition);
				if (!string.IsNullOrEmpty(Condition))
				{
					FExpression = Manager.CreateReportExpression(Condition);
				}
				else
				{
					FExpression = null;
				}
				if (!object.ReferenceEquals(FExpression, null))
				{
					ConditionEdit.Text = FExpression.Expr;
				}
				else
				{
					ConditionEdit.Text = aCondition;
				}
			}
			finally
			{
				Manager.Free();
			}
		}
		/// <summary>
		/// The inverse of InitCondition: expression mode converts FExpression back to the stored
		/// form, and otherwise the edit text is returned unchanged.
		/// </summary>
		internal string GetCondition()
		{
			string Result;
			if (!object.ReferenceEquals(FExpression, null))
			{
				Result = TNjXMLAddressManager.ConvertFromReportExpression(FExpression);
			}
			else
			{
				Result = ConditionEdit.Text;
			}
			return Result;
		}
		internal void GetSectionData(ref bool aAnythingInFields, ref string aDescription, ref string aCondition, ref string aLoopAddr, ref bool aPagebreak)
		{
			aDescription = DescriptionEdit.Text;
			aCondition = GetCondition();
			aLoopAddr = LoopEdit.Text;
			aAnythingInFields = AnythingInFieldsCheckBox.Checked;
			aPagebreak = PagebreakCheckBox.Checked;
		}
		/// <summary>
		/// Commits the XBRL tabs and hands ownership to the caller. Each ref list the caller passes
		/// in is freed and replaced by the form's list, or by null when that list holds no data,
		/// and the form's field is cleared so Destroy does not free it. Call it only once, after
		/// OK.
		/// </summary>
		internal void GetXbrlData(ref XbrlValueDefinitionUnit.TXbrlValueDefinitionList aValueDefs, ref XbrlTupleValueDefinitionUnit.TXbrlTupleValueDefinitionList aSectionTupleDefs, ref XbrlEnumValueDefinitionUnit.TXbrlEnumValueDefinitionList aHiddenFields)
		{
			// Writes the view's pending edits into the current value definition before the list is
			// pruned.
			XbrlDefinitionView.SaveData();
			if (XbrlTagRadioButton.Checked)
			{
				FValueDefs.ListType = XbrlValueBaseUnit.TXbrlListType.tTags;
				FValueDefs.FieldReference = null;
				// Runs backwards so Delete does not shift items not yet visited. Entries with
				// ExportElementSettingUniqueId -1, for example placeholders made by UpdateXbrlTab
				// for taxonomies where no element was chosen, are dropped.
				for (int Index = FValueDefs.Count - 1; Index >= 0; Index--)
				{
					if (FValueDefs.get_Items(Index).ExportElementSettingUniqueId == -1)
					{
						FValueDefs.Delete(Index);
					}
				}
			}
			else
			{
				FValueDefs.ListType = XbrlValueBaseUnit.TXbrlListType.tFields;
				// Field mode keeps only the field reference; the per-taxonomy definitions are
				// cleared.
				XbrlFieldSettingFrame.GetData(ref FXmlAddress);
				FValueDefs.FieldReference = FXmlAddress.CaAddress;
				FValueDefs.Clear();
			}
			// An empty list is freed and set to null, so the caller gets null rather than an empty
			// list.
			if (!FValueDefs.HasData())
			{
				object TempObject;
				TempObject = FValueDefs;
				SysUtils.FreeAndNil(ref TempObject);
				FValueDefs = TempObject as XbrlValueDefinitionUnit.TXbrlValueDefinitionList;
			}
			aValueDefs?.Free();
			aValueDefs = FValueDefs;
			FValueDefs = null;
			TupleXbrlDefinitionView.SaveData();
			// Unlike values, tuple definitions in tag mode are not pruned and keep their field
			// reference.
			if (XbrlTupleTagRadioButton.Checked)
			{
				FSectionTupleDefs.ListType = XbrlValueBaseUnit.TXbrlListType.tTags;
			}
			else
			{
				FSectionTupleDefs.ListType = XbrlValueBaseUnit.TXbrlListType.tFields;
				XbrlTupleFieldSettingFrame.GetData(ref FXmlTupleAddress);
				FSectionTupleDefs.FieldReference = FXmlTupleAddress.CaAddress;
				FSectionTupleDefs.Clear();
			}
			if (!FSectionTupleDefs.HasData())
			{
				object TempObject_2;
				TempObject_2 = FSectionTupleDefs;
				SysUtils.FreeAndNil(ref TempObject_2);
				FSectionTupleDefs = TempObject_2 as XbrlTupleValueDefinitionUnit.TXbrlTupleValueDefinitionList;
			}
			aSectionTupleDefs?.Free();
			aSectionTupleDefs = FSectionTupleDefs;
			FSectionTupleDefs = null;
			aHiddenFields?.Free();
			if (FHiddenFields.Count == 0)
			{
				object TempObject_3;
				TempObject_3 = FHiddenFields;
				SysUtils.FreeAndNil(ref TempObject_3);
				FHiddenFields = TempObject_3 as XbrlEnumValueDefinitionUnit.TXbrlEnumValueDefinitionList;
			}
			aHiddenFields = FHiddenFields;
			FHiddenFields = null;
			// Runs after the hand-over, so it works on the lists the caller now owns, either of
			// which may be null.
			XbrlUtilsUnit.TXbrlUtils.CopyTaxonomyDefinitionFromMasters(aValueDefs, aSectionTupleDefs, FXbrlProject);
			// Remembers the chosen taxonomy caption; InitXbrlComboBoxes reads it back as the
			// default the next time the dialog opens.
			if (TaxonomyComboBox.ItemIndex >= 0)
			{
				TMEPSettings.GetInstance().WriteString("Xbrl-taxonomy", "default", TaxonomyComboBox.Text, false);
			}
		}
		internal void GetNodeData(ref TNodeSettingsFrameData Data)
		{
			NodeSettingsFrame.GetData(ref Data);
		}
		/// <summary>
		/// Window procedure hook for ConditionEdit; it takes no action on messages.
		/// </summary>
		internal void ConditionEditWindowProc(ref TMessage Message)
		{
		}
		/// <summary>
		/// Merges scoop and section tuple definitions into one list for the definition views and
		/// the hidden-field dialog. The previous merged list is freed each time, so a result must
		/// not be kept after the next call.
		/// </summary>
		internal XbrlTupleValueDefinitionUnit.TXbrlTupleValueDefinitionList RefreshTupleDefs()
		{
			FTupleDefs?.Free();
			FTupleDefs = new XbrlTupleValueDefinitionUnit.TXbrlTupleValueDefinitionList(false);
			FTupleDefs.AddList(FScoopTupleDefs);
			FTupleDefs.AddList(FSectionTupleDefs);
			return FTupleDefs;
		}
		public void XbrlTupleRadioButtonClick(object Sender)
		{
			XbrlTupleTagPanel.Visible = XbrlTupleTagRadioButton.Checked;
			XbrlTupleFieldSettingFrame.Visible = !XbrlTupleTagRadioButton.Checked;
		}
		public void TupleTaxonomyComboBoxChange(object Sender)
		{
			UpdateTupleXbrlTab();
		}
		public void TupleComboBoxChange(object Sender)
		{
			ShowTupleDefinition();
		}
		public void AddTupleButtonClick(object Sender)
		{
			AddTuple();
		}
		public void DeleteTupleButtonClick(object Sender)
		{
			DeleteTuple();
		}
		/// <summary>
		/// Removes the chosen export element from the shown value definition and redraws the tab.
		/// </summary>
		public void ClearButtonClick(object Sender)
		{
			if (!object.ReferenceEquals(XbrlDefinitionView.ValueDefinition, null))
			{
				XbrlDefinitionView.ValueDefinition.ExportElementSetting = null;
			}
			UpdateXbrlTab();
		}
		/// <summary>
		/// Shows the value definition for the selected taxonomy. When none exists, an empty one is
		/// made and added to FValueDefs, so simply browsing taxonomies adds entries that
		/// GetXbrlData prunes in tag mode.
		/// </summary>
		internal void UpdateXbrlTab()
		{
			XbrlProjectUnit.TXbrlProject.TProjectTaxonomy Taxonomy = GetCurrentTaxonomy(TaxonomyComboBox);
			if (!object.ReferenceEquals(Taxonomy, null))
			{
				XbrlValueDefinitionUnit.TXbrlValueDefinition ValueDef = FValueDefs.FindByTaxonomy(Taxonomy.UniqueId);
				if (object.ReferenceEquals(ValueDef, null))
				{
					ValueDef = new XbrlValueDefinitionUnit.TXbrlValueDefinition(Taxonomy.UniqueId, null);
					FValueDefs.Add(ValueDef);
				}
				XbrlDefinitionView.ShowValue(ValueDef, RefreshTupleDefs(), Taxonomy.ExportSettings, (XbrlPackageTypes.IXbrlTaxonomy)Taxonomy.Taxonomy, FHideOptions);
			}
		}
		/// <summary>
		/// Rebuilds the tuple list for the newly chosen taxonomy and shows its first tuple.
		/// </summary>
		internal void UpdateTupleXbrlTab()
		{
			XbrlProjectUnit.TXbrlProject.TProjectTaxonomy Taxonomy = GetCurrentTaxonomy(TupleTaxonomyComboBox);
			if (!object.ReferenceEquals(Taxonomy, null))
			{
				FillTupleCombobox("");
				ShowTupleDefinition();
			}
		}
		/// <summary>
		/// Frees the TIntegerObject attached to each entry before clearing, since the string list
		/// does not free them.
		/// </summary>
		internal void ClearTaxonomyList()
		{
			int stop = FTaxonomies.Count - 1;
			for (int Index = 0; Index <= stop; Index++)
			{
				TObjectHelper.Free(FTaxonomies.get_Objects(Index));
			}
			FTaxonomies.Clear();
		}
		/// <summary>
		/// Lists every archive item whose ProjectType is not xptNone, captioned "archive/item";
		/// archive "A" with item "T1" gives "A/T1". Both combos get the same items so their indexes
		/// line up with FTaxonomies.
		/// </summary>
		internal void InitXbrlComboBoxes()
		{
			XbrlProjectUnit.TXbrlProject.TProjectTaxonomy Item;
			XbrlProjectUnit.TXbrlProject.TProjectArchive Archive;
			ClearTaxonomyList();
			int stop_2 = FXbrlProject.ArchiveCount - 1;
			for (int ArchiveIndex = 0; ArchiveIndex <= stop_2; ArchiveIndex++)
			{
				Archive = FXbrlProject.get_Archives(ArchiveIndex);
				int stop_3 = Archive.Count - 1;
				for (int Index = 0; Index <= stop_3; Index++)
				{
					Item = Archive.get_Items(Index);
					if (Item.ProjectType != XbrlPackageTypes.TXbrlProjectType.xptNone)
					{
						FTaxonomies.AddObject(Archive.Description + "/" + Item.Description, new TIntegerObject(Item.UniqueId));
					}
				}
			}
			TaxonomyComboBox.Items.Assign(FTaxonomies);
			TupleTaxonomyComboBox.Items.Assign(FTaxonomies);
			// Both the empty check and the -1 check matter. A saved caption from a project that
			// lacks that taxonomy leaves both combos unselected.
			string SelectedTaxonomy = TMEPSettings.GetInstance().ReadString("Xbrl-taxonomy", "default", "", false);
			int SelectedIndex = TaxonomyComboBox.Items.IndexOf(SelectedTaxonomy);
			if (!string.IsNullOrEmpty(SelectedTaxonomy) && SelectedIndex != -1)
			{
				TaxonomyComboBox.ItemIndex = SelectedIndex;
				TupleTaxonomyComboBox.ItemIndex = SelectedIndex;
			}
			// Called directly so both tabs show the chosen taxonomy at once.
			TaxonomyComboBoxChange(this);
			TupleTaxonomyComboBoxChange(this);
		}
		/// <summary>
		/// Lists the section tuples of the selected taxonomy, with each definition attached as the
		/// item's object. A given aFocusItem is selected by caption, and a caption not found gives
		/// index -1, meaning no selection. Otherwise the first item is selected.
		/// </summary>
		internal void FillTupleCombobox([DefaultParameterValue("")] string aFocusItem)
		{
			TupleComboBox.Items.Clear();
			XbrlProjectUnit.TXbrlProject.TProjectTaxonomy Taxonomy = GetCurrentTaxonomy(TupleTaxonomyComboBox);
			if (!object.ReferenceEquals(Taxonomy, null))
			{
				XbrlTupleValueDefinitionUnit.TXbrlTupleValueDefinition TupleDef;
				int stop = FSectionTupleDefs.Count - 1;
				for (int Index = 0; Index <= stop; Index++)
				{
					TupleDef = FSectionTupleDefs[Index];
					if (TupleDef.TaxonomyUniqueId == Taxonomy.UniqueId)
					{
						TupleComboBox.Items.AddObject(TupleDef.TupleId, TupleDef);
					}
				}
				int ItemIndex;
				if (!string.IsNullOrEmpty(aFocusItem))
				{
					ItemIndex = TupleComboBox.Items.IndexOf(aFocusItem);
				}
				else
				{
					ItemIndex = 0;
				}
				if (TupleComboBox.Items.Count > 0)
				{
					TupleComboBox.ItemIndex = ItemIndex;
				}
			}
		}
		/// <summary>
		/// A missing taxonomy or tuple selection clears the tuple view by passing nulls and default
		/// hide options.
		/// </summary>
		internal void ShowTupleDefinition()
		{
			XbrlProjectUnit.TXbrlProject.TProjectTaxonomy Taxonomy = GetCurrentTaxonomy(TupleTaxonomyComboBox);
			if (!object.ReferenceEquals(Taxonomy, null) && TupleComboBox.ItemIndex >= 0)
			{
				XbrlTupleValueDefinitionUnit.TXbrlTupleValueDefinition TupleDef = (XbrlTupleValueDefinitionUnit.TXbrlTupleValueDefinition)TupleComboBox.Items.get_Objects(TupleComboBox.ItemIndex);
				TupleXbrlDefinitionView.ShowValue(TupleDef, null, Taxonomy.ExportSettings, (XbrlPackageTypes.IXbrlTaxonomy)Taxonomy.Taxonomy, FHideOptions);
			}
			else
			{
				TupleXbrlDefinitionView.ShowValue(null, null, (XbrlExportSettingsUnit.TXbrlExportSettings)null, (XbrlPackageTypes.IXbrlTaxonomy)null, default(XbrlPackageTypes.TXbrlValueHideOptions));
			}
		}
		/// <summary>
		/// Adding a tuple takes three checks. The element must be a tuple, as enforced by
		/// OnTupleValidation. The name has all spaces removed, so "my tuple" becomes "mytuple", and
		/// it must not be empty. The name must also be new within this taxonomy.
		/// </summary>
		internal void AddTuple()
		{
			XbrlProjectUnit.TXbrlProject.TProjectTaxonomy Taxonomy = GetCurrentTaxonomy(TupleTaxonomyComboBox);
			if (!object.ReferenceEquals(Taxonomy, null))
			{
				XbrlExportElementSettingUnit.TXbrlExportElementSetting ExportElementSetting = XbrlExportElementSettingsFormUnit.TXbrlExportElementSettingsForm.Execute(Taxonomy.ExportSettings, OnTupleValidation, false);
				if (!object.ReferenceEquals(ExportElementSetting, null))
				{
					string AName = "";
					if (UiInput.Units.UiInput.InputBox("Add tuple", "Tuple name:", ref AName, 0, 0, null, 0) == 1)
					{
						AName = StrUtils.ReplaceStr(AName, " ", "");
						if (string.IsNullOrEmpty(AName))
						{
							TMEPMessages.ErrMsg(TErrMsgKind.emsgError, 0, "The tuple name can not be empty.", "", "");
						}
						else if (!object.ReferenceEquals(FSectionTupleDefs.FindItem(AName, Taxonomy.UniqueId), null))
						{
							TMEPMessages.ErrMsg(TErrMsgKind.emsgError, 0, "The tuple name already exists.", "", "");
						}
						else
						{
							XbrlTupleValueDefinitionUnit.TXbrlTupleValueDefinition TupleDef = new XbrlTupleValueDefinitionUnit.TXbrlTupleValueDefinition(AName, Taxonomy.UniqueId, ExportElementSetting);
							// Selecting the new name after the list is refilled makes the new
							// tuple the one shown.
							FSectionTupleDefs.Add(TupleDef, false);
							FillTupleCombobox(AName);
							ShowTupleDefinition();
						}
					}
				}
			}
		}
		/// <summary>
		/// The view is cleared before Remove, so it no longer points at the definition being taken
		/// out of the list.
		/// </summary>
		internal void DeleteTuple()
		{
			XbrlProjectUnit.TXbrlProject.TProjectTaxonomy Taxonomy = GetCurrentTaxonomy(TupleTaxonomyComboBox);
			if (!object.ReferenceEquals(Taxonomy, null) && TupleComboBox.ItemIndex >= 0)
			{
				XbrlTupleValueDefinitionUnit.TXbrlTupleValueDefinition TupleDef = (XbrlTupleValueDefinitionUnit.TXbrlTupleValueDefinition)TupleComboBox.Items.get_Objects(TupleComboBox.ItemIndex);
				if (!object.ReferenceEquals(TupleDef, null) && TMEPMessages.AskMsg(0, SysUtils.Format("Do you want to remove \"%s\"?", new object[] {TupleDef.TupleId}), TAskMsgBtn.ambBtnYesNo) == TAskMsgResult.amrYes)
				{
					TupleXbrlDefinitionView.ShowValue(null, null, (XbrlExportSettingsUnit.TXbrlExportSettings)null, (XbrlPackageTypes.IXbrlTaxonomy)null, default(XbrlPackageTypes.TXbrlValueHideOptions));
					FSectionTupleDefs.Remove(TupleDef);
					FillTupleCombobox("");
					ShowTupleDefinition();
				}
			}
		}
		/// <summary>
		/// Maps a combo index to a project taxonomy through the shared FTaxonomies ids; an index of
		/// -1 or one past the list's end gives null.
		/// </summary>
		internal XbrlProjectUnit.TXbrlProject.TProjectTaxonomy GetCurrentTaxonomy(TComboBox aComboBox)
		{
			XbrlProjectUnit.TXbrlProject.TProjectTaxonomy Result;
			if (aComboBox.ItemIndex >= 0 && aComboBox.ItemIndex < FTaxonomies.Count)
			{
				int UniqueId = ((TIntegerObject)FTaxonomies.get_Objects(aComboBox.ItemIndex)).Value;
				Result = FXbrlProject.GetTaxonomy(UniqueId);
			}
			else
			{
				Result = null;
			}
			return Result;
		}
		/// <summary>
		/// Entering the XBRL tab redraws it, so the view gets a merged tuple list that includes
		/// changes made on the tuple tab.
		/// </summary>
		public void PageControlChange(object Sender)
		{
			if (object.Equals(PageControl.ActivePage, XbrlTabSheet))
			{
				UpdateXbrlTab();
			}
		}
		/// <summary>
		/// Validation callback for the element dialog in AddTuple: only tuple elements pass, and
		/// any other kind shows an error and returns false.
		/// </summary>
		internal bool OnTupleValidation(XbrlExportElementSettingUnit.TXbrlExportElementSetting aElementSetting)
		{
			bool Result = aElementSetting.Kind == XbrlExportElementSettingUnit.TXbrlExportElementKind.txekTuple;
			if (!Result)
			{
				TMEPMessages.ErrMsg(TErrMsgKind.emsgError, 0, "Only tuple elements can be selected.", "", "");
				Result = false;
			}
			return Result;
		}
		/// <summary>
		/// Validation callback used by SelectElementButtonClick: accepts standard elements and
		/// hypercubes, and rejects every other kind with an error.
		/// </summary>
		internal bool OnValueElementValidation(XbrlExportElementSettingUnit.TXbrlExportElementSetting aElementSetting)
		{
			bool Result = aElementSetting.Kind == XbrlExportElementSettingUnit.TXbrlExportElementKind.txekElement || aElementSetting.Kind == XbrlExportElementSettingUnit.TXbrlExportElementKind.txekHypercube;
			if (!Result)
			{
				TMEPMessages.ErrMsg(TErrMsgKind.emsgError, 0, "Only standard elements can be selected.", "", "");
				Result = false;
			}
			return Result;
		}
		/// <summary>
		/// Creates the taxonomy list and both address buffers up front, since Destroy frees them
		/// without null checks.
		/// </summary>
		public TSectionSettingForm(global::System.ComponentModel.Component AOwner) : base(AOwner)
		{
			FTaxonomies = new TStringList();
			FXmlAddress = new TXMLAddress();
			FXmlTupleAddress = new TXMLAddress();
		}
		/// <summary>
		/// The Disposed_ flag makes repeated calls harmless. Lists already handed over by
		/// GetXbrlData are null by then, so only lists from a cancelled dialog are freed here.
		/// </summary>
		public override void Destroy()
		{
			if (!Disposed_)
			{
				ClearTaxonomyList();
				FTaxonomies.Free();
				FExpression?.Free();
				FTupleDefs?.Free();
				FValueDefs?.Free();
				FSectionTupleDefs?.Free();
				FXmlAddress.Free();
				FXmlTupleAddress.Free();
				base.Destroy();
				Disposed_ = true;
			}
		}
		/// <summary>
		/// Section variant with no description field; the page break check box is shown and the
		/// description read back is discarded.
		/// </summary>
		public static bool Execute(XbrlProjectUnit.TXbrlProject aXbrlProject, ref XbrlValueDefinitionUnit.TXbrlValueDefinitionList aValueDefs, XbrlTupleValueDefinitionUnit.TXbrlTupleValueDefinitionList aScoopTupleDefs, ref XbrlTupleValueDefinitionUnit.TXbrlTupleValueDefinitionList aSectionTupleDefs, ref XbrlEnumValueDefinitionUnit.TXbrlEnumValueDefinitionList aHiddenFields, XbrlPackageTypes.TXbrlValueHideOptions aHideOptions, ref bool aAnythingInFields, ref string aCondition, ref string aLoopAddr, ref bool aPagebreak)
		{
			TSectionSettingForm DialogForm;
			bool Result;
			DialogForm = new TSectionSettingForm(null);
			try
			{
				string Description = "";
				DialogForm.InitSectionTab(aAnythingInFields, Description, aCondition, aLoopAddr, aPagebreak, false, true);
				DialogForm.InitXbrlTab(aXbrlProject, aValueDefs, aScoopTupleDefs, aSectionTupleDefs, aHiddenFields, aHideOptions);
				Result = TDelphiFormServiceHelper.ShowModal(DialogForm, null) == TModalResult.mrOk;
				if (Result)
				{
					DialogForm.GetSectionData(ref aAnythingInFields, ref Description, ref aCondition, ref aLoopAddr, ref aPagebreak);
					DialogForm.GetXbrlData(ref aValueDefs, ref aSectionTupleDefs, ref aHiddenFields);
				}
			}
			finally
			{
				TDelphiFormServiceHelper.FreeForm(DialogForm);
			}
			return Result;
		}
		/// <summary>
		/// Section variant with the description shown by default; the page break check box is
		/// hidden and the local flag is discarded.
		/// </summary>
		public static bool Execute(XbrlProjectUnit.TXbrlProject aXbrlProject, ref XbrlValueDefinitionUnit.TXbrlValueDefinitionList aValueDefs, XbrlTupleValueDefinitionUnit.TXbrlTupleValueDefinitionList aScoopTupleDefs, ref XbrlTupleValueDefinitionUnit.TXbrlTupleValueDefinitionList aSectionTupleDefs, ref XbrlEnumValueDefinitionUnit.TXbrlEnumValueDefinitionList aHiddenFields, XbrlPackageTypes.TXbrlValueHideOptions aHideOptions, ref bool aAnythingInFields, ref string aDescription, ref string aCondition, ref string aLoopAddr, [DefaultParameterValue(true)] bool ShowDescription)
		{
			TSectionSettingForm DialogForm;
			bool Result;
			DialogForm = new TSectionSettingForm(null);
			try
			{
				bool Pagebreak = false;
				DialogForm.InitSectionTab(aAnythingInFields, aDescription, aCondition, aLoopAddr, Pagebreak, ShowDescription, false);
				DialogForm.InitXbrlTab(aXbrlProject, aValueDefs, aScoopTupleDefs, aSectionTupleDefs, aHiddenFields, aHideOptions);
				Result = TDelphiFormServiceHelper.ShowModal(DialogForm, null) == TModalResult.mrOk;
				if (Result)
				{
					DialogForm.GetSectionData(ref aAnythingInFields, ref aDescription, ref aCondition, ref aLoopAddr, ref Pagebreak);
					DialogForm.GetXbrlData(ref aValueDefs, ref aSectionTupleDefs, ref aHiddenFields);
				}
			}
			finally
			{
				TDelphiFormServiceHelper.FreeForm(DialogForm);
			}
			return Result;
		}
		/// <summary>
		/// Node variant: the node settings frame replaces the section tab, and the XBRL tabs work
		/// as in the other overloads.
		/// </summary>
		public static bool Execute(XbrlProjectUnit.TXbrlProject aXbrlProject, ref XbrlValueDefinitionUnit.TXbrlValueDefinitionList aValueDefs, XbrlTupleValueDefinitionUnit.TXbrlTupleValueDefinitionList aScoopTupleDefs, ref XbrlTupleValueDefinitionUnit.TXbrlTupleValueDefinitionList aSectionTupleDefs, ref XbrlEnumValueDefinitionUnit.TXbrlEnumValueDefinitionList aHiddenFields, XbrlPackageTypes.TXbrlValueHideOptions aHideOptions, ref TNodeSettingsFrameData Data, TStrings DocumentKinds, bool aShowSystemTemplateSettings, TShowNoPageBreak aShowNoPageBreak)
		{
			TSectionSettingForm DialogForm;
			bool Result;
			DialogForm = new TSectionSettingForm(null);
			try
			{
				DialogForm.InitNodeTab(Data, DocumentKinds, aShowSystemTemplateSettings, aShowNoPageBreak);
				DialogForm.InitXbrlTab(aXbrlProject, aValueDefs, aScoopTupleDefs, aSectionTupleDefs, aHiddenFields, aHideOptions);
				Result = TDelphiFormServiceHelper.ShowModal(DialogForm, null) == TModalResult.mrOk;
				if (Result)
				{
					DialogForm.GetNodeData(ref Data);
					DialogForm.GetXbrlData(ref aValueDefs, ref aSectionTupleDefs, ref aHiddenFields);
				}
			}
			finally
			{
				TDelphiFormServiceHelper.FreeForm(DialogForm);
			}
			return Result;
		}
		/// <summary>
		/// Forces the static constructor of SectionSettingFormUnit.Units.SectionSettingFormUnit to
		/// run before this class is first used.
		/// </summary>
		static TSectionSettingForm()
		{
			RuntimeHelpers.RunClassConstructor(typeof(SectionSettingFormUnit.Units.SectionSettingFormUnit).TypeHandle);
		}
	}
}
