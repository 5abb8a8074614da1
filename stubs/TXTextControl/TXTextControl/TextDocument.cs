// Stand-in for the document behind TX Text Control's text controls (no TX type of that name): text as loaded or typed, sections, images, tables, targets, selection and undo steps; nothing is laid out or rendered.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;

namespace TXTextControl
{
    internal class TextDocument
    {
        private readonly Stack<string> FUndo = new Stack<string>();
        private string FText = "";

        public TextDocument()
        {
            Reset();
            Selection = new Selection(this);
            MainText = new MainText(this);
        }

        /// <summary>Raised after every change of the document.</summary>
        public event Action Changed;

        public string Text { get { return FText; } }

        public Selection Selection { get; }
        public MainText MainText { get; }
        public SectionCollection Sections { get; private set; }
        public HeaderFooterCollection HeadersAndFooters { get; private set; }
        public ImageCollection Images { get; private set; }
        public TableCollection Tables { get; private set; }
        public DocumentTargetCollection DocumentTargets { get; private set; }

        /// <summary>The input position: the selection's start, counted from 0.</summary>
        public int InputTextPosition { get { return Selection.Start; } }

        public bool CanUndo { get { return FUndo.Count > 0; } }

        public void Reset()
        {
            FText = "";
            FUndo.Clear();
            Sections = new SectionCollection(this);
            HeadersAndFooters = new HeaderFooterCollection(Sections);
            Images = new ImageCollection(OnChanged);
            Tables = new TableCollection(OnChanged);
            DocumentTargets = new DocumentTargetCollection();
            Selection?.Select(0, 0);
        }

        /// <summary>Replaces the characters from Start (from 0) on, Length of them, by Value.</summary>
        public void Replace(int Start, int Length, string Value)
        {
            Start = Math.Max(0, Math.Min(Start, FText.Length));
            Length = Math.Max(0, Math.Min(Length, FText.Length - Start));
            FUndo.Push(FText);
            FText = FText.Substring(0, Start) + Value + FText.Substring(Start + Length);
            OnChanged();
        }

        public void Undo()
        {
            if (FUndo.Count == 0)
                return;
            FText = FUndo.Pop();
            Selection.Select(Math.Min(Selection.Start, FText.Length), 0);
            OnChanged();
        }

        /// <summary>Reads a document file; the content is kept as it stands in the file.</summary>
        public void Load(string FileName, StreamType Type)
        {
            // Every stream type is read as text here, so the markup of an RTF, HTML or XML file
            // stays in the text as characters; TX Text Control converts the file from the given
            // format instead.
            string Content = File.ReadAllText(FileName, Type == StreamType.PlainAnsiText ? Encoding.Default : Encoding.UTF8);
            Reset();
            FText = Content;
            OnChanged();
        }

        public void Save(string FileName, StreamType Type)
        {
            // The text is written out as it stands whatever the stream type, with only the
            // encoding chosen by it, whereas TX Text Control writes the document in that format.
            File.WriteAllText(FileName, FText, Type == StreamType.PlainAnsiText ? Encoding.Default : Encoding.UTF8);
        }

        /// <summary>A form feed starts a new page.</summary>
        public int PageCount
        {
            get
            {
                int Result = 1;
                foreach (char C in FText)
                    if (C == '\f')
                        Result++;
                return Result;
            }
        }

        public int PageAt(int TextPosition)
        {
            int Result = 1;
            for (int I = 0; I < TextPosition && I < FText.Length; I++)
                if (FText[I] == '\f')
                    Result++;
            return Result;
        }

        public int LineAt(int TextPosition)
        {
            int Result = 1;
            for (int I = 0; I < TextPosition && I < FText.Length; I++)
                if (FText[I] == '\n' || FText[I] == '\f')
                    Result++;
            return Result;
        }

        public PageCollection GetPages()
        {
            SectionFormat Format = Sections[1].Format;
            Rectangle Bounds = new Rectangle(0, 0, (int)Format.PageSize.Width, (int)Format.PageSize.Height);
            List<Page> Pages = new List<Page>();
            int Start = 1;
            int Number = 1;
            // Pages end only at form feeds, with every page the size of the first section's page,
            // whereas TX Text Control breaks pages where the laid-out text fills them.
            for (int I = 0; I < FText.Length; I++)
                if (FText[I] == '\f')
                {
                    Pages.Add(new Page(Number, Start, new Rectangle(0, Bounds.Height * (Number - 1), Bounds.Width, Bounds.Height)));
                    Number++;
                    Start = I + 2;
                }
            Pages.Add(new Page(Number, Start, new Rectangle(0, Bounds.Height * (Number - 1), Bounds.Width, Bounds.Height)));
            return new PageCollection(Pages, PageAt(InputTextPosition));
        }

        /// <summary>One line per line break or form feed.</summary>
        public LineCollection GetLines()
        {
            LineCollection Lines = new LineCollection();
            int Start = 0;
            int Page = 1;
            for (int I = 0; I <= FText.Length; I++)
                if (I == FText.Length || FText[I] == '\n' || FText[I] == '\f')
                {
                    Lines.Items.Add(new Line(Lines.Count + 1, Page, FText.Substring(Start, I - Start).TrimEnd('\r')));
                    if (I < FText.Length && FText[I] == '\f')
                        Page++;
                    Start = I + 1;
                }
            return Lines;
        }

        /// <summary>One paragraph per line; Start counts from 1.</summary>
        public ParagraphCollection GetParagraphs()
        {
            List<Paragraph> Paragraphs = new List<Paragraph>();
            int Start = 0;
            for (int I = 0; I <= FText.Length; I++)
                if (I == FText.Length || FText[I] == '\n' || FText[I] == '\f')
                {
                    int End = I < FText.Length ? I + 1 : I;
                    Paragraphs.Add(new Paragraph(Paragraphs.Count + 1, Start + 1, End - Start, Paragraphs.Count + 1));
                    Start = I + 1;
                }
            return new ParagraphCollection(Paragraphs, LineAt(InputTextPosition));
        }

        public InputPosition GetInputPosition(Point Location)
        {
            return new InputPosition(InputTextPosition, PageAt(InputTextPosition), LineAt(InputTextPosition), Location);
        }

        internal void OnChanged()
        {
            Changed?.Invoke();
        }
    }
}
