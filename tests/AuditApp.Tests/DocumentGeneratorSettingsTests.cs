/*
 * Tests for the document generator's page settings node and for table settings edited through the
 * advanced header dialog. The first test writes a node's page bounds as XML, reads them into a new
 * node, and checks that a child node picks them up. The second builds table settings from a small
 * style set and drives the modal dialog through Screen.OnActiveFormChange, via Execute. It checks
 * that Cancel undoes added headers and OK keeps them.
 */
using System;
using Borland.Vcl;
using DGDTableAdvancedHeaderGuideFormUnit;
using DGDTableSettingsMvModelManagerUnit;
using DocumentGeneratorTypes;
using NjXMLStyleManagerUnit;
using TreeNodeDataUnit;
using TreeNodePageSettingsDataUnit;
using Xunit;

namespace AuditApp.Tests
{
    /// <summary>The document generator's page settings nodes and table settings (with the advanced header dialog).</summary>
    public class DocumentGeneratorSettingsTests
    {
        [Fact]
        public void Page_settings_are_stored_as_a_page_master_and_read_back_for_the_nodes_below()
        {
            TTreeNodePageSettingsData Page = new TTreeNodePageSettingsData("{P}");
            // Sizes and margins are given in centimetres.
            Page.PageSettings = new TXMLPageBounds { PageWidthAsCM = 21, PageHeightAsCM = 29.7, LeftMarginAsCM = 2.5, RightMarginAsCM = 2, TopMarginAsCM = 1.5, BottomMarginAsCM = 1.25 };
            IXMLDocument Doc = Borland.Vcl.Units.XmlDoc.NewXMLDocument("1.0");
            Doc.AddChild("styles");
            // Declares the style manager's namespaces on the new document so that the page
            // master's prefixed attributes can be written.
            TNjXMLStyleManager.SetUsedNameSpaces(Doc);
            Page.WriteXML(Doc.GetDocumentElement());
            // Lengths are written with a cm unit, as in page-width="21cm".
            Assert.Contains("page-width=\"21cm\"", Doc.GetXML().Text);

            TTreeNodePageSettingsData Read = new TTreeNodePageSettingsData("{P}");
            // The first child of the root is the element that WriteXML added.
            Read.ReadXML(Doc.GetDocumentElement().GetChildNodes().Get(0));
            TTreeNodeData Text = Read.AddChild(new TTreeNodeData("{T}"));
            // The plain child node has no page settings of its own; GetCurrentBounds gives it
            // those of the page settings node above it, with all six values read back unchanged.
            TXMLPageBounds Bounds = Text.GetCurrentBounds();
            Assert.Equal(new[] { 21, 29.7, 2.5, 2, 1.5, 1.25 }, new[] { Bounds.PageWidthAsCM, Bounds.PageHeightAsCM, Bounds.LeftMarginAsCM, Bounds.RightMarginAsCM, Bounds.TopMarginAsCM, Bounds.BottomMarginAsCM });
            // CreateCopy keeps both the node's type and its page settings.
            Assert.IsType<TTreeNodePageSettingsData>(Read.CreateCopy());
            Assert.Equal(29.7, ((TTreeNodePageSettingsData)Read.CreateCopy()).PageSettings.PageHeightAsCM);
        }

        /// <summary>
        /// Two paragraph styles, Body and Head, and one table-cell style, Grid, all under the style
        /// namespace.
        /// </summary>
        static TNjXMLStyleManager Styles()
        {
            TNjXMLStyleManager Manager = new TNjXMLStyleManager();
            Manager.LoadFromXML("<styles xmlns:style=\"" + TNjXMLStyleManager.StyleNamespaceURI + "\">"
                + "<style:style style:name=\"Body\" style:family=\"paragraph\"/><style:style style:name=\"Grid\" style:family=\"table-cell\"/>"
                + "<style:style style:name=\"Head\" style:family=\"paragraph\"/></styles>");
            return Manager;
        }

        /// <summary>Runs the advanced header dialog; while it is shown, Act plays the user on it.</summary>
        static bool Execute(TDGDTableSettingsMvModelManager Settings, TNjXMLStyleManager Styles, Action<TDGDTableAdvancedHeaderGuideForm> Act)
        {
            // Runs on every change of the active form but acts only on the header dialog; this is
            // how the test reaches a modal dialog while Execute blocks.
            TNotifyEvent Handler = delegate
            {
                TDGDTableAdvancedHeaderGuideForm Form = Borland.Vcl.Units.Forms.Screen.ActiveForm as TDGDTableAdvancedHeaderGuideForm;
                if (Form != null)
                    Act(Form);
            };
            Borland.Vcl.Units.Forms.Screen.OnActiveFormChange += Handler;
            try
            {
                return TDGDTableAdvancedHeaderGuideForm.Execute(Settings, Styles);
            }
            finally
            {
                // Unsubscribed in finally so that the handler does not act on forms shown by later
                // tests.
                Borland.Vcl.Units.Forms.Screen.OnActiveFormChange -= Handler;
            }
        }

        [Fact]
        public void Table_settings_take_the_template_styles_and_the_header_dialog_keeps_or_undoes_its_changes()
        {
            TNjXMLStyleManager StyleManager = Styles();
            TDGDTableSettingsMvModelManager Settings = new TDGDTableSettingsMvModelManager(StyleManager);
            // One column is built: it takes the first paragraph style as its font style and the
            // table-cell style as its cell style, with one advanced header.
            Settings.BuildModel();
            Assert.Equal(1, Settings.ColumnCount);
            Assert.Equal("Body", Settings.get_ColumnFontStyle(0));
            Assert.Equal("Grid", Settings.get_ColumnCellStyle(0));
            Assert.Equal(1, Settings.AdvancedHeaderCount);

            string[] FontStyles = null;
            Assert.False(Execute(Settings, StyleManager, Form =>
            {
                // The font style list holds only the paragraph styles, so Grid is not offered.
                FontStyles = new[] { Form.FontStyleStrMvComboBox.Items[0], Form.FontStyleStrMvComboBox.Items[1] };
                Form.AddButtonClick(Form.AddButton);
                Form.AddButtonClick(Form.AddButton);
                // Two headers are added and then cancelled: Execute returns false and the count
                // goes back to one.
                Form.ModalResult = TModalResult.mrCancel;
            }));
            Assert.Equal(new[] { "Body", "Head" }, FontStyles);
            Assert.Equal(1, Settings.AdvancedHeaderCount);

            Assert.True(Execute(Settings, StyleManager, Form =>
            {
                Form.AddButtonClick(Form.AddButton);
                Form.ModalResult = TModalResult.mrOk;
            }));
            Assert.Equal(2, Settings.AdvancedHeaderCount);
            // The header added with OK sits at index 1 and has one column.
            Assert.Equal(1, Settings.get_AdvancedHeaderColumnCount(1));
        }
    }
}
