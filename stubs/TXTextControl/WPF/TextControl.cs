// Stand-in for TX Text Control's WPF TextControl: holds the document and the settings its callers use and raises its events; it lays out and renders nothing and its dialogs are not rebuilt (a dialog method returns without showing one).
using System;
using System.Windows;
using System.Windows.Controls;

namespace TXTextControl.WPF
{
    public class TextControl : Control
    {
        private readonly TextDocument FDocument = new TextDocument();
        private InputPosition FInputPosition;

        public TextControl()
        {
            FDocument.Changed += OnChanged;
            // The document area is the template part named TXPART_Document.
            FrameworkElementFactory Document = new FrameworkElementFactory(typeof(TextControlDocument), "TXPART_Document");
            Template = new ControlTemplate(typeof(TextControl)) { VisualTree = Document };
        }

        // The bars are linked in XAML through bindings, so they are dependency properties.
        public static readonly DependencyProperty ButtonBarProperty = DependencyProperty.Register("ButtonBar", typeof(ButtonBar), typeof(TextControl));
        public static readonly DependencyProperty RulerBarProperty = DependencyProperty.Register("RulerBar", typeof(RulerBar), typeof(TextControl));
        public static readonly DependencyProperty VerticalRulerBarProperty = DependencyProperty.Register("VerticalRulerBar", typeof(RulerBar), typeof(TextControl));
        public static readonly DependencyProperty StatusBarProperty = DependencyProperty.Register("StatusBar", typeof(StatusBar), typeof(TextControl));

        public ButtonBar ButtonBar { get { return (ButtonBar)GetValue(ButtonBarProperty); } set { SetValue(ButtonBarProperty, value); } }
        public RulerBar RulerBar { get { return (RulerBar)GetValue(RulerBarProperty); } set { SetValue(RulerBarProperty, value); } }
        public RulerBar VerticalRulerBar { get { return (RulerBar)GetValue(VerticalRulerBarProperty); } set { SetValue(VerticalRulerBarProperty, value); } }
        public StatusBar StatusBar { get { return (StatusBar)GetValue(StatusBarProperty); } set { SetValue(StatusBarProperty, value); } }

        /// <summary>Raised after every change of the document.</summary>
        public event EventHandler Changed;

        /// <summary>Raised before the text's context menu opens.</summary>
        public event EventHandler<TextContextMenuEventArgs> TextContextMenuOpening;

        public Selection Selection { get { return FDocument.Selection; } }
        public SectionCollection Sections { get { return FDocument.Sections; } }
        public HeaderFooterCollection HeadersAndFooters { get { return FDocument.HeadersAndFooters; } }
        public TableCollection Tables { get { return FDocument.Tables; } }
        public ImageCollection Images { get { return FDocument.Images; } }
        public DocumentTargetCollection DocumentTargets { get { return FDocument.DocumentTargets; } }
        public LineCollection Lines { get { return FDocument.GetLines(); } }
        public ParagraphCollection Paragraphs { get { return FDocument.GetParagraphs(); } }
        public TextCharCollection TextChars { get { return new TextCharCollection(FDocument.Text); } }
        public TextPartCollection TextParts { get { return new TextPartCollection(FDocument); } }

        /// <summary>The margins of the section at the input position.</summary>
        public PageMargins PageMargins { get { return Sections.GetItem().Format.PageMargins; } }

        public InputFormat InputFormat { get; } = new InputFormat();

        /// <summary>Number of pages.</summary>
        public int Pages { get { return FDocument.PageCount; } }

        public PageCollection GetPages()
        {
            return FDocument.GetPages();
        }

        /// <summary>Setting it keeps the location; without layout no text position can be found under a point.</summary>
        public InputPosition InputPosition
        {
            get { return FDocument.GetInputPosition(FInputPosition?.Location ?? System.Drawing.Point.Empty); }
            set { FInputPosition = value; }
        }

        public Point ScrollLocation { get; set; }
        public int ZoomFactor { get; set; } = 100;
        public bool ControlChars { get; set; }
        public EditMode EditMode { get; set; } = EditMode.Edit;
        public InsertionMode InsertionMode { get; set; } = InsertionMode.Insert;
        public HeaderFooterFrameStyle HeaderFooterFrameStyle { get; set; }

        public bool CanUndo { get { return FDocument.CanUndo; } }

        public void Undo()
        {
            FDocument.Undo();
        }

        public void Load(string FileName, StreamType StreamType, LoadSettings LoadSettings)
        {
            FDocument.Load(FileName, StreamType);
        }

        /// <summary>Loads a document chosen in the control's open dialog; without dialogs nothing is chosen.</summary>
        public bool Load(StreamType StreamType, LoadSettings LoadSettings)
        {
            return false;
        }

        public void Save(string FileName, StreamType StreamType)
        {
            FDocument.Save(FileName, StreamType);
        }

        /// <summary>Saves to a file chosen in the control's save dialog; without dialogs nothing is chosen.</summary>
        public bool Save(StreamType StreamType, SaveSettings SaveSettings)
        {
            return false;
        }

        public void ResetContents()
        {
            FDocument.Reset();
            FDocument.OnChanged();
        }

        public void SelectAll()
        {
            Selection.Start = 0;
            Selection.Length = FDocument.Text.Length;
        }

        /// <summary>Deletes the selection, or the character after the input position.</summary>
        public void Clear()
        {
            if (EditMode == EditMode.ReadOnly)
                return;
            FDocument.Replace(Selection.Start, Math.Max(Selection.Length, 1), "");
        }

        public void Copy()
        {
            if (Selection.Length > 0)
                Clipboard.SetText(Selection.Text);
        }

        public void Cut()
        {
            if (EditMode == EditMode.ReadOnly || Selection.Length == 0)
                return;
            Copy();
            Selection.Text = "";
        }

        public void Paste()
        {
            if (EditMode != EditMode.ReadOnly && Clipboard.ContainsText())
                Selection.Text = Clipboard.GetText();
        }

        public void Find() { }
        public void Replace() { }
        public void FontDialog() { }
        public void ParagraphFormatDialog() { }
        public void TabDialog() { }
        public void TableFormatDialog() { }
        public void SectionFormatDialog(SectionDialogTab Tab) { }

        /// <summary>Prints the document under a job name, through the print dialog when asked; there is no printer here.</summary>
        public void Print(string DocumentName, bool ShowPrintDialog) { }

        protected override void OnContextMenuOpening(ContextMenuEventArgs e)
        {
            TextContextMenuOpening?.Invoke(this, new TextContextMenuEventArgs(ContextMenu));
            base.OnContextMenuOpening(e);
        }

        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
