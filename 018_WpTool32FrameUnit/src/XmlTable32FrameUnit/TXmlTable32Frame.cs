/*
 * Hosts a table editor whose editing happens in a helper resolved from the DI container, and acts
 * as the frame for an XML table node. Init serializes the node, styles, field formats and pictures
 * into memory streams and hands them to the helper. SaveData pulls the edited node back as XML and
 * swaps it into the table data. The style manager's observer events drive saves and style pushes.
 * Most menu and toolbar actions become numeric command codes sent to the helper. Address iteration
 * is a round trip: the helper calls back into DoIterateAddressesExCallbackEvent while
 * IterateAddressesEx keeps the active callback in a field.
 */
using System;
using Borland.Vcl;
using CyveviaSystemUtils;
using NjXMLStyleManagerUnit;
using XbrlValueDefinitionUnit;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using DocumentGeneratorTypes;
using DocumentGeneratorUITypes;
using TreeNodeDataUnit;
using TreeNodeXMLTableDataUnit;
using System.ComponentModel;
using Borland.Delphi;
using DgdFrameFactoryUnit;
using DelphiUnityUnit;
using NjXMLAddressManagerUnit;
using NjXMLAddressManagerUnit.Units;
using NjXMLFieldFormatManagerUnit;
using DGDStreamUnit;
using DocumentGeneratorUiUtilsUnit;
using NjXMLPictureManagerUnit;
using BookmarkManagerBaseUnit;
using BookmarkManagerUnit;
using TStreamHelper = CyveviaSystemUtils.TStreamHelper;

namespace XmlTable32FrameUnit
{
	[TUnitName("XmlTable32FrameUnit")]
	public class TXmlTable32Frame : IdBaseFrameUnit.TIdBaseFrame, IXmlTableNodeFrame, IDgdNodeFrame
	{
		#region Commands
		/// <summary>
		/// Command codes sent to the helper's ExecuteCommand and CanExecuteCommand, so each value
		/// must match the helper's own numbering. Changing a number changes which action the helper
		/// performs.
		/// </summary>
		private const int AddRow_ = 0;
		private const int InsertRow_ = 1;
		private const int DeleteRow_ = 2;
		private const int InsertField_ = 3;
		private const int InsertEnumeratField_ = 5;
		private const int InsertSumField_ = 6;
		private const int InsertTotalSumField_ = 7;
		private const int InsertSection_ = 8;
		private const int InsertPageNumberField_ = 9;
		private const int InsertPicture_ = 10;
		private const int ModifyField_ = 11;
		private const int ModifyEnumeratField_ = 13;
		private const int ModifySection_ = 14;
		private const int DeleteField_ = 15;
		private const int EditTableNodeSettings_ = 16;
		private const int ToggleUseTableHeader_ = 17;
		private const int ToggleUsePageBreakNode_ = 18;
		private const int CanUsePageBreakNode_ = 19;
		private const int EditColumnSettings_ = 20;
		private const int ShowFontDialog_ = 21;
		private const int ShowParagraphDialog_ = 22;
		private const int ShowCellDialog_ = 23;
		private const int ClearTable_ = 24;

		/// <summary>
		/// Bit mask built from the ordinal of poPreserveWhiteSpace and ORed into a document's
		/// existing parse options, so whitespace in text nodes survives loading and saving.
		/// </summary>
		private const TParseOptions PreserveWhiteSpaceOption = (TParseOptions)(1 << (int)TParseOption.poPreserveWhiteSpace);
		#endregion

