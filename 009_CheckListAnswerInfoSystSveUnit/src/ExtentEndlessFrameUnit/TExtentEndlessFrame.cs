/*
 * A frame that shows a grid of checklist rows, stored in a grid model named "extent-endless", in
 * which some rows are flagged as menu rows. The static methods build that grid model with seven
 * columns plus an "extent-caption" string. They can fill it from an XML template file, or merge a
 * template into rows that already exist. Init connects ExtentView to the storage's model manager,
 * so the draw and select handlers can read each row's "menu" flag. Those handlers paint menu rows
 * bold on a grey background and stop them from being selected.
 */
using System;

namespace ExtentEndlessFrameUnit
{
    [Borland.Delphi.TUnitNameAttribute("ExtentEndlessFrameUnit")]
    public partial class TExtentEndlessFrame : Borland.Vcl.TFrame
    {
        //<inserted automatically in tedit>
        public Borland.Vcl.TPanel ExtentPanel;
        public Borland.Vcl.TShape Shape2;
        /// <summary>
        /// Grid control whose cell drawing and cell selection go through the two handlers below;
        /// Init resizes it to the frame height minus 35.
        /// </summary>
        public MvEndlessControlUnit.TMvEndless Extent_MvEndless;
        public MvModelViewControlsUnit.TStrMvEdit Extent_Label_StrMvEdit;
        public MvModelViewControlsUnit.TMvCheckBox ExtentChkBox_MvCheckBox;
        public MvModelViewControlsUnit.TMvLabel MvLabel1;
        /// <summary>
        /// View that the handlers ask for the "extent-endless" model; it can only resolve that
        /// model after Init has given it a ModelManager and BaseAddress.
        /// </summary>
        public MvViewUnit.TView ExtentView;
        //</inserted automatically in tedit>

        internal System.ComponentModel.Component FOwner;
        /// <summary>
        /// Assigned by Init; it must be an audit storage unit, because Init reads ModelManager
        /// through that type.
        /// </summary>
        internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
        protected internal MvModelUnit.TMd FBaseModel;
        protected internal MvViewUnit.TView FView;
        protected internal MvAssignmentEntryUnit.TMvAssignmentEntryModel FMvDoc;
        /// <summary>
        /// Returns false only after it has painted a cell of a menu row itself; every other cell
        /// leaves Result true, with at most the brush colour changed.
        /// </summary>
        public bool Extent_MvEndlessSpecialDrawCellEvent(object Sender, int ACol, int ARow,
            Borland.Vcl.TRect ARect, Borland.Vcl.TGridDrawState AState)
        {
            Borland.Vcl.TCanvas c;
            bool Result = true;

            // Row 0 is never checked for the menu flag, so it always falls through to the column
            // colouring below.
            if (ARow > 0)
            {
                // The grid row number ARow is passed straight to the model lookup, so grid row N
                // reads model row N of the "menu" column.
                if (MvUtilsUnit.TMvUtil.GetGridCellBoolValue(((MvModelUnit.TGridMd)ExtentView.GetModel("extent-endless")),
                    "menu", ARow) == true)
                {  // Det här är en menyrad
                    c = (Sender as MvEndlessControlUnit.TMvEndless).Canvas; // The default canvas used to paint a drawgrid cell
                    // The brush colour is saved here and put back before the handler leaves the
                    // menu-row branch, so the grey fill does not carry over into cells that are
                    // drawn later.
                    Borland.Vcl.TColor PrevCol = c.Brush.Color;
                    c.Brush.Color = Borland.Vcl.Units.Graphics.clBtnFace;
                    // Editfältet som innehåller texten skriss.+revis.
                    if (ACol == 0)
                    {
                        // Column 0 of a menu row shows the "labeltext-edit" column value, which
                        // template loading fills from the item's caption.
                        string StrTemp = MvUtilsUnit.TMvUtil.GetGridCellStrValue(((MvModelUnit.TGridMd)ExtentView.GetModel("extent-endless")),
                            "labeltext-edit", ARow);
                        // Texten fet + centrerad.
                        int TxtHeight;
                        c.Font.Style = Borland.Vcl.TFontStyles.fsBold;
                        // This offset centres the text vertically in the default row height. For
                        // example, a row height of 20 and a text height of 14 give (20 - 14) / 2 =
                        // 3 pixels, and integer division rounds an odd gap down.
                        TxtHeight = ((Extent_MvEndless.DefaultRowHeight - c.TextHeight(StrTemp)) / 2);
                        // The text starts 3 pixels in from the left edge of the cell and is drawn
                        // clipped to ARect.
                        c.TextRect(ARect, ARect.Left + 3, ARect.Top + TxtHeight, StrTemp);
                        // Återställer normal text utan fet stil.
                        c.Font.Style = default(Borland.Vcl.TFontStyles);
                    }
                    else
                    {
                        // The other columns of a menu row are only filled with the grey brush, so
                        // their values are not drawn.
                        c.FillRect(ARect);
                    }
                    c.Brush.Color = PrevCol;
                    Result = false;
                }
            }
            // This step runs for every row, menu rows included. Column 0, and column 1 while the
            // checkbox is disabled, get the disabled colour from the colour style on the grid's
            // brush.
            if ( (ACol==0) || ((ACol == 1) && (ExtentChkBox_MvCheckBox.Enabled == false)) )
            {
                (Sender as MvEndlessControlUnit.TMvEndless).Canvas.Brush.Color = ColorStyleUnit.TColorStyle.GetDisabledColor(ColorStyleUnit.TColorStyle.hk.bqy);
            }
            return Result;
        }

