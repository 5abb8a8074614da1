// Stand-in for Borland.Vcl's TRichEdit (ComCtrls): a memo that holds the character attributes of its selection and default text
// and replaces its selection through SelText (TCustomEdit's); Lines load and save as plain text (no rich-text format is written or drawn).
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
    }
}