		#region Variables
		/// <summary>
		/// Table node being edited; set by Init, cleared by Reset, and its NodeElement is replaced
		/// on every SaveData.
		/// </summary>
		internal TTreeNodeXMLTableData FXMLTableData;
		/// <summary>
		/// Single handler that may change bookmark actions in DoAddBookmarks; the
		/// OnAddBookmarkActions event replaces it rather than adding to it.
		/// </summary>
		internal TAddBookmarkActions FOnAddBookmarkActions;
		/// <summary>
		/// Style manager this frame observes. It is kept so the same DGDStyleEvent registration can
		/// be removed before replacing it, in Reset, or on Destroy.
		/// </summary>
		internal TNjXMLStyleManager FStyleManager;
		/// <summary>
		/// Helper that does the actual table editing; every command, query and data transfer in
		/// this class goes through it.
		/// </summary>
		internal IXMLTable32FrameHelper FHelper;
		/// <summary>
		/// Callback of the address converter, set only while IterateAddressesEx runs; non-null also
		/// marks an iteration in progress.
		/// </summary>
		internal TIterateAddressesExCallback FCurrentIterateAddressesExCallback;
		/// <summary>
		/// Makes InitCommunication run only once per frame; Destroy clears it.
		/// </summary>
		internal bool FDocGenIsInitialized;
		#endregion

		#region Methods
		public void FrameResize(Object Sender)
		{
			// Keeps the helper's view sized to this frame after each resize.
			FHelper.SendFrameSize(Width, Height);
		}

		internal TShowNoPageBreak GetShowNoPageBreak()
		{
			TShowNoPageBreak result;
			// Value comes from the helper, not from the aShowNoPageBreak given to Init, and is
			// converted from the helper's int form.
			result = DocumentGeneratorTypes.Units.DocumentGeneratorTypes.IntToShowNoPageBreak(FHelper.GetShowNoPageBreak());
			return result;
		}

		internal void DGDStyleEvent(TNjXMLStyleManager Sender, TDGDStyleCommand Command, Object Data)
		{
			// Content changes save edits back into the node only when something is modified. Style
			// changes send the whole style set to the helper as an XML string.
			switch (Command)
			{
				case TDGDStyleCommand.sc_contentchange:
					if (AnythingChanged)
					{
						// Setting AnythingChanged to false afterwards also clears the helper's
						// modified flag through SetAnythingChanged.
						SaveData();
						AnythingChanged = false;
					}
					break;
				case TDGDStyleCommand.sc_stylechange:
					{
						TStringStream s;
						s = new TStringStream("");
						FStyleManager.WriteXMLToStream(s);
						FHelper.StylesChanged(s.DataString);
						s.Free();
						break;
					}
			}
		}

		protected internal override void SetAnythingChanged([In] bool Value)
		{
			// Only a reset to false reaches the helper, so both sides start clean after a save;
			// setting true leaves the helper's flag alone.
			base.SetAnythingChanged(Value);
			if (!Value)
			{
				FHelper.SetModified(Value);
			}
		}

		protected internal override bool GetAnythingChanged()
		{
			bool result;
			// Modified if either this frame or the helper reports changes, so edits made inside
			// the helper still trigger SaveData.
			result = base.GetAnythingChanged() || FHelper.GetModified();
			return result;
		}
		#endregion

		#region Properties
		protected internal TAddBookmarkActions GetOnAddBookmarkActions()
		{
			TAddBookmarkActions result;
			result = FOnAddBookmarkActions;
			return result;
		}

		protected internal void SetOnAddBookmarkActions([In] TAddBookmarkActions Value)
		{
			FOnAddBookmarkActions = Value;
		}
		#endregion

		public TXmlTable32Frame(Component AOwner) : base(AOwner)
		{
			// Helper comes from the container rather than being constructed here; communication
			// starts later, in InitCommunication.
			FHelper = (IXMLTable32FrameHelper)TDelphiUnity.GetInstance().Resolve(typeof(IXMLTable32FrameHelper));
			FDocGenIsInitialized = false;
		}

		public override void Destroy()
		{
			// Disposed_ makes repeat calls do nothing. Removing the observer stops the style
			// manager from calling back into a destroyed frame.
			if (!Disposed_)
			{
				FDocGenIsInitialized = false;
				if (FStyleManager != null)
				{
					FStyleManager.RemoveObserver(DGDStyleEvent);
				}
				FHelper.Close();
				base.Destroy();
				Disposed_ = true;
			}
		}