        /// <summary>
        /// Sets CanSelect to false exactly when ARow &gt; 0 and that row's "menu" flag is true. Row
        /// 0 and rows without the flag stay selectable as far as this handler is concerned.
        /// </summary>
        public void Extent_MvEndlessSelectCell(object Sender, int ACol, int ARow, ref bool CanSelect)
        {
            bool TempBool;

            if (ARow > 0)
            {
                if (MvUtilsUnit.TMvUtil.GetGridCellBoolValue(((MvModelUnit.TGridMd)ExtentView.GetModel("extent-endless")),
                    "menu", ARow) == true)
                {
                    TempBool = true;
                }
                else TempBool = false;
            }
            else TempBool = false;
            
            CanSelect = (!(TempBool == true));
            //Cells should not be selectable with IsMenucell = TRUE
        }

        /// <summary>
        /// Colours the panel and the grid from the colour style. The fixed grid height set here is
        /// replaced by Init, which sets Height - 35, that is 245.
        /// </summary>
        internal void InitVisual()
        {
            ExtentPanel.Color = ColorStyleUnit.TColorStyle.GetMainPanelColor(ColorStyleUnit.TColorStyle.hk.bqy);
            ColorStyleUnit.TColorStyle.InitEndless(ColorStyleUnit.TColorStyle.hk.bqy, Extent_MvEndless);
            Extent_MvEndless.Height = 178;
            Extent_MvEndless.Width = 385;
        }
        /// <summary>
        /// When the owner is a windowed control, the frame takes the owner's bounds and parent and
        /// becomes visible. A null owner, or one of any other kind, leaves the frame without a
        /// parent.
        /// </summary>
        public TExtentEndlessFrame(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
            FOwner = AOwner;
            if ((AOwner != null) && (((object)AOwner) is Borland.Vcl.TWinControl))
            {
                BoundsRect = ((Borland.Vcl.TControl)(((object)AOwner) as Borland.Vcl.TWinControl)).BoundsRect;
                Parent = ((object)AOwner) as Borland.Vcl.TWinControl;
                Visible = true;
            }
        }

