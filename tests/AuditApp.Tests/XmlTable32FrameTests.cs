/*
 * Tests the table frame and the table frame pool against a recording helper registered as the
 * IXMLTable32FrameHelper singleton. The helper keeps what Init receives, the cell texts and cell
 * styles sent to it, and a connection check the test can switch off for the pool. A "Test"
 * bookmark action is registered in the constructor and removed in Dispose, so it is in place for
 * each test and does not outlive it. The tests cover the node and settings going out, a style
 * change saving pending edits, a freed frame staying silent, the encoding of cell text and cell
 * style, reuse and dropping of pooled frames, and host actions added to an editor's bookmark.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BookmarkActionsFactoryUnit;
using BookmarkManagerBaseUnit;
using BookmarkManagerUnit;
using Borland.Vcl;
using DelphiUnityUnit;
using DgdFrameFactoryUnit;
using DGDStreamUnit;
using DocumentGeneratorTypes;
using DocumentGeneratorUITypes;
using DocumentGeneratorUiUtilsUnit;
using iXbrlDataUnit;
using NjXMLFieldFormatManagerUnit;
using NjXMLStyleManagerUnit;
using TableFramePoolUnit;
using TreeNodeXMLTableDataUnit;
using XmlTable32FrameUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class XmlTable32FrameTests : IDisposable
    {
        /// <summary>
        /// The table editor's side (the host registers its helper in TDelphiUnity): records what the frame sends.
        /// </summary>
        class TTestHelper : IXMLTable32FrameHelper
        {
            public string Parameter;
            public TXmlTable32Frame Frame;
            public string SentNode;
            /// <summary>
            /// Both arrive as ints: the test expects (TXmlTableUsages)5 as 5 and _spbCursor as 1.
            /// </summary>
            public int TableUsages, ShowNoPageBreak;
            public bool SystemTemplate, ExtendedEdit, ShowAddFieldButton;
            /// <summary>
            /// Each string given to AddTextInCell; the cell test decodes it with
            /// AddTextInCellParametersFromString.
            /// </summary>
            public readonly List<string> Cells = new List<string>();
            /// <summary>
            /// Only SetCellStyle2 records a style; SetCellStyle ignores it. The cell test therefore
            /// shows which of the two the frame calls.
            /// </summary>
            public readonly List<string> Styles = new List<string>();
            public readonly List<int> Commands = new List<int>();
            public bool Modified;

            public void InitCommunication(string aParameter, TXmlTable32Frame aFrame) { Parameter = aParameter; Frame = aFrame; }
            /// <summary>
            /// The pool test sets this to false to make a released frame look as if its editor no
            /// longer answers.
            /// </summary>
            public bool ConnectionOk = true;
            public bool IsConnectionOk() { return ConnectionOk; }
            public void Init(byte[] DataByteArr, int DataMemSize, string DocumentKinds, byte[] StyleManagerByteArr, int StyleManagerMemSize, byte[] FieldFormatManagerByteArr, int FieldFormatManagerMemSize, byte[] PictureManagerByteArr, int PictureManagerMemSize, int aTableUsages, bool aSystemTemplate, bool aExtendedEdit, bool aShowAddFieldButton, int aShowNoPageBreak, string GetCurrentBounds)
            {
                SentNode = Encoding.UTF8.GetString(DataByteArr, 0, DataMemSize);
                TableUsages = aTableUsages;
                SystemTemplate = aSystemTemplate;
                ExtendedEdit = aExtendedEdit;
                ShowAddFieldButton = aShowAddFieldButton;
                ShowNoPageBreak = aShowNoPageBreak;
            }
            public void SendParentHandle(string FHandle) { }
            public void SendFrameSize(int Width, int Height) { }
            public void SetFocusHere() { }
            /// <summary>
            /// The saved table carries rows="2", which the style-change check expects on the node
            /// afterwards.
            /// </summary>
            public void SaveData(out string Data, out byte[] ByteArr) { Data = ""; ByteArr = Encoding.UTF8.GetBytes("<root><table rows=\"2\"/></root>"); }
            public void Close() { }
            public bool CanExecuteCommand(int aCommand) { return false; }
            public void ExecuteCommand(int aCommand) { Commands.Add(aCommand); }
            public void AddTab(int aPos) { }
            public void SetTableWidth(int aWidth) { }
            public void InsertRowEx(int aRow) { }
            public bool CanExecuteCheckedCommand(int aCommand, ref bool aChecked) { return false; }
            public void SetCellStyle(int aRow, int aCol, string aStyle) { }
            public void SetCellStyle2(int aRow, int aCol, string aStyle) { Styles.Add(aStyle); }
            public TStream IterateAddressesEx(TStream Data) { return null; }
            public void SetColumnWidth(int Index, double Value, bool aHeader) { }
            public int GetColumnCount(bool aHeader) { return 0; }
            public void ToggleStartRowWithPageBreak(int Row) { }
            public double GetColumnWidth(int Index, bool aHeader) { return 0; }
            public void AddTextInCell(int aRow, int aCol, string aDataStr) { Cells.Add(aDataStr); }
            public void NewFinancialYear() { }
            public void DeleteAllRowsInBody() { }
            public void SetStartWithPageBreak(bool aValue) { }
            public void DeleteRowEx(int Row) { }
            /// <summary>
            /// Returns the value Init stored, so the frame reads back what it sent.
            /// </summary>
            public int GetShowNoPageBreak() { return ShowNoPageBreak; }
            public bool ModifyColumns(bool aModifyHeader) { return false; }
            public bool GetStartWithPageBreak() { return false; }
            public void StylesChanged(string DataStr) { }
            public void SetModified(bool Value) { Modified = Value; }
            public bool GetModified() { return Modified; }
            public void SetReadOnly(bool Value) { }
        }

        readonly TTestHelper Helper = new TTestHelper();
        readonly TNjXMLStyleManager Styles = new TNjXMLStyleManager();
        readonly TTreeNodeXMLTableData Node = new TTreeNodeXMLTableData("{TB}");

        public XmlTable32FrameTests()
        {
            // The action type is registered under "Test" so that actions the bookmark test adds
            // can be written into the bookmark XML and read back from it.
            TBookmarkActionsFactory.RegisterAction(new TBookmarkAction.TMetaClass(typeof(TTestBookmarkAction).TypeHandle), "Test");
        }

        public void Dispose()
        {
            // Unregisters so the registration does not carry over into other tests.
            TBookmarkActionsFactory.UnregisterAction("Test");
        }

        TXmlTable32Frame MakeFrame()
        {
            // Registered before GetFrame so the frame's InitCommunication and Init reach this
            // Helper.
            TDelphiUnity.GetInstance().RegisterTypeAsSingelton(typeof(IXMLTable32FrameHelper), Helper);
            IXMLDocument doc = Borland.Vcl.Units.XmlDoc.NewXMLDocument("1.0");
            Node.NodeElement = doc.AddChild("table");
            TDGDStream stream = new TDGDStream();
            // ExtendedEdit is set and SystemTemplate is left at its default, which mirrors the
            // word-processor tests so both flags are seen to pass unswapped.
            stream.ExtendedEdit = true;
            TFrameParameters parameters = new TFrameParameters
            {
                DocumentKinds = new TStringList(),
                StyleManager = Styles,
                FieldFormatManager = new TNjXMLFieldFormatManager(),
                DGDStream = stream,
                TableUsages = (TXmlTableUsages)5,
                ShowNoPageBreak = TShowNoPageBreak._spbCursor,
            };
            // The table frame takes its node as the second argument, with the first and third left
            // null.
            return (TXmlTable32Frame)TXmlTable32Frame.GetFrame(null, Node, null, parameters);
        }

        [Fact]
        public void TableFrameHandsItsTableToTheEditorAndTakesTheSavedTableBack()
        {
            TXmlTable32Frame frame = MakeFrame();
            Assert.Equal("RunXMLTable", Helper.Parameter);
            Assert.Contains("<table", Helper.SentNode);
            Assert.Contains("xmlns:style=\"http://openoffice.org/2000/style\"", Helper.SentNode);
            Assert.Equal(5, Helper.TableUsages);
            // _spbCursor reaches the editor as 1, and the frame reports the same value back
            // through its ShowNoPageBreak property.
            Assert.Equal(1, Helper.ShowNoPageBreak);
            Assert.True(Helper.ExtendedEdit);
            Assert.False(Helper.SystemTemplate);
            Assert.Equal(TShowNoPageBreak._spbCursor, frame.ShowNoPageBreak);

            // A style change first saves what the editor holds.
            Helper.Modified = true;
            Styles.LoadFromXML("<styles/>");
            Assert.Equal("2", Convert.ToString(Node.NodeElement.GetAttribute("rows")));
            Assert.True(Node.Modified);
            Assert.False(Helper.Modified);
        }

        [Fact]
        public void ADestroyedFrameNoLongerAnswersStyleChanges()
        {
            TXmlTable32Frame frame = MakeFrame();
            // After Free the style change reaches no frame: the editor stays modified and the node
            // unchanged.
            frame.Free();
            Helper.Modified = true;
            Styles.LoadFromXML("<styles/>");
            Assert.True(Helper.Modified);
            Assert.False(Node.Modified);
        }

        [Fact]
        public void CellTextAndCellStyleReachTheEditorAsTheirXml()
        {
            TXmlTable32Frame frame = MakeFrame();
            TiXbrlData data = new TiXbrlData();
            data.ValueType = TXbrlValueType.xvtNumeric;
            // Row 1, column 2, text "100" with base style "Amount" and numeric XBRL data, with the
            // fifth argument null. The helper receives it as one encoded string.
            frame.AddTextInCell(1, 2, "100", "Amount", null, data);
            TAddTextInCellCallType callType;
            string text, baseStyle;
            TXMLParagraphStyle style;
            XbrlValueDefinitionUnit.TXbrlValueDefinitionList defs;
            TiXbrlData readData;
            TCellTextList list;
            // Decoded with the same utility: a single-cell call comes back as atcctOne with the
            // text, base style and value type, and with no definitions or cell list.
            TDocumentGeneratorUiUtils.AddTextInCellParametersFromString(Helper.Cells[0], Styles, out callType, out text, out baseStyle, out style, out defs, out readData, out list);
            Assert.Equal(TAddTextInCellCallType.atcctOne, callType);
            Assert.Equal("100", text);
            Assert.Equal("Amount", baseStyle);
            Assert.Equal(TXbrlValueType.xvtNumeric, readData.ValueType);
            Assert.Null(defs);
            Assert.Null(list);

            IXMLDocument styleDoc = Borland.Vcl.Units.XmlDoc.NewXMLDocument("1.0");
            IXMLNode root = styleDoc.AddChild("root");
            // The namespaces are set on the document so that the default cell style's XML can be
            // turned back into a style object by CreateXMLStyle.
            TNjXMLStyleManager.SetUsedNameSpaces(styleDoc);
            new TXMLCellStyle().WriteXML(root, false);
            string name = null;
            TXMLStyle cellStyle = TNjXMLStyleManager.CreateXMLStyle(root.GetChildNodes().First(), ref name, Styles);
            frame.SetCellStyle(0, 0, (TXMLCellStyle)cellStyle);
            // The style reaches the editor through SetCellStyle2 as XML of the table-cell family.
            Assert.Contains("style:family=\"table-cell\"", Helper.Styles[0]);
        }

        [Fact]
        public void PoolHandsOutFreeFramesWithAWorkingConnectionAndDropsTheOthers()
        {
            // The pool builds its frames itself, so the helper is registered directly. Clear
            // resets the pool first so this test starts from an empty one.
            TDelphiUnity.GetInstance().RegisterTypeAsSingelton(typeof(IXMLTable32FrameHelper), Helper);
            TTableFramePool.Clear();
            TTableFramePool pool = TTableFramePool.GetInstance();
            TXmlTable32Frame first = pool.GetFrame();
            Assert.Equal("RunXMLTable", Helper.Parameter);
            TXmlTable32Frame second = pool.GetFrame();
            Assert.NotSame(first, second);
            // A released frame is handed out again instead of a new one being built.
            pool.ReleaseFrame(first);
            Assert.Same(first, pool.GetFrame());
            // A free frame whose editor no longer answers is not handed out again.
            pool.ReleaseFrame(second);
            // second is free but its editor no longer answers, so GetFrame passes it over and
            // builds another frame.
            Helper.ConnectionOk = false;
            TXmlTable32Frame third = pool.GetFrame();
            Assert.NotSame(second, third);
            Helper.ConnectionOk = true;
            // Once the connection works again, second is still not handed out: it was dropped
            // rather than kept.
            Assert.NotSame(second, pool.GetFrame());
            // Frames in use keep the pool alive.
            TTableFramePool.Clear();
            Assert.Same(pool, TTableFramePool.GetInstance());
        }

        [Fact]
        public void HostAddsItsActionsToABookmarkTheEditorMakes()
        {
            TXmlTable32Frame frame = MakeFrame();
            string seenNode = null;
            // The handler gets the bookmark and the node's bookmark id, and adds a Test action
            // whose data contains a comma and a space to check that the data survives the round
            // trip.
            frame.OnAddBookmarkActions += (aBookmark, aNodeBookmarkId) =>
            {
                seenNode = aNodeBookmarkId;
                TTestBookmarkAction action = new TTestBookmarkAction("Test", aBookmark);
                action.Data = "keep, this";
                aBookmark.AddAction(action);
            };
            string dataStr = "<bookmark id=\"B7\"></bookmark>";
            // DoAddBookmarks rewrites dataStr in place: the element becomes "bm", keeps its id and
            // carries the action added by the handler.
            frame.DoAddBookmarks(ref dataStr, "{NODE}");
            Assert.Equal("{NODE}", seenNode);
            IXMLDocument doc = Borland.Vcl.Units.XmlDoc.NewXMLDocument("1.0");
            doc.LoadFromXML(dataStr);
            IXMLNode bm = doc.GetDocumentElement();
            Assert.Equal("bm", bm.GetNodeName());
            Assert.Equal("B7", Convert.ToString(bm.GetAttribute("id")));
            // The action is read back with the registered "Test" type, with the data unchanged.
            TBookmark read = new TBookmark(bm);
            read.ReadActions(bm);
            Assert.Equal(1, read.ActionCount);
            Assert.Equal("keep, this", read[0].GetDataStr());
        }
    }
}