		protected internal override void CreateWnd()
		{
			// The window handle exists only after base.CreateWnd, so the parent handle and size
			// are sent here.
			base.CreateWnd();
			FHelper.SendParentHandle(Handle.ToString());
			FHelper.SendFrameSize(Width, Height);
		}

		public bool IsConnectionOk()
		{
			bool result;
			result = FHelper.IsConnectionOk();
			return result;
		}

		public void Init(TTreeNodeXMLTableData XMLTableData, TStrings DocumentKinds, TNjXMLStyleManager aStyleManager, 
			TNjXMLFieldFormatManager FieldFormatManager, TDGDStream DGDStream, TXmlTableUsages TableUsages, 
			[DefaultParameterValue(TShowNoPageBreak._spbCursor)] TShowNoPageBreak aShowNoPageBreak)
		{
			TNjXMLPictureManager aPictureManager;
			// Detaches from any earlier style manager so repeated Init calls leave only one
			// registration, on the new manager.
			if (FStyleManager != null)
			{
				FStyleManager.RemoveObserver(DGDStyleEvent);
			}
			FXMLTableData = XMLTableData;
			FStyleManager = aStyleManager;
			TMemoryStream MemStreamNode;
			TMemoryStream MemStreamStyle;
			TMemoryStream MemStreamFieldFormat;
			TMemoryStream MemStreamPicture;
			// Node is wrapped under a "root" element with the stream namespaces. SaveData expects
			// that wrapper and takes the first child of the document element back.
			var Doc = Borland.Vcl.Units.XmlDoc.NewXMLDocument("1.0");
			Doc.SetParseOptions(Doc.GetParseOptions() | PreserveWhiteSpaceOption);
			((IDOMParseOptions)Doc.GetDOMDocument()).preserveWhiteSpace = true;
			Doc.AddChild("root");
			TDGDStream.SetNameSpaces(Doc);

			// importNode with deep=true copies the node into the new document, so the table data's
			// own element is not moved or altered.
			var NodeElement = Doc.GetDOMDocument().importNode(XMLTableData.NodeElement.GetDOMNode(), true);
			Doc.GetDocumentElement().GetDOMNode().appendChild(NodeElement);

			MemStreamNode = new TMemoryStream();
			Doc.SaveToStream(MemStreamNode);
			MemStreamStyle = new TMemoryStream();
			aStyleManager.WriteXMLToStream(MemStreamStyle);
			MemStreamFieldFormat = new TMemoryStream();
			FieldFormatManager.SaveToStream(MemStreamFieldFormat);
			// The picture manager returned here is freed once it is saved to its stream.
			aPictureManager = XMLTableData.GetPictureManager();
			MemStreamPicture = new TMemoryStream();
			aPictureManager.SaveToStream(MemStreamPicture);
			aPictureManager.Free();
			// The helper gets raw buffer pointers and sizes. Those streams are freed right after
			// this call, so the helper must consume the data before returning.
			FHelper.Init(MemStreamNode.Memory, (int)MemStreamNode.Size, DocumentKinds.CommaText, MemStreamStyle.Memory, (int)MemStreamStyle.Size,
				MemStreamFieldFormat.Memory, (int)MemStreamFieldFormat.Size, MemStreamPicture.Memory, (int)MemStreamPicture.Size,
				DocumentGeneratorTypes.Units.DocumentGeneratorTypes.TableUsagesToInt(TableUsages),
				DGDStream.SystemTemplate, DGDStream.ExtendedEdit, ShowAddFieldButton,
				DocumentGeneratorTypes.Units.DocumentGeneratorTypes.ShowNoPageBreakToInt(aShowNoPageBreak),
				DocumentGeneratorTypes.Units.DocumentGeneratorTypes.XMLPageBoundsToString(XMLTableData.GetCurrentBounds()));
			// Registered only after the helper holds the data, so a style event cannot reach the
			// helper before Init has sent it.
			FStyleManager.AddObserver(DGDStyleEvent);
			MemStreamNode.Free();
			MemStreamStyle.Free();
			MemStreamFieldFormat.Free();
			MemStreamPicture.Free();
		}

