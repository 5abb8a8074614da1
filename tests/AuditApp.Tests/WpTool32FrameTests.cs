/*
 * Tests the word-processor frame against a recording helper that is registered as the
 * IWpTool32FrameHelper singleton, so each frame built by MakeFrame talks to that helper in place
 * of an editor view. The helper keeps what Init receives and records commands, modified flags and
 * style messages. It replays an address walk by calling back into the frame once for each address.
 * The tests check that the node goes out and the saved XML comes back, that commands and the
 * modified flag pass in both directions, that a style change saves pending edits first, that a
 * freed frame stops reacting, and that addresses make the round trip through the callback.
 */
using System.Collections.Generic;
using System.Text;
using Borland.Vcl;
using DelphiUnityUnit;
using DgdFrameFactoryUnit;
using DGDStreamUnit;
using DocumentGeneratorTypes;
using NjXMLAddressManagerUnit;
using NjXMLFieldFormatManagerUnit;
using NjXMLStyleManagerUnit;
using TreeNodeWpToolDataUnit;
using WpTool32FrameUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class WpTool32FrameTests
    {
        /// <summary>
        /// The text editor's side (the host registers its helper in TDelphiUnity): records what the frame sends and
        /// answers as a view would.
        /// </summary>
        class TTestHelper : IWpTool32FrameHelper
        {
            /// <summary>
            /// InitCommunication fills these; IterateAddressesEx calls back into Frame, so the
            /// address walk can only work after the frame has introduced itself.
            /// </summary>
            public string Parameter;
            public TWpTool32Frame Frame;
            public string SentNode, SentStyles, DocumentKinds, Bounds;
            public bool ExtendedEdit, SystemTemplate;
            /// <summary>
            /// Every command id passed to ExecuteCommand, in call order, so a test can check both
            /// which commands were sent and their sequence.
            /// </summary>
            public readonly List<int> Commands = new List<int>();
            public readonly List<string> Styles = new List<string>();
            /// <summary>
            /// Each value the frame wrote through SetModified, kept apart from Modified so a test
            /// can tell a write by the frame from the test setting Modified directly.
            /// </summary>
            public readonly List<bool> ModifiedSet = new List<bool>();
            public bool Modified, Closed;
            /// <summary>
            /// Stays -1 until CanExecuteCheckedCommand is called, then holds the command id that
            /// was asked.
            /// </summary>
            public int CheckedAsked = -1;
            /// <summary>
            /// The first test expects the node to end up as this document's text element with the
            /// text "edited" after SaveData.
            /// </summary>
            public string SavedXml = "<root><text>edited</text></root>";

            public void InitCommunication(string aParameter, TWpTool32Frame aFrame) { Parameter = aParameter; Frame = aFrame; }
            public void Init(byte[] DataByteArr, int DataMemSize, string aDocumentKindsCommaText, byte[] StyleManagerByteArr, int StyleManagerMemSize, byte[] FieldFormatManagerByteArr, int FieldFormatManagerMemSize, string aParagraphBookMarkId, byte[] PictureManagerByteArr, int PictureManagerMemSize, int aParagraphBookMarkOption, bool aDGDStreamExtendedEdit, bool aDGDStreamSystemTemplate, string aWpToolDataGetCurrentBounds)
            {
                // The given lengths, not the array lengths, bound the decoded text.
                SentNode = Encoding.UTF8.GetString(DataByteArr, 0, DataMemSize);
                SentStyles = Encoding.UTF8.GetString(StyleManagerByteArr, 0, StyleManagerMemSize);
                DocumentKinds = aDocumentKindsCommaText;
                ExtendedEdit = aDGDStreamExtendedEdit;
                SystemTemplate = aDGDStreamSystemTemplate;
                // For a node with no bounds set, the first test expects "0;0;0;0;0;0" here.
                Bounds = aWpToolDataGetCurrentBounds;
            }
            public void SendParentHandle(string FHandle) { }
            public void SendFrameSize(int Width, int Height) { }
            public void SetFocusHere() { }
            public void SetScaledBy(int size) { }
            /// <summary>
            /// The edit comes back only through ByteArr while Data stays empty, so "edited" can
            /// reach the node only if the frame reads the bytes.
            /// </summary>
            public void SaveData(out string Data, out byte[] ByteArr) { Data = ""; ByteArr = Encoding.UTF8.GetBytes(SavedXml); }
            public void Close() { Closed = true; }
            public void ExecuteCommand(int aCommand) { Commands.Add(aCommand); }
            /// <summary>
            /// Only command 1 is executable: CanInsertField (which sends 1) answers true and
            /// CanDeleteSection (15) answers false.
            /// </summary>
            public bool CanExecuteCommand(int aCommand) { return aCommand == 1; }
            /// <summary>
            /// aChecked is always cleared, so the test can see the frame copy the view's answer
            /// back into its ref argument even though true went in.
            /// </summary>
            public bool CanExecuteCheckedCommand(int aCommand, ref bool aChecked) { CheckedAsked = aCommand; aChecked = false; return true; }
            public void ImportRTF(string dataStr) { }
            /// <summary>
            /// As the view does: for each address it asks the frame (the address kinds, a result, the address) and
            /// hands back the addresses as the frame's callback left them; nothing when NoAddresses is set.
            /// </summary>
            public bool NoAddresses;
            /// <summary>
            /// Reads a kinds string followed by a saved address manager. Each request it builds
            /// holds the kinds, an empty result string and one address. After the callback it
            /// rewinds, skips one string and reads an address, which is the layout the frame's
            /// callback leaves in the request.
            /// </summary>
            public TStream IterateAddressesEx(TStream Data)
            {
                // A null answer is how the second walk in the address test checks that the frame
                // keeps its addresses unchanged.
                if (NoAddresses)
                    return null;
                Data.Position = 0;
                string kinds = CyveviaSystemUtils.TStreamHelper.ReadString(Data);
                TNjXMLAddressManager addresses = new TNjXMLAddressManager();
                TMemoryStream rest = new TMemoryStream();
                // Copies the rest of the stream (Size minus Position bytes, everything after the
                // kinds string) so that the address manager loads only the addresses.
                rest.CopyFrom(Data, Data.Size - Data.Position);
                addresses.Load(rest);
                TNjXMLAddressManager result = new TNjXMLAddressManager();
                for (int i = 0; i < addresses.Count; i++)
                {
                    TMemoryStream request = new TMemoryStream();
                    CyveviaSystemUtils.TStreamHelper.WriteString(request, kinds);
                    CyveviaSystemUtils.TStreamHelper.WriteString(request, "");
                    addresses[i].Write(request);
                    // The frame's callback runs on this request before the next line rewinds it.
                    // Outside a walk the same call throws, which the last test checks.
                    Frame.DoIterateAddressesExCallbackEvent(request);
                    request.Position = 0;
                    CyveviaSystemUtils.TStreamHelper.ReadString(request);
                    TXMLAddress address = new TXMLAddress();
                    address.Read(request);
                    result.Add(address);
                }
                // All rewritten addresses go back as one saved address manager, which the frame
                // reads into the caller's list.
                TMemoryStream output = new TMemoryStream();
                result.Save(output);
                return output;
            }
            public void SetWPLayoutMode(int Value) { }
            public int GetWPLayoutMode() { return 0; }
            public void SetStartWithPageBreak(bool Value) { }
            public bool GetStartWithPageBreak() { return false; }
            /// <summary>
            /// Also sets Modified, so GetModified reports whatever the frame last wrote.
            /// </summary>
            public void SetModified(bool Value) { ModifiedSet.Add(Value); Modified = Value; }
            public bool GetModified() { return Modified; }
            public void StylesChanged(string DataStr) { Styles.Add(DataStr); }
            public void ShowAddFieldButton(bool Value) { }
            public void SetTestSettingsSameGUID(bool Value) { }
        }

        readonly TTestHelper Helper = new TTestHelper();
        /// <summary>
        /// Loading XML into this manager is how the tests trigger the frame's handling of a style
        /// change.
        /// </summary>
        readonly TNjXMLStyleManager Styles = new TNjXMLStyleManager();
        /// <summary>
        /// MakeFrame gives this node a fresh "text" element holding "original" before the frame is
        /// built.
        /// </summary>
        readonly TTreeNodeWpToolData Node = new TTreeNodeWpToolData("{T1}");

        TWpTool32Frame MakeFrame()
        {
            // Registered before GetFrame so that the new frame's InitCommunication and Init reach
            // this Helper.
            TDelphiUnity.GetInstance().RegisterTypeAsSingelton(typeof(IWpTool32FrameHelper), Helper);
            IXMLDocument doc = Borland.Vcl.Units.XmlDoc.NewXMLDocument("1.0");
            Node.NodeElement = doc.AddChild("text");
            Node.NodeElement.SetText("original");
            // The helper receives these as "Report,Letter", in the order they were added.
            TStringList kinds = new TStringList();
            kinds.Add("Report");
            kinds.Add("Letter");
            TDGDStream stream = new TDGDStream();
            // SystemTemplate is set and ExtendedEdit is left at its default, so the first test can
            // tell the two flags apart on the helper's side.
            stream.SystemTemplate = true;
            TFrameParameters parameters = new TFrameParameters
            {
                DocumentKinds = kinds,
                StyleManager = Styles,
                FieldFormatManager = new TNjXMLFieldFormatManager(),
                DGDStream = stream,
            };
            return (TWpTool32Frame)TWpTool32Frame.GetFrame(Node, null, parameters);
        }

        [Fact]
        public void FrameHandsItsNodeToTheEditorAndTakesTheSavedTextBack()
        {
            TWpTool32Frame frame = MakeFrame();
            Assert.Equal("RunWp", Helper.Parameter);
            Assert.Same(frame, Helper.Frame);
            // The node is sent inside a root that declares namespaces, so the test checks for the
            // closing root and one declaration rather than an exact string.
            Assert.Contains("<text>original</text></root>", Helper.SentNode);
            Assert.Contains("xmlns:text=\"http://openoffice.org/2000/text\"", Helper.SentNode);
            Assert.Contains("<styles", Helper.SentStyles);
            Assert.Equal("Report,Letter", Helper.DocumentKinds);
            Assert.True(Helper.SystemTemplate);
            Assert.False(Helper.ExtendedEdit);
            Assert.Equal("0;0;0;0;0;0", Helper.Bounds);

            // SaveData has to notify the node's observers exactly once.
            int updates = 0;
            Node.AddObserver(Sender => updates++);
            frame.SaveData();
            // After SaveData the node holds the editor's saved element: still named "text", now
            // with the text "edited" and marked Modified.
            Assert.Equal("text", Node.NodeElement.GetNodeName());
            Assert.Equal("edited", Node.NodeElement.GetText());
            Assert.True(Node.Modified);
            Assert.Equal(1, updates);

            // Freeing the frame closes the editor through the helper.
            frame.Free();
            Assert.True(Helper.Closed);
        }

        [Fact]
        public void CommandsGoToTheEditorAndChangesCountFromEitherSide()
        {
            TWpTool32Frame frame = MakeFrame();
            frame.InsertField();
            frame.DeleteSection();
            // InsertField sends 1 and DeleteSection sends 15, in the order they were called.
            Assert.Equal(new[] { 1, 15 }, Helper.Commands);
            Assert.True(frame.CanInsertField());
            Assert.False(frame.CanDeleteSection());
            bool isChecked = true;
            Assert.True(frame.CanUsePageBreakNode(ref isChecked));
            // CanUsePageBreakNode goes through the checked variant with command 29 and returns the
            // helper's true.
            Assert.Equal(29, Helper.CheckedAsked);
            // the view's check mark comes back to the menu
            Assert.False(isChecked);

            // AnythingChanged reads the helper's GetModified. Setting it to true sends nothing,
            // while setting it to false sends exactly one false.
            Assert.False(frame.AnythingChanged);
            Helper.Modified = true;
            Assert.True(frame.AnythingChanged);
            frame.AnythingChanged = true;
            Assert.Empty(Helper.ModifiedSet);
            frame.AnythingChanged = false;
            Assert.Equal(new[] { false }, Helper.ModifiedSet);
            Assert.False(frame.AnythingChanged);
        }

        [Fact]
        public void StyleChangeSavesPendingEditsFirstAndThenSendsTheNewStyles()
        {
            TWpTool32Frame frame = MakeFrame();
            // Marks pending edits so the style change has something to save before the new styles
            // are sent.
            Helper.Modified = true;
            Styles.LoadFromXML("<styles><style name=\"Heading\"/></styles>");
            Assert.Equal("edited", Node.NodeElement.GetText());
            // The save resets the editor's modified flag, and exactly one styles message follows,
            // carrying the new style.
            Assert.False(Helper.Modified);
            Assert.Single(Helper.Styles);
            Assert.Contains("Heading", Helper.Styles[0]);
        }

        [Fact]
        public void ADestroyedFrameNoLongerAnswersStyleChanges()
        {
            TWpTool32Frame frame = MakeFrame();
            // After Free the frame no longer handles style changes: the pending edit stays pending
            // and no styles are sent.
            frame.Free();
            Helper.Modified = true;
            Styles.LoadFromXML("<styles><style name=\"Heading\"/></styles>");
            Assert.True(Helper.Modified);
            Assert.Empty(Helper.Styles);
        }

        [Fact]
        public void AddressWalkGivesEachAddressToTheCallbackAndTakesTheChangedOnesBack()
        {
            TWpTool32Frame frame = MakeFrame();
            TNjXMLAddressManager addresses = new TNjXMLAddressManager();
            addresses.Add(new TXMLAddress("A1"));
            addresses.Add(new TXMLAddress("B2"));
            List<string> seen = new List<string>();
            // The callback records each address and appends "x" through ParseDescription, so the
            // test can see the walk's order and that the changes are written back.
            TIterateAddressesExCallback callback = (TAddressKinds kinds, TXMLAddress address, ref string result) =>
            {
                seen.Add(address.ToString());
                address.ParseDescription(address + "x");
            };
            frame.IterateAddressesEx(new TNjXmlAddressConverter(addresses, callback), (TAddressKinds)3);
            Assert.Equal(new[] { "A1", "B2" }, seen);
            Assert.Equal(2, addresses.Count);
            Assert.Equal("A1x", addresses[0].ToString());
            Assert.Equal("B2x", addresses[1].ToString());
            // A view that hands nothing back leaves the addresses as they were.
            Helper.NoAddresses = true;
            frame.IterateAddressesEx(new TNjXmlAddressConverter(addresses, callback), (TAddressKinds)3);
            Assert.Equal("A1x", addresses[0].ToString());
            // Outside a walk the view's call-back has nothing to call.
            TMemoryStream request = new TMemoryStream();
            CyveviaSystemUtils.TStreamHelper.WriteString(request, "0");
            CyveviaSystemUtils.TStreamHelper.WriteString(request, "");
            new TXMLAddress("C").Write(request);
            // The request has the helper's layout, but with no walk in progress the frame has no
            // callback to run, and the call is expected to throw.
            Assert.ThrowsAny<System.Exception>(() => frame.DoIterateAddressesExCallbackEvent(request));
        }
    }
}