        /// <summary>
        /// The storage must be a TAuditStorageUnit: with any other type the 'as' cast gives null,
        /// and reading ModelManager then throws NullReferenceException. Returns the new frame
        /// height, 280, so the caller can lay out the frames that follow.
        /// </summary>
        public int Init(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvViewUnit.TView View, bool EndlessEnabled)
        {
            FAppStorageUnit = AppStorageUnit;
            ExtentView.ModelManager = (((object)FAppStorageUnit) as AuditStorageUnit.TAuditStorageUnit).ModelManager;
            // Together with the model name "extent-endless", this is the same absolute path that
            // GetExtentGrid looks up.
            ExtentView.BaseAddress = "/root/years[1]/fundamentaldata/AssignmentEntry";

            InitVisual();

            FView = View;

            // EndlessEnabled is applied only to the checkbox. Its Enabled state also decides, in
            // the draw handler, whether column 1 gets the disabled colour.
            ExtentChkBox_MvCheckBox.Enabled = EndlessEnabled;
            // The label is connected to the caller's view rather than to ExtentView.
            MvLabel1.ReconnectToView(FView);
            Height = 280;
            Extent_MvEndless.Height = Height - 35;
            return Height;
        }

        /// <summary>
        /// Appends one grid row for each "item" child of "list". Values go to row i, counted from
        /// 0, so they land in the appended rows only when the grid starts empty. Self and
        /// AppStorageUnit are not read here. An empty name or a null stream does nothing.
        /// </summary>
        public static void LoadTemplateFile(TExtentEndlessFrame.MetaTExtentEndlessFrame Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, [System.Runtime.InteropServices.In] string TemplateName, MvModelUnit.TMd FormMd)
        {
            // FormMd must already hold the grid, which EstablishModels adds before it calls this
            // method. Otherwise gMd is null and the first item throws.
            MvModelUnit.TGridMd gMd = (MvModelUnit.TGridMd)FormMd.FindModel("extent-endless", false);
            
            if (!string.IsNullOrEmpty(TemplateName))
            {
                Borland.Vcl.TStream stream = TemplatesUnit.TTemplateHandler.GetDataStreamFromFile(TemplateName);

                if (stream != null)
                {
                    try
                    {
                        Borland.Vcl.IXMLDocument dd = new Borland.Vcl.TXMLDocument((System.ComponentModel.Component)null);
                        dd.SetOptions(0);
                        // Added 2005-02-28, (warning ^C^M characters and byte order mark (FEFF) in text)
                        dd.SetParseOptions(Borland.Vcl.TParseOptions.poPreserveWhiteSpace);
                        dd.LoadFromStream(stream, Borland.Vcl.TXMLEncodingType.xetUnknown);

                        if (dd.GetDocumentElement() != null)
                        {
                            int i;
                            // A missing "metadata" node only makes Get return empty strings. A
                            // missing "list" node throws, because GetChildNodes is called on it
                            // directly.
                            Borland.Vcl.IXMLNode MdNode = dd.GetDocumentElement().GetChildNodes().FindNode("metadata", "");
                            // The id and extent-caption values are written only when FormMd has a
                            // model of that name, and that model is cast to a string model.
                            MvModelUnit.TMd Md = FormMd.FindModel("id", false);
                            if (Md != null)
                            {
                                ((MvModelUnit.TStrMd)Md).Value = Get(MdNode, "id");
                            }
                            Md = FormMd.FindModel("extent-caption", false);
                            if (Md != null)
                            {
                                ((MvModelUnit.TStrMd)Md).Value = Get(MdNode, "extent-caption");
                            }
                            i = 0;
                            MdNode = dd.GetDocumentElement().GetChildNodes().FindNode("list", "");
                            Borland.Vcl.IXMLNode ChNode = MdNode.GetChildNodes().First();

                            if (ChNode != null)
                            {
                                do
                                {
                                    // Sibling nodes that are not "item" are skipped and do not
                                    // advance i; these include the whitespace text nodes kept by
                                    // poPreserveWhiteSpace.
                                    if (ChNode.GetLocalName() == "item")
                                    {
                                        // The column indices follow the order set in
                                        // EstablishModels. Column 0 id takes "id", column 1 menu
                                        // is true only for the exact text "t", column 2
                                        // labeltext-edit takes "caption", and column 3 description
                                        // takes "text".
                                        gMd.AddRow();
                                        ((MvModelUnit.TStrMd)((MvModelUnit.TColMd)((MvModelUnit.TMd)gMd).GetModel(0)).get_Value(i)).Value = Get(ChNode, "id");
                                        ((MvModelUnit.TBoolMd)((MvModelUnit.TColMd)((MvModelUnit.TMd)gMd).GetModel(1)).get_Value(i)).Value =
                                            (Get(ChNode, "menu") == "t");
                                        ((MvModelUnit.TStrMd)((MvModelUnit.TColMd)((MvModelUnit.TMd)gMd).GetModel(2)).get_Value(i)).Value =
                                            Get(ChNode, "caption");
                                        ((MvModelUnit.TStrMd)((MvModelUnit.TColMd)((MvModelUnit.TMd)gMd).GetModel(3)).get_Value(i)).Value =
                                            Get(ChNode, "text");
                                        i++;
                                    }
                                    ChNode = ChNode.NextSibling();
                                }
                                while (ChNode != null);
                            }
                        }
                    }
                    finally
                    {
                        // The stream is freed even when parsing or filling throws.
                        stream.Free();
                    }
                }
            }
        }