		public void EditColumnSettings()
		{
			FHelper.ExecuteCommand(EditColumnSettings_);
		}

		public void AddRow()
		{
			FHelper.ExecuteCommand(AddRow_);
		}

		public void AddTab(int aPos)
		{
			FHelper.AddTab(aPos);
		}

		public void AddTextInCell(int aRow, int aCol, [In]string aText, string aStyle, [DefaultParameterValue(null)]TXbrlValueDefinitionList aXBRLValueDefList, [DefaultParameterValue(null)]iXbrlDataUnit.TiXbrlData iXbrlData)
		{
			// Every AddTextInCell overload packs its arguments into one string with
			// TDocumentGeneratorUiUtils, so the helper has a single AddTextInCell entry point.
			FHelper.AddTextInCell(aRow, aCol, TDocumentGeneratorUiUtils.AddTextInCellParametersToString(aText, aStyle, aXBRLValueDefList, iXbrlData));
		}

		public void AddTextInCell(int aRow, int aCol, [In]string aText, [In]string aBaseParagraphStyle, TXMLParagraphStyle aStyle, 
			[DefaultParameterValue(null)]TXbrlValueDefinitionList aXBRLValueDefList, [DefaultParameterValue(null)]iXbrlDataUnit.TiXbrlData iXbrlData)
		{
			FHelper.AddTextInCell(aRow, aCol, TDocumentGeneratorUiUtils.AddTextInCellParametersToString(aText, aBaseParagraphStyle, aStyle, aXBRLValueDefList, iXbrlData));
		}

		public void AddTextInCell(int aRow, int aCol, string aStyle, TCellTextList aTextList)
		{
			FHelper.AddTextInCell(aRow, aCol, TDocumentGeneratorUiUtils.AddTextInCellParametersToString(aStyle, aTextList));
		}

		public void AddTextInCell(int aRow, int aCol, [In]string aBaseParagraphStyle, TXMLParagraphStyle aStyle, TCellTextList aTextList)
		{
			FHelper.AddTextInCell(aRow, aCol, TDocumentGeneratorUiUtils.AddTextInCellParametersToString(aBaseParagraphStyle, aStyle, aTextList));
		}

		public void SetCellStyle(int aRow, int aCol, string aStyle)
		{
			// String overload passes the style name through. The TXMLCellStyle overload below
			// serializes a full style definition instead.
			FHelper.SetCellStyle(aRow, aCol, aStyle);
		}

		public void SetCellStyle(int aRow, int aCol, TXMLCellStyle aStyle)
		{
			TStringStream S;
			// Style is written as XML under a "root" element with the style manager's namespaces,
			// then sent as a string through SetCellStyle2.
			IXMLDocument Doc = Borland.Vcl.Units.XmlDoc.NewXMLDocument("1.0");
			Doc.SetParseOptions(Doc.GetParseOptions() | PreserveWhiteSpaceOption);
			((IDOMParseOptions)Doc.GetDOMDocument()).preserveWhiteSpace = true;
			Doc.AddChild("root");
			TNjXMLStyleManager.SetUsedNameSpaces(Doc);
			aStyle.WriteXML(Doc.GetDocumentElement(), false);
			S = new TStringStream("");
			try
			{
				Doc.SaveToStream(S);
				FHelper.SetCellStyle2(aRow, aCol, S.DataString);
			}
			finally
			{
				S.Free();
			}
		}

		public void ClearTable()
		{
			FHelper.ExecuteCommand(ClearTable_);
		}

		public void DeleteAllRowsInBody()
		{
			FHelper.DeleteAllRowsInBody();
		}

		public void DeleteRowEx(int Row)
		{
			FHelper.DeleteRowEx(Row);
		}

