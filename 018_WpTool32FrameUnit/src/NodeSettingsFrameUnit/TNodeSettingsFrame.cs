using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using DocumentGeneratorTypes;

namespace NodeSettingsFrameUnit
{
    /// <summary>The settings of a template node the node tab edits.</summary>
    [TUnitName("NodeSettingsFrameUnit")]
    public struct TNodeSettingsFrameData
    {
        /// <summary>The node starts on a new page.</summary>
        public bool StartWithPageBreak;
        /// <summary>The node is not broken over pages.</summary>
        public bool NoPageBreak;
        /// <summary>The kind of document the node is for (one of the kinds offered).</summary>
        public string DocumentKind;
        /// <summary>The node belongs to the program's own (system) template.</summary>
        public bool SystemTemplate;
    }

    /// <summary>What the node tab offers: the start on a new page, no page break (for the node or at the cursor), the system template's setting.</summary>
    [TUnitName("NodeSettingsFrameUnit")]
    public struct TNodeSettingsFrameViewOptions
    {
        public bool ShowStartWithPageBreak;
        public TShowNoPageBreak ShowNoPageBreak;
        public bool ShowSystemTemplateSettings;
    }

    /// <summary>Edits the settings of a template node: page breaks, the document kind (from the kinds given), the system template.</summary>
    [TUnitName("NodeSettingsFrameUnit")]
    public class TNodeSettingsFrame : TFrame
    {
        public TCheckBox StartWithPageBreakCheckBox;
        public TCheckBox NoPageBreakCheckBox;
        public TLabel DocumentKindLabel;
        public TComboBox DocumentKindComboBox;
        public TCheckBox SystemTemplateCheckBox;

        public TNodeSettingsFrame(Component AOwner) : base(AOwner)
        {
        }

        public void InitFrame(TNodeSettingsFrameData Data, TStrings DocumentKinds, TNodeSettingsFrameViewOptions ViewOptions)
        {
            StartWithPageBreakCheckBox.Checked = Data.StartWithPageBreak;
            StartWithPageBreakCheckBox.Visible = ViewOptions.ShowStartWithPageBreak;
            NoPageBreakCheckBox.Checked = Data.NoPageBreak;
            NoPageBreakCheckBox.Caption = ViewOptions.ShowNoPageBreak == TShowNoPageBreak.spbAll ? "Ingen sidbrytning i avsnittet" : "Ingen sidbrytning vid mark\u00f6ren";
            DocumentKindComboBox.Items.Clear();
            if (DocumentKinds != null)
                DocumentKindComboBox.Items.AddStrings(DocumentKinds);
            DocumentKindComboBox.ItemIndex = DocumentKindComboBox.Items.IndexOf(Data.DocumentKind ?? "");
            SystemTemplateCheckBox.Checked = Data.SystemTemplate;
            SystemTemplateCheckBox.Visible = ViewOptions.ShowSystemTemplateSettings;
        }

        public void GetData(ref TNodeSettingsFrameData Data)
        {
            Data.StartWithPageBreak = StartWithPageBreakCheckBox.Checked;
            Data.NoPageBreak = NoPageBreakCheckBox.Checked;
            Data.DocumentKind = DocumentKindComboBox.ItemIndex >= 0 ? DocumentKindComboBox.Items.get_Strings(DocumentKindComboBox.ItemIndex) : "";
            Data.SystemTemplate = SystemTemplateCheckBox.Checked;
        }
    }
}
