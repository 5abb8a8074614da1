// Stand-in for Borland.Vcl's TRichEdit (ComCtrls): a memo that holds the character attributes of its selection and default text
// and replaces its selection through SelText; Lines load and save as plain text (no rich-text format is written or drawn).
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TRichEdit : TMemo
    {
        readonly TTextAttributes FSelAttributes = new TTextAttributes();
        readonly TTextAttributes FDefAttributes = new TTextAttributes();

        public bool PlainText;
        public bool HideSelection = true;

        public TRichEdit(Component AOwner) : base(AOwner) { }

        public TTextAttributes SelAttributes { get { return FSelAttributes; } }

        public TTextAttributes DefAttributes { get { return FDefAttributes; } }

        /// <summary>The selected text; setting it replaces the selection and leaves the caret after the new text.</summary>
        public string SelText
        {
            get { return Text.Substring(SelStart, SelLength); }
            set
            {
                string S = Text;
                int Start = SelStart;
                Text = S.Substring(0, Start) + (value ?? "") + S.Substring(Start + SelLength);
                SelStart = Start + (value ?? "").Length;
            }
        }

        public void Clear()
        {
            Text = "";
        }
    }
}