        /// <summary>
        /// Merges a template into rows that already exist. An item whose trimmed id matches a row's
        /// id only refreshes that row's caption. Otherwise, at position i, a row with an empty id
        /// gets the item's id and caption, and any other row has a new row inserted before it. For
        /// example, ids [A, C] and items A, B, C give A updated, then B inserted at 1, then C
        /// updated at row 2.
        /// </summary>
        public static void UpdateTemplateFile(TExtentEndlessFrame.MetaTExtentEndlessFrame Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, [System.Runtime.InteropServices.In] string TemplateName, MvModelUnit.TMd FormMd)
        {
            MvModelUnit.TGridMd gMd = (MvModelUnit.TGridMd)FormMd.FindModel("extent-endless", false);

            int LastRow;
            
            if (!string.IsNullOrEmpty(TemplateName))
            {
                Borland.Vcl.TStream stream = TemplatesUnit.TTemplateHandler.GetDataStreamFromFile(TemplateName);
                
                if (stream != null)
                {
                    try
                    {
                        string XmlId;
                        Borland.Vcl.IXMLDocument dd = new Borland.Vcl.TXMLDocument((System.ComponentModel.Component)null);
                        dd.SetOptions(0);
                        // Added 2005-02-28, (warning ^C^M characters and byte order mark (FEFF) in text)
                        dd.SetParseOptions(Borland.Vcl.TParseOptions.poPreserveWhiteSpace);
                        dd.LoadFromStream(stream, Borland.Vcl.TXMLEncodingType.xetUnknown);

                        if (dd.GetDocumentElement() != null)
                        {
                            int i;
                            int Row;
                            bool Found;
                            int PrevRow = 0;

                            Borland.Vcl.IXMLNode MdNode = dd.GetDocumentElement().GetChildNodes().FindNode("metadata", "");
                            MvModelUnit.TMd Md = FormMd.FindModel("id", false);
                            if (Md != null)
                            {
                                ((MvModelUnit.TStrMd)Md).Value = Get(MdNode, "id");
                            }
                            Md = FormMd.FindModel("extent-caption", false);
                            if (Md != null)
                            {
                                ((MvModelUnit.TStrMd)Md).Value = Get(MdNode, "extent-caption");
                            }
                            i = 0;
                            MdNode = dd.GetDocumentElement().GetChildNodes().FindNode("list", "");
                            Borland.Vcl.IXMLNode ChNode = MdNode.GetChildNodes().First();

                            if (ChNode != null)
                            {
                                do
                                {
                                    if (ChNode.GetLocalName() == "item")
                                    {
                                        // The trimmed id is used only for matching; the rows
                                        // written below store Get's untrimmed value.
                                        XmlId = Borland.Vcl.Units.SysUtils.Trim(Get(ChNode, "id"));
                                        // Read again for each item, because inserting rows grows
                                        // the grid.
                                        LastRow = ((MvModelUnit.TColMd)((MvModelUnit.TMd)gMd).GetModel(0)).RowCount();
                                        // Only replace "Text" for matching rows. New rows are added.
                                        // Find row with same id as current item.
                                        Row = 0;
                                        Found = false;

                                        // An empty id never matches, so that item always takes the
                                        // positional branch.
                                        if (XmlId != "")
                                        {
                                            // The search stops at the first match, so PrevRow
                                            // keeps the lowest matching row.
                                            while ((!Found) && (Row < LastRow))
                                            {
                                                if (((MvModelUnit.TStrMd)((MvModelUnit.TColMd)((MvModelUnit.TMd)gMd).GetModel(0)).get_Value(Row)).Value == XmlId)
                                                {
                                                    PrevRow = Row;
                                                    Found = true;
                                                }
                                                Row++;
                                            }
                                        }

                                        if (!Found)
                                        {
                                            string CheckItemID;
                                            // When i is not below LastRow, CheckItemID gets a
                                            // non-empty value so the insert branch runs; for i
                                            // equal to LastRow, that inserts at the end.
                                            if (i < LastRow)
                                            {
                                                CheckItemID = ((MvModelUnit.TStrMd)((MvModelUnit.TColMd)((MvModelUnit.TMd)gMd).GetModel(0)).get_Value(i)).Value;
                                            }
                                            else CheckItemID = "dommy";

                                            // A row at position i with an empty id is reused. Only
                                            // its id and caption are written, and its menu flag
                                            // and text stay as they were.
                                            if (string.IsNullOrEmpty(CheckItemID))
                                            {
                                                ((MvModelUnit.TStrMd)((MvModelUnit.TColMd)((MvModelUnit.TMd)gMd).GetModel(0)).get_Value(i)).Value = Get(ChNode, "id");
                                                ((MvModelUnit.TStrMd)((MvModelUnit.TColMd)((MvModelUnit.TMd)gMd).GetModel(2)).get_Value(i)).Value = Get(ChNode, "caption");
                                            }
                                            else
                                            {
                                                // The new row goes in at the item's position in the
                                                // template, and the existing rows move down.
                                                gMd.InsertRow(i);
                                                ((MvModelUnit.TStrMd)((MvModelUnit.TColMd)((MvModelUnit.TMd)gMd).GetModel(0)).get_Value(i)).Value = Get(ChNode, "id");
                                                ((MvModelUnit.TBoolMd)((MvModelUnit.TColMd)((MvModelUnit.TMd)gMd).GetModel(1)).get_Value(i)).Value = Get(ChNode, "menu") == "t";
                                                ((MvModelUnit.TStrMd)((MvModelUnit.TColMd)((MvModelUnit.TMd)gMd).GetModel(2)).get_Value(i)).Value = Get(ChNode, "caption");
                                                ((MvModelUnit.TStrMd)((MvModelUnit.TColMd)((MvModelUnit.TMd)gMd).GetModel(3)).get_Value(i)).Value = Get(ChNode, "text");
                                            }
                                        }
                                        else
                                        {
                                            // Always get captions - in case they have been updated
                                            ((MvModelUnit.TStrMd)((MvModelUnit.TColMd)((MvModelUnit.TMd)gMd).GetModel(2)).get_Value(PrevRow)).Value = Get(ChNode, "caption");
                                        }
                                        // i advances once per item, matched or not, so it follows
                                        // the item's position in the template.
                                        i++;
                                    }
                                    ChNode = ChNode.NextSibling();
                                }
                                while (ChNode != null);
                            }
                        }
                    }
                    finally
                    {
                        stream.Free();
                    }
                }
            }
        }

