/*
 * Hosts a word-processor editor for one text node of the document tree and delegates all editing
 * work to an IWpTool32FrameHelper resolved from the TDelphiUnity container. GetFrame creates the
 * frame, opens communication with the helper, then runs Init. Init serializes the node, styles,
 * field formats and pictures into memory streams and hands them to the helper. SaveData pulls the
 * edited content back as bytes, parses it as XML and replaces the node's element. The frame also
 * watches the style manager, so pending edits are saved before a style change and the new styles
 * are pushed afterwards. Menu actions become numeric command ids sent to the helper, and address
 * iteration is a helper round trip that can call back into DoIterateAddressesExCallbackEvent.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using DocumentGeneratorTypes;
using CyveviaSystemUtils;
using DgdFrameFactoryUnit;
using TreeNodeDataUnit;
using TreeNodeWpToolDataUnit;
using NjXMLStyleManagerUnit;
using NjXMLAddressManagerUnit;
using NjXMLFieldFormatManagerUnit;
using NjXMLPictureManagerUnit;
using DGDStreamUnit;
using DelphiUnityUnit;
using HelpSystemUnit;
using TStreamHelper = CyveviaSystemUtils.TStreamHelper;

namespace WpTool32FrameUnit
{
    [TUnitName("WpTool32FrameUnit")]
    public class TWpTool32Frame : IdBaseFrameUnit.TIdBaseFrame, IWpToolNodeFrame, IDgdNodeFrame
    {
        /// <summary>
        /// Node being edited; set by Init, and SaveData replaces its NodeElement with the content
        /// returned by the helper.
        /// </summary>
        internal TTreeNodeWpToolData FWpToolData;
        /// <summary>
        /// Style manager this frame observes through DGDStyleEvent from the end of Init until
        /// Destroy or the next Init.
        /// </summary>
        internal TNjXMLStyleManager FStyleManager;
        /// <summary>
        /// Resolved once in the constructor; every editor operation, flag and command goes through
        /// this helper.
        /// </summary>
        internal IWpTool32FrameHelper FHelper;
        /// <summary>
        /// Set only while IterateAddressesEx runs. It doubles as a reentrancy guard, and
        /// DoIterateAddressesExCallbackEvent invokes it.
        /// </summary>
        internal TIterateAddressesExCallback FCurrentIterateAddressesExCallback;
        /// <summary>
        /// Makes InitCommunication run once per frame; Destroy clears it.
        /// </summary>
        internal bool FDocGenIsInitialized;

        /// <summary>
        /// Keeps the helper's editor the same size as the frame whenever the frame is resized.
        /// </summary>
        public void FrameResize(object Sender)
        {
            this.FHelper.SendFrameSize(this.Width, this.Height);
        }

        internal TWPLayoutMode GetWPLayoutMode()
        {
            TWPLayoutMode result;
            // The helper's value is narrowed to a byte and cast to the enum, so it must be a valid
            // ordinal of TWPLayoutMode.
            result = ((TWPLayoutMode)(byte)this.FHelper.GetWPLayoutMode());
            return result;
        }

        internal void SetWPLayoutMode(TWPLayoutMode Value)
        {
            // The enum ordinal is sent narrowed through byte to sbyte; an ordinal above 127 would
            // arrive as a negative number.
            this.FHelper.SetWPLayoutMode(((sbyte)(byte)((int)(Value))));
        }

        /// <summary>
        /// Observer callback registered on FStyleManager in Init and removed in Destroy or on
        /// re-Init.
        /// </summary>
        internal void DGDStyleEvent(TNjXMLStyleManager Sender, TDGDStyleCommand Command, object Data)
        {
            switch (Command)
            {
                case TDGDStyleCommand.dscBeforeChange:
                    {
                        if (this.AnythingChanged)
                        {
                            // Unsaved editor content is written back before the style set changes,
                            // so it is stored against the styles it was made with.
                            this.SaveData();
                            // Going through the setter with false also clears the helper's
                            // modified flag (see SetAnythingChanged).
                            this.AnythingChanged = false;
                        };
                        break;
                    };
                case TDGDStyleCommand.dscChanged:
                    {
                        // The full style set is serialized to an XML string and pushed to the
                        // helper, which replaces the editor's styles.
                        TStringStream StyleStream = new TStringStream("");
                        this.FStyleManager.WriteXMLToStream(((TStream)(StyleStream)));
                        this.FHelper.StylesChanged(StyleStream.DataString);
                        ((TStream)(StyleStream)).Free();
                        break;
                    };
            }
        }

        protected internal override void ChangeScale(int M, int D)
        {
            base.ChangeScale(M, D);
            // Only the multiplier M goes to the helper; the divisor D is used by the base scaling
            // alone.
            this.FHelper.SetScaledBy(M);
        }

        protected internal override void SetAnythingChanged(bool Value)
        {
            base.SetAnythingChanged(Value);
            // Only a reset is forwarded. Setting true needs no forwarding, because
            // GetAnythingChanged already ORs in the helper's own flag.
            if (!Value)
            {
                this.FHelper.SetModified(Value);
            };
        }

        protected internal override bool GetAnythingChanged()
        {
            bool Result;
            // The frame counts as changed when either the base flag or the editor's own modified
            // state is set.
            Result = base.GetAnythingChanged() || this.FHelper.GetModified();
            return Result;
        }

        public TWpTool32Frame(Component aOwner) : base(aOwner)
        {
            // The helper comes from the container rather than being constructed here, so its
            // concrete type is chosen by the container registration.
            this.FHelper = ((IWpTool32FrameHelper)(TDelphiUnity.GetInstance().Resolve(typeof(IWpTool32FrameHelper))));
            this.FDocGenIsInitialized = false;
        }

        public override void Destroy()
        {
            // Disposed_ makes repeated Destroy calls do nothing.
            if (!Disposed_)
            {
                this.FDocGenIsInitialized = false;
                if (this.FStyleManager != null)
                {
                    // A new delegate over the same method and target compares equal in C#, so this
                    // removes the one added in Init.
                    this.FStyleManager.RemoveObserver(new TNjXMLStyleManager.TDGDStyleEvent(DGDStyleEvent));
                };
                // The helper is closed before the base destroys the window it was given in
                // CreateWnd.
                this.FHelper.Close();
                base.Destroy();
                Disposed_ = true;
            };
        }

        protected internal override void CreateWnd()
        {
            base.CreateWnd();
            // The window handle is passed as a decimal string, then the current size, each time a
            // window is (re)created.
            this.FHelper.SendParentHandle(this.Handle.ToString());
            this.FHelper.SendFrameSize(this.Width, this.Height);
        }

        public void ImportRTF(TStream Stream)
        {
            TStringStream StrStream = new TStringStream("");
            try
            {
                ((TStream)(StrStream)).CopyFrom(Stream, 0);
                this.FHelper.ImportRTF(StrStream.DataString);
            }
            finally
            {
                ((TStream)(StrStream)).Free();
            };
        }

        public TFrame GetInstance()
        {
            TFrame Result;
            Result = this;
            return Result;
        }

        public void IterateAddressesEx(TNjXmlAddressConverter AddressConverter, TAddressKinds AddressKinds)
        {
            // The callback field acts as a busy flag; a nested call would overwrite the outer
            // callback, so it is refused.
            if (this.FCurrentIterateAddressesExCallback != null)
            {
                string text0;
                text0 = "TWpToolOCXFrame.IterateAddressesEx: Recursive call.";
                throw new Exception(text0);
            };
            this.FCurrentIterateAddressesExCallback = AddressConverter.Callback;
            try
            {
                TMemoryStream Inputs = new TMemoryStream();
                // The request stream holds the address-kinds string first, followed by the
                // complete saved address manager.
                TStreamHelper.WriteString(((TStream)(Inputs)), NjXMLAddressManagerUnit.Units.NjXMLAddressManagerUnit.AddressKindsAsString(AddressKinds));
                TMemoryStream AddressStream = new TMemoryStream();
                AddressConverter.AddressManager.Save(((TStream)(AddressStream)));
                ((TStream)(Inputs)).CopyFrom(((TStream)(AddressStream)), 0);
                ((TStream)(AddressStream)).Free();
                // A null reply leaves the address manager untouched; otherwise the returned stream
                // replaces its whole contents.
                TStream OutPuts = this.FHelper.IterateAddressesEx(Inputs);
                if (OutPuts != null)
                {
                    AddressConverter.AddressManager.Load(OutPuts);
                    OutPuts.Free();
                };
                ((TStream)(Inputs)).Free();
            }
            finally
            {
                // Cleared in finally so that an exception does not leave the guard set and block
                // every later call.
                this.FCurrentIterateAddressesExCallback = null;
            };
        }

        public override void SaveData()
        {
            string UTF8WPSettings = "";
            IXMLDocument XMLDoc;
            byte[] AHtmlData;
            // The helper returns the editor content as raw bytes in AHtmlData, which are parsed as
            // XML below.
            this.FHelper.SaveData(
                out UTF8WPSettings,
                out AHtmlData);
            XMLDoc = Borland.Vcl.Units.XmlDoc.NewXMLDocument("1.0");
            // Whitespace preservation is set both on the wrapper and on the DOM parser, so spaces
            // in the text survive parsing.
            XMLDoc.SetParseOptions(XMLDoc.GetParseOptions() | TParseOptions.poPreserveWhiteSpace);
            ((IDOMParseOptions)(XMLDoc.GetDOMDocument())).preserveWhiteSpace = true;
            TMemoryStream Stream = new TMemoryStream();
            try
            {
                ((TStream)(Stream)).Write(AHtmlData, (AHtmlData != null ? AHtmlData.Length : 0));
                ((TStream)(Stream)).Position = 0;
                // xetUnknown leaves the parser to detect the encoding from the bytes themselves.
                XMLDoc.LoadFromStream(((TStream)(Stream)), TXMLEncodingType.xetUnknown);
            }
            finally
            {
                ((TStream)(Stream)).Free();
            };
            // The first child of the returned root becomes the node element, matching the root
            // wrapper Init builds around the node.
            this.FWpToolData.NodeElement = XMLDoc.GetDocumentElement().GetChildNodes().First();
            // Marks the node as modified and refreshes its observers so other views see the new
            // content.
            this.FWpToolData.NotifyNodeModified();
            this.FWpToolData.UpdateObservers();
        }

        public void Init(TTreeNodeWpToolData aWpToolData, TStrings aDocumentKinds, TNjXMLStyleManager aStyleManager, TNjXMLFieldFormatManager aFieldFormatManager, TDGDStream aDGDStream, string aParagraphBookMarkId, TDgdParagraphOption aParagraphBookMarkOption)
        {
            // Detaches from the previous manager so that calling Init again never leaves two
            // observers on one or more managers.
            if (this.FStyleManager != null)
            {
                this.FStyleManager.RemoveObserver(new TNjXMLStyleManager.TDGDStyleEvent(DGDStyleEvent));
            };
            this.FWpToolData = aWpToolData;
            this.FStyleManager = aStyleManager;
            //SelectionStream with the selected node under a root node
            IXMLDocument XMLDoc = Borland.Vcl.Units.XmlDoc.NewXMLDocument("1.0");
            XMLDoc.SetParseOptions(XMLDoc.GetParseOptions() | TParseOptions.poPreserveWhiteSpace);
            ((IDOMParseOptions)(XMLDoc.GetDOMDocument())).preserveWhiteSpace = true;
            IXMLNode XMLNode = XMLDoc.AddChild("root");
            TDGDStream.SetNameSpaces(XMLDoc);
            IDOMNode DOMNode;
            // Deep importNode copies the node into the new document so it can be appended there;
            // the tree's own node stays where it is.
            DOMNode = XMLDoc.GetDOMDocument().importNode(aWpToolData.NodeElement.GetDOMNode(), true);
            XMLNode.GetDOMNode().appendChild(DOMNode);
            TMemoryStream SelectionStream = new TMemoryStream();
            XMLDoc.SaveToStream(((TStream)(SelectionStream)));
            //StyleStream
            TMemoryStream StyleStream = new TMemoryStream();
            aStyleManager.WriteXMLToStream(((TStream)(StyleStream)));
            //FormatStream
            TMemoryStream FormatStream = new TMemoryStream();
            aFieldFormatManager.SaveToStream(((TStream)(FormatStream)));
            //ImageStream
            TMemoryStream PictureStream = new TMemoryStream();
            TNjXMLPictureManager PictureManager;
            PictureManager = aWpToolData.GetPictureManager();
            PictureManager.SaveToStream(((TStream)(PictureStream)));
            // GetPictureManager's result is freed here after serialization, so this method owns
            // that instance.
            PictureManager.Free();
            // Raw stream memory pointers are passed with their sizes, so the streams must stay
            // alive until the helper returns; sizes are cut to int without an overflow check.
            this.FHelper.Init(
                SelectionStream.Memory,
                unchecked((int)(SelectionStream.Size)),
                aDocumentKinds.CommaText,
                StyleStream.Memory,
                unchecked((int)(StyleStream.Size)),
                FormatStream.Memory,
                unchecked((int)(FormatStream.Size)),
                aParagraphBookMarkId,
                PictureStream.Memory,
                unchecked((int)(PictureStream.Size)),
                (sbyte)(int)(aParagraphBookMarkOption),
                aDGDStream.ExtendedEdit,
                aDGDStream.SystemTemplate,
                DocumentGeneratorTypes.Units.DocumentGeneratorTypes.XMLPageBoundsToString(aWpToolData.GetCurrentBounds()
                                                              ));
            ((TStream)(SelectionStream)).Free();
            ((TStream)(StyleStream)).Free();
            ((TStream)(FormatStream)).Free();
            ((TStream)(PictureStream)).Free();
            // Observing starts only after the helper has its initial styles, so a style change
            // cannot reach a helper that has not been initialized.
            this.FStyleManager.AddObserver(new TNjXMLStyleManager.TDGDStyleEvent(DGDStyleEvent));
        }

        public void SetFocusHere()
        {
            this.FHelper.SetFocusHere();
        }

        public static IDgdNodeFrame GetFrame(TTreeNodeData aNode, Component AOwner, TFrameParameters aFrameParameters)
        {
            IDgdNodeFrame Result;
            // The frame is created before the try so the catch can free it if InitCommunication or
            // Init fails.
            TWpTool32Frame frame = new TWpTool32Frame(AOwner);
            try
            {
                // Communication must be open before Init, because Init sends all node data through
                // the helper.
                frame.InitCommunication();
                frame.Init(((TTreeNodeWpToolData)(aNode)), aFrameParameters.DocumentKinds, aFrameParameters.StyleManager, aFrameParameters.FieldFormatManager, aFrameParameters.DGDStream, aFrameParameters.BookmarkId, aFrameParameters.DgdParagraphOption);
                Result = frame;
                return Result;
            }
            catch
            {
                //Free, because the exception occured inside Init and the frame would not have been returned
                frame.Free();
                throw;
            };
        }

        public void InitCommunication()
        {
            if (!this.FDocGenIsInitialized)
            {
                // Passes this frame to the helper along with "RunWp".
                this.FHelper.InitCommunication("RunWp", this);
                this.FDocGenIsInitialized = true;
            };
        }

        public override bool ShowHelp()
        {
            bool Result;
            // Opens the "TextNode" help topic; always reports the request as handled.
            THelpSystem.ShowHelp("TextNode");
            Result = true;
            return Result;
        }

        /// <summary>
        /// Each action runs the base handler, then sends its fixed command id to the helper; the
        /// matching Can method asks the helper about the same id, here 1.
        /// </summary>
        public override void InsertField()
        {
            base.InsertField();
            this.FHelper.ExecuteCommand(1);
        }

        public override bool CanInsertField()
        {
            bool Result;
            Result = this.FHelper.CanExecuteCommand(1);
            return Result;
        }

        public override void InsertUserField()
        {
            base.InsertUserField();
            this.FHelper.ExecuteCommand(2);
        }

        public override bool CanInsertUserField()
        {
            bool Result;
            Result = this.FHelper.CanExecuteCommand(2);
            return Result;
        }

        public override void InsertTOCField()
        {
            base.InsertTOCField();
            this.FHelper.ExecuteCommand(6);
        }

        public override bool CanInsertTOCField()
        {
            bool Result;
            Result = this.FHelper.CanExecuteCommand(6);
            return Result;
        }

        public override void ModifyTOCField()
        {
            base.ModifyTOCField();
            this.FHelper.ExecuteCommand(11);
        }

        public override bool CanModifyTOCField()
        {
            bool Result;
            Result = this.FHelper.CanExecuteCommand(11);
            return Result;
        }

        public override bool CanInsertSection()
        {
            bool Result;
            // Availability of the section insert is checked with id 13, the same id InsertSection
            // executes.
            Result = this.FHelper.CanExecuteCommand(13);
            return Result;
        }

        public override void InsertSection()
        {
            base.InsertSection();
            this.FHelper.ExecuteCommand(13);
        }

        public override void ModifyField()
        {
            base.ModifyField();
            this.FHelper.ExecuteCommand(8);
        }

        public override bool CanModifyField()
        {
            bool Result;
            Result = this.FHelper.CanExecuteCommand(8);
            return Result;
        }

        public override void DeleteField()
        {
            base.DeleteField();
            this.FHelper.ExecuteCommand(12);
        }

        public override bool CanDeleteField()
        {
            bool Result;
            Result = this.FHelper.CanExecuteCommand(12);
            return Result;
        }

        public override void ModifySection()
        {
            base.ModifySection();
            this.FHelper.ExecuteCommand(14);
        }

        public override bool CanModifySection()
        {
            bool Result;
            Result = this.FHelper.CanExecuteCommand(14);
            return Result;
        }

        public override void DeleteSection()
        {
            base.DeleteSection();
            this.FHelper.ExecuteCommand(15);
        }

        public override bool CanDeleteSection()
        {
            bool Result;
            Result = this.FHelper.CanExecuteCommand(15);
            return Result;
        }

        public override void EditNodeSettings()
        {
            base.EditNodeSettings();
            this.FHelper.ExecuteCommand(16);
        }

        public override bool CanEditNodeSettings()
        {
            bool Result;
            Result = this.FHelper.CanExecuteCommand(16);
            return Result;
        }

        public override void InsertEnumeratField()
        {
            base.InsertEnumeratField();
            this.FHelper.ExecuteCommand(3);
        }

        public override bool CanInsertEnumeratField()
        {
            bool Result;
            Result = this.FHelper.CanExecuteCommand(3);
            return Result;
        }

        public override void ModifyEnumeratField()
        {
            base.ModifyEnumeratField();
            this.FHelper.ExecuteCommand(10);
        }

        public override bool CanModifyEnumeratField()
        {
            bool Result;
            Result = this.FHelper.CanExecuteCommand(10);
            return Result;
        }

        public override void ShowFontDialog()
        {
            base.ShowFontDialog();
            this.FHelper.ExecuteCommand(25);
        }

        public override bool CanShowFontDialog()
        {
            bool Result;
            Result = this.FHelper.CanExecuteCommand(25);
            return Result;
        }

        public override void ShowParagraphDialog()
        {
            base.ShowParagraphDialog();
            this.FHelper.ExecuteCommand(26);
        }

        public override bool CanShowParagraphDialog()
        {
            bool Result;
            Result = this.FHelper.CanExecuteCommand(26);
            return Result;
        }

        public override void ShowTabDialog()
        {
            base.ShowTabDialog();
            this.FHelper.ExecuteCommand(27);
        }

        public override bool CanShowTabDialog()
        {
            bool Result;
            Result = this.FHelper.CanExecuteCommand(27);
            return Result;
        }

        public override void ToggleUsePageBreakNode()
        {
            base.ToggleUsePageBreakNode();
            this.FHelper.ExecuteCommand(30);
        }

        public override bool CanUsePageBreakNode(ref bool Checked)
        {
            bool Result;
            // The checked state is queried with id 29, while ToggleUsePageBreakNode executes id
            // 30. The helper updates Checked through the ref parameter.
            Result = this.FHelper.CanExecuteCheckedCommand(29, ref Checked);
            return Result;
        }

        public override void InsertPageBreak()
        {
            base.InsertPageBreak();
            this.FHelper.ExecuteCommand(21);
        }

        public override bool CanInsertPageBreak()
        {
            bool Result;
            Result = this.FHelper.CanExecuteCommand(21);
            return Result;
        }

        /// <summary>
        /// Command 7 has no matching availability query in this class.
        /// </summary>
        public override void InsertPageNumberField()
        {
            base.InsertPageNumberField();
            this.FHelper.ExecuteCommand(7);
        }

        public override void InsertPicture()
        {
            base.InsertPicture();
            this.FHelper.ExecuteCommand(22);
        }

        public override bool CanInsertPicture()
        {
            bool Result;
            Result = this.FHelper.CanExecuteCommand(22);
            return Result;
        }

        /// <summary>
        /// Cut, Copy and Paste send ids 34, 35 and 36 and have no availability overrides here.
        /// </summary>
        public override void Cut()
        {
            base.Cut();
            this.FHelper.ExecuteCommand(34);
        }

        public override void Copy()
        {
            base.Copy();
            this.FHelper.ExecuteCommand(35);
        }

        public override void Paste()
        {
            base.Paste();
            this.FHelper.ExecuteCommand(36);
        }

        public void SetStartWithPageBreak(bool Value)
        {
            // This flag lives only in the helper; the frame keeps no copy.
            this.FHelper.SetStartWithPageBreak(Value);
        }

        public bool GetStartWithPageBreak()
        {
            bool Result;
            Result = this.FHelper.GetStartWithPageBreak();
            return Result;
        }

        public void SetShowAddFieldButton(bool Value)
        {
            // The base frame and the helper's editor both get the value, so both show or hide the
            // add-field button.
            base.SetShowAddFieldButton(Value);
            this.FHelper.ShowAddFieldButton(Value);
        }

        /// <summary>
        /// Handles one callback during IterateAddressesEx, decoding the request stream and writing
        /// the reply back into the same stream.
        /// </summary>
        public void DoIterateAddressesExCallbackEvent(TStream Stream)
        {
            Stream.Position = 0;
            TXMLAddress Address;
            string AddressKinds;
            // Request layout: an address-kinds string, then the current result string, then one
            // serialized address.
            AddressKinds = TStreamHelper.ReadString(Stream);
            string Result;
            Result = TStreamHelper.ReadString(Stream);
            Address = new TXMLAddress();
            Address.Read(Stream);
            // Only meaningful while IterateAddressesEx has stored a callback. The callback may
            // change Result and, through the object, Address.
            this.FCurrentIterateAddressesExCallback(NjXMLAddressManagerUnit.Units.NjXMLAddressManagerUnit.StringAsAddressKinds(AddressKinds), Address, ref Result);
            // Truncating before writing makes the reply replace the request; reply layout is the
            // result string, then the address.
            Stream.Size = 0;
            TStreamHelper.WriteString(Stream, Result);
            Address.Write(Stream);
        }

        /// <summary>
        /// Hidden from the designer, because the value lives in the helper rather than in this
        /// frame.
        /// </summary>
        [Browsable(false)]
        public TWPLayoutMode WPLayoutMode
        {
            get
            {
                TWPLayoutMode result = this.GetWPLayoutMode();
                return result;
            }
            [param: In]
            set
            {
                this.SetWPLayoutMode(value);
            }
        }
    }
}