		public int GetColumnCount([DefaultParameterValue(false)]bool aHeader)
		{
			int result;
			result = FHelper.GetColumnCount(aHeader);
			return result;
		}

		public double GetColumnWidth(int Index, [DefaultParameterValue(false)]bool aHeader)
		{
			double result;
			result = FHelper.GetColumnWidth(Index, aHeader);
			return result;
		}

		public void InsertRowEx(int Row)
		{
			FHelper.InsertRowEx(Row);
		}

		public bool ModifyColumns([DefaultParameterValue(false)]bool aModifyHeader)
		{
			bool result;
			result = FHelper.ModifyColumns(aModifyHeader);
			return result;
		}

		public void NewFinancialYear()
		{
			FHelper.NewFinancialYear();
		}

		public void SetColumnWidth(int Index, double Value, [DefaultParameterValue(false)]bool aHeader)
		{
			FHelper.SetColumnWidth(Index, Value, aHeader);
		}

		public void SetTableWidth(int aWidth)
		{
			FHelper.SetTableWidth(aWidth);
		}

		public void ToggleStartRowWithPageBreak(int Row)
		{
			FHelper.ToggleStartRowWithPageBreak(Row);
		}

		public void InsertSumField(bool TotalSum)
		{
			// TotalSum chooses the command: true sends InsertTotalSumField_ (7), false sends
			// InsertSumField_ (6).
			if (TotalSum)
			{
				FHelper.ExecuteCommand(InsertTotalSumField_);
			}
			else
			{
				FHelper.ExecuteCommand(InsertSumField_);
			}
		}

		public void SetFocusHere()
		{
			FHelper.SetFocusHere();
		}

		public TFrame GetInstance()
		{
			TFrame result;
			result = this;
			return result;
		}

		public override void IterateAddressesEx(TNjXmlAddressConverter AddressConverter, TAddressKinds AddressKinds)
		{
			// Guards against re-entry. The callback field holds one iteration at a time, and a
			// nested call would overwrite it.
			if (FCurrentIterateAddressesExCallback != null)
			{
				throw new Exception("TXmlTableOCXFrame.IterateAddressesEx: Recursive call.");
			}
			// DoIterateAddressesExCallbackEvent reads this field while the helper call below runs.
			// The finally block clears it even if that call throws.
			FCurrentIterateAddressesExCallback = AddressConverter.Callback;
			try
			{
				TMemoryStream S;
				S = new TMemoryStream();
				// Sends the address manager's current state to the helper. If the helper returns a
				// stream, it is loaded back as the updated state; a null result leaves the manager
				// unchanged.
				AddressConverter.AddressManager.Save(S);
				TStream R = FHelper.IterateAddressesEx(S);
				if (R != null)
				{
					AddressConverter.AddressManager.Load(R);
					R.Free();
				}
				S.Free();
			}
			finally
			{
				FCurrentIterateAddressesExCallback = null;
			}
		}

		public override void SaveData()
		{
			TMemoryStream MemStream;
			string dataStr="";
			byte[] IdlBaseData;
			IXMLDocument Doc;
			// Only IdlBaseData is used here; dataStr is filled by the helper but ignored. A null
			// array writes zero bytes.
			FHelper.SaveData(out dataStr, out IdlBaseData);
			Doc = Borland.Vcl.Units.XmlDoc.NewXMLDocument("1.0");
			Doc.SetParseOptions(Doc.GetParseOptions() | PreserveWhiteSpaceOption);
			((IDOMParseOptions)Doc.GetDOMDocument()).preserveWhiteSpace = true;
			MemStream = new TMemoryStream();
			try
			{
				MemStream.Write(IdlBaseData, IdlBaseData != null ? IdlBaseData.Length : 0);
				MemStream.Position = 0L;
				Doc.LoadFromStream(MemStream, TXMLEncodingType.xetUnknown);
			}
			finally
			{
				MemStream.Free();
			}
			// First child of the document element is the table node, mirroring the "root" wrapper
			// built in Init.
			FXMLTableData.NodeElement = Doc.GetDocumentElement().GetChildNodes().First();
			// Marks the node modified and then updates observers so other views pick up the new
			// element.
			FXMLTableData.NotifyNodeModified();
			FXMLTableData.UpdateObservers();
		}