        /// <summary>
        /// Builds the grid model, adds it and an empty "extent-caption" string under aModel, then
        /// fills the grid from XclFileName + ".xcl". Nothing happens when AppStorageUnit is null,
        /// and a storage of any type other than TAuditStorageUnit throws InvalidCastException.
        /// </summary>
        public static void EstablishModels(TExtentEndlessFrame.MetaTExtentEndlessFrame Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvModelUnit.TMd aModel, String XclFileName)
        {
            // Adds the model structure to the model
            if (AppStorageUnit != null)
            {
                MvModelUnit.TGridMd temp;

                AuditStorageUnit.TAuditStorageUnit AuditStorage = (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;

                MvModelUnit.TMd Md = aModel;
                // The order of the columns fixes the indices that the template code uses: 0 id, 1
                // menu, 2 labeltext-edit, 3 description. The template code never touches col-note,
                // chkbox or ref.
                temp = new MvModelUnit.TGridMd("extent-endless", "");
                ((MvModelUnit.TMd)temp).AddModel(new MvModelUnit.TColMd("id", new MvModelUnit.TStrMd("", "")), true);
                ((MvModelUnit.TMd)temp).AddModel(new MvModelUnit.TColMd("menu", new MvModelUnit.TBoolMd("", true, true)), true);
                ((MvModelUnit.TMd)temp).AddModel(new MvModelUnit.TColMd("labeltext-edit", new MvModelUnit.TStrMd("", "")), true);
                ((MvModelUnit.TMd)temp).AddModel(new MvModelUnit.TColMd("description", new MvModelUnit.TStrMd("", "")), true);
                ((MvModelUnit.TMd)temp).AddModel(new MvModelUnit.TColMd("col-note", new MvModelUnit.TStrMd("", "")), true);
                ((MvModelUnit.TMd)temp).AddModel(new MvModelUnit.TColMd("chkbox", new MvModelUnit.TStrMd("", "")), true);
                ((MvModelUnit.TMd)temp).AddModel(new MvModelUnit.TColMd("ref", new MvModelUnit.TStrMd("", "")), true);
                // The grid has to be registered under aModel before LoadTemplateFile runs, because
                // that method finds the grid through FormMd.FindModel.
                AuditStorage.ModelManager.AddModel(aModel, temp);
                
                AuditStorage.ModelManager.AddModel(aModel, new MvModelUnit.TStrMd("extent-caption", ""));

                // Read template xcl file

                LoadTemplateFile(Self, AppStorageUnit, XclFileName + ".xcl", aModel);
                
            }
        }

        /// <summary>
        /// Looks the grid up by its absolute path through the audit storage's model manager.
        /// Returns null when no model sits at that address; a model of another type there throws on
        /// the cast.
        /// </summary>
        public static MvModelUnit.TGridMd GetExtentGrid(TExtentEndlessFrame.MetaTExtentEndlessFrame Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            //load extent grid
            MvModelUnit.TMd Md = ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).ModelManager.GetModelWithAddress("/root/years[1]/fundamentaldata/AssignmentEntry/extent-endless");
            if (Md != null)
            {
                return (MvModelUnit.TGridMd)Md;
            }
            else
            {
                return null;
            }

        }

        static TExtentEndlessFrame()
        {
            // Forces the unit's class constructor to run before the frame type is first used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ExtentEndlessFrameUnit.Units.ExtentEndlessFrameUnit).TypeHandle);
        }

        /// <summary>
        /// Returns the text of ParentNode's child named NodeName, passed through TXml.FilterCrLf
        /// with a new TRecordEntry. A null parent or a missing child gives "", so a missing "menu"
        /// value reads as false.
        /// </summary>
        private static string Get(Borland.Vcl.IXMLNode ParentNode, [System.Runtime.InteropServices.In] string NodeName)
        {
            string Result = "";
            if (ParentNode != null)
            {
                Borland.Vcl.IXMLNode Node = ParentNode.GetChildNodes().FindNode(NodeName, "");
                if (Node != null)
                    Result = MvModelUnit.TXml.FilterCrLf(new MvModelUnit.TXml.TRecordEntry(), Node.GetText());
            }
            return Result;
        }
    }
}
