// Stand-in for TX Text Control's Selection: start and length of the selected text, its text and character attributes.
namespace TXTextControl
{
    public class Selection
    {
        private readonly TextDocument FDocument;
        private int FStart;
        private int FLength;

        internal Selection(TextDocument Document)
        {
            FDocument = Document;
        }

        /// <summary>First selected character, counted from 0; kept within the text.</summary>
        public int Start
        {
            get { return FStart; }
            set { Select(value, 0); }
        }

        internal int Length
        {
            get { return FLength; }
            set { Select(FStart, value); }
        }

        /// <summary>The selected text; setting it replaces the selection and puts the input position after it.</summary>
        public string Text
        {
            get { return FDocument.Text.Substring(FStart, FLength); }
            set
            {
                string Value = value ?? "";
                FDocument.Replace(FStart, FLength, Value);
                Select(FStart + Value.Length, 0);
            }
        }

        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public bool Strikeout { get; set; }
        public FontUnderlineStyle Underline { get; set; }

        /// <summary>Inserts a document chosen in the control's open dialog; the stand-in has no dialogs, so nothing is chosen.</summary>
        public bool Load(StreamType StreamType, LoadSettings LoadSettings)
        {
            return false;
        }

        internal void Select(int Start, int Length)
        {
            int TextLength = FDocument.Text.Length;
            FStart = System.Math.Max(0, System.Math.Min(Start, TextLength));
            FLength = System.Math.Max(0, System.Math.Min(Length, TextLength - FStart));
        }
    }
}