		[TMethod(4)]
		public static IDgdNodeFrame GetFrame(object Self, TTreeNodeData aNode, Component AOwner, TFrameParameters aFrameParameters)
		{
			IDgdNodeFrame result;
			// InitCommunication must come before Init, because Init sends data through the helper.
			// If either step throws, the frame is freed and the exception rethrown, so the caller
			// gets no half-built frame.
			var Frame = new TXmlTable32Frame(AOwner);
			try
			{
				Frame.InitCommunication(false);
				Frame.Init((TTreeNodeXMLTableData)aNode, aFrameParameters.DocumentKinds, aFrameParameters.StyleManager,
					aFrameParameters.FieldFormatManager, aFrameParameters.DGDStream, aFrameParameters.TableUsages, aFrameParameters.ShowNoPageBreak);
				result = Frame;
			}
			catch
			{
				Frame.Free();
				throw;
			}
			return result;
		}

		public void InitCommunication([DefaultParameterValue(false)]bool aSetAppWindowAsParent)
		{
			// Later calls do nothing, so the helper is started with "RunXMLTable" only once. The
			// application handle is sent as parent only on that first call and only when asked.
			if (!FDocGenIsInitialized)
			{
				FHelper.InitCommunication("RunXMLTable", this);
				FDocGenIsInitialized = true;
				if (aSetAppWindowAsParent)
				{
					FHelper.SendParentHandle(Borland.Vcl.Units.Forms.Application.Handle.ToString());
				}
			}
		}

		public void SetReadOnly([In]bool Value)
		{
			FHelper.SetReadOnly(Value);
		}

		public override bool ShowHelp()
		{
			// Always returns false.
			bool result = default(bool);
			return result;
		}

		public override void InsertField()
		{
			// Each override calls the base first and then sends the matching command code. The
			// paired Can method asks the helper with the same code.
			base.InsertField();
			FHelper.ExecuteCommand(InsertField_);
		}

		public override bool CanInsertField()
		{
			bool result;
			result = FHelper.CanExecuteCommand(InsertField_);
			return result;
		}

		public override void InsertEnumeratField()
		{
			base.InsertEnumeratField();
			FHelper.ExecuteCommand(InsertEnumeratField_);
		}

		public override bool CanInsertEnumeratField()
		{
			bool result;
			result = FHelper.CanExecuteCommand(InsertEnumeratField_);
			return result;
		}

		public override void ModifyField()
		{
			base.ModifyField();
			FHelper.ExecuteCommand(ModifyField_);
		}

		public override bool CanModifyField()
		{
			bool result;
			result = FHelper.CanExecuteCommand(ModifyField_);
			return result;
		}

		public override void ModifyEnumeratField()
		{
			base.ModifyEnumeratField();
			FHelper.ExecuteCommand(ModifyEnumeratField_);
		}

		public override bool CanModifyEnumeratField()
		{
			bool result;
			result = FHelper.CanExecuteCommand(ModifyEnumeratField_);
			return result;
		}

		public override void DeleteField()
		{
			base.DeleteField();
			FHelper.ExecuteCommand(DeleteField_);
		}

		public override bool CanDeleteField()
		{
			bool result;
			result = FHelper.CanExecuteCommand(DeleteField_);
			return result;
		}

		public override void InsertSection()
		{
			base.InsertSection();
			FHelper.ExecuteCommand(InsertSection_);
		}

		public override bool CanInsertSection()
		{
			bool result;
			result = FHelper.CanExecuteCommand(InsertSection_);
			return result;
		}

		public override void ModifySection()
		{
			base.ModifySection();
			FHelper.ExecuteCommand(ModifySection_);
		}

		public override bool CanModifySection()
		{
			bool result;
			result = FHelper.CanExecuteCommand(ModifySection_);
			return result;
		}

		public override void EditNodeSettings()
		{
			base.EditNodeSettings();
			FHelper.ExecuteCommand(EditTableNodeSettings_);
		}

		public override bool CanEditNodeSettings()
		{
			// Always returns false, even though EditNodeSettings sends EditTableNodeSettings_.
			bool result = default(bool);
			return result;
		}

		public override void ShowFontDialog()
		{
			base.ShowFontDialog();
			FHelper.ExecuteCommand(ShowFontDialog_);
		}

		public override bool CanShowFontDialog()
		{
			bool result;
			result = FHelper.CanExecuteCommand(ShowFontDialog_);
			return result;
		}

		public override void ShowParagraphDialog()
		{
			base.ShowParagraphDialog();
			FHelper.ExecuteCommand(ShowParagraphDialog_);
		}

		public override bool CanShowParagraphDialog()
		{
			bool result;
			result = FHelper.CanExecuteCommand(ShowParagraphDialog_);
			return result;
		}

		public override void ShowCellDialog()
		{
			base.ShowCellDialog();
			FHelper.ExecuteCommand(ShowCellDialog_);
		}

		public override bool CanShowCellDialog()
		{
			// Always returns false, even though ShowCellDialog sends ShowCellDialog_.
			bool result = default(bool);
			return result;
		}

		public override void ToggleUsePageBreakNode()
		{
			base.ToggleUsePageBreakNode();
			FHelper.ExecuteCommand(ToggleUsePageBreakNode_);
		}

		public override bool CanUsePageBreakNode(ref bool Checked)
		{
			bool result;
			// Helper reports whether the action is possible and updates Checked to show the
			// current toggle state.
			result = FHelper.CanExecuteCheckedCommand(CanUsePageBreakNode_, ref Checked);
			return result;
		}

		public override void InsertPageNumberField()
		{
			base.InsertPageNumberField();
			FHelper.ExecuteCommand(InsertPageNumberField_);
		}

		public override void InsertPicture()
		{
			base.InsertPicture();
			FHelper.ExecuteCommand(InsertPicture_);
		}

		public override bool CanInsertPicture()
		{
			bool result;
			result = FHelper.CanExecuteCommand(InsertPicture_);
			return result;
		}

		public void SetStartWithPageBreak(bool Value)
		{
			FHelper.SetStartWithPageBreak(Value);
		}

		public bool GetStartWithPageBreak()
		{
			bool result;
			result = FHelper.GetStartWithPageBreak();
			return result;
		}

		public bool CanToggleUseTableHeader(ref bool Checked)
		{
			bool result;
			bool aChecked;
			// Checked is copied through a local for the helper call and written back afterwards,
			// with the same effect as CanUsePageBreakNode.
			aChecked = Checked;
			result = FHelper.CanExecuteCheckedCommand(ToggleUseTableHeader_, ref aChecked);
			Checked = aChecked;
			return result;
		}

		public bool CanAddRow()
		{
			bool result;
			result = FHelper.CanExecuteCommand(AddRow_);
			return result;
		}

		public bool CanDeleteRow()
		{
			bool result;
			result = FHelper.CanExecuteCommand(DeleteRow_);
			return result;
		}

		public bool CanInsertRow()
		{
			bool result;
			result = FHelper.CanExecuteCommand(InsertRow_);
			return result;
		}

		public void DeleteRow()
		{
			FHelper.ExecuteCommand(DeleteRow_);
		}

		public void InsertRow()
		{
			FHelper.ExecuteCommand(InsertRow_);
		}

		public void ToggleUseTableHeader()
		{
			FHelper.ExecuteCommand(ToggleUseTableHeader_);
		}

		public void DoAddBookmarks(ref string dataStr, string aNodeBookmarkId)
		{
			// With no handler set, dataStr is returned unchanged.
			if (FOnAddBookmarkActions != null)
			{
				TStringStream S;
				// dataStr is parsed as XML, and a bookmark is built from its document element
				// together with its actions.
				S = new TStringStream(dataStr);
				try
				{
					TBookmark aBookmark;
					IXMLDocument Doc;
					Doc = Borland.Vcl.Units.XmlDoc.NewXMLDocument("1.0");
					Doc.SetParseOptions(Doc.GetParseOptions() | PreserveWhiteSpaceOption);
					((IDOMParseOptions)Doc.GetDOMDocument()).preserveWhiteSpace = true;
					Doc.LoadFromStream(S, TXMLEncodingType.xetUnknown);
					aBookmark = new TBookmark(Doc.GetDocumentElement());
					aBookmark.ReadActions(Doc.GetDocumentElement());
					// Handler may change the bookmark's actions for the node given by
					// aNodeBookmarkId before it is written back.
					FOnAddBookmarkActions(aBookmark, aNodeBookmarkId);
					Doc = Borland.Vcl.Units.XmlDoc.NewXMLDocument("1.0");
					Doc.SetParseOptions(Doc.GetParseOptions() | PreserveWhiteSpaceOption);
					((IDOMParseOptions)Doc.GetDOMDocument()).preserveWhiteSpace = true;
					// Bookmark is rewritten under a fresh "bm" root, and dataStr is replaced by
					// that XML. The first stream is freed first, and the finally block frees the
					// replacement.
					Doc.AddChild("bm");
					aBookmark.Write(Doc.GetDocumentElement());
					S.Free();
					S = new TStringStream("");
					Doc.SaveToStream(S);
					dataStr = S.DataString;
				}
				finally
				{
					S.Free();
				}
			}
		}

		/// <summary>
		/// Called by the helper during IterateAddressesEx, when the callback field is set. The
		/// stream holds an address-kinds string, a code string and an address, read in that order
		/// from the start.
		/// </summary>
		public void DoIterateAddressesExCallbackEvent(TStream Stream)
		{
			string S;
			string Code;
			TXMLAddress Address;
			Stream.Position = 0L;
			S = TStreamHelper.ReadString(Stream);
			Code = TStreamHelper.ReadString(Stream);
			Address = new TXMLAddress();
			Address.Read(Stream);
			// Callback may change both Code and the address object.
			FCurrentIterateAddressesExCallback(NjXMLAddressManagerUnit.Units.NjXMLAddressManagerUnit.StringAsAddressKinds(S), Address, ref Code);
			// Stream is truncated and refilled with the updated code and address for the helper.
			// The kinds string is not written back.
			Stream.Size = 0L;
			TStreamHelper.WriteString(Stream, Code);
			Address.Write(Stream);
		}

		public void Reset()
		{
			// Detaches the observer and drops the table data and style manager references. The
			// helper and its communication state are not touched.
			if (FStyleManager != null)
			{
				FStyleManager.RemoveObserver(DGDStyleEvent);
			}
			FStyleManager = null;
			FXMLTableData = null;
		}

		[Browsable(false)]
		public event TAddBookmarkActions OnAddBookmarkActions
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				// Assigning replaces any existing handler, so only one subscriber is kept.
				set_OnAddBookmarkActions(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				// Removal clears the handler only when the given delegate is the one currently
				// stored.
				if (get_OnAddBookmarkActions() == value)
				{
					set_OnAddBookmarkActions(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TAddBookmarkActions get_OnAddBookmarkActions()
		{
			return GetOnAddBookmarkActions();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnAddBookmarkActions([In]TAddBookmarkActions Value)
		{
			SetOnAddBookmarkActions(Value);
		}

		[Browsable(false)]
		public TShowNoPageBreak ShowNoPageBreak 
		{
			get
			{
				TShowNoPageBreak result;
				result = GetShowNoPageBreak();
				return result;
			}
		}
	}
}
