using System.Collections.Generic;
using Borland.Vcl;

namespace AccountClaimConnectionUnit
{
    /// <summary>A form's memo as it is listed: the caption of the form and the text (TFormMemoList.cs holds the class reference).</summary>
    public partial class TFormMemo
    {
        internal string FFormCaption;
        internal string FMemo;

        public TFormMemo(string FormCaption, string Memo)
        {
            FFormCaption = FormCaption;
            FMemo = Memo;
        }

        public string FormCaption
        {
            get { return FFormCaption; }
        }

        public string Memo
        {
            get { return FMemo; }
        }

        public partial class Meta
        {
            public static Meta Instance;
        }
    }

    /// <summary>
    /// Memos of several forms, each under the caption of its form, in the order they were added; shown in a memo or a
    /// rich edit (the captions in bold there) or given as lines: a form's caption, then its memo's lines.
    /// </summary>
    public partial class TFormMemoList
    {
        readonly List<TFormMemo> FItems = new List<TFormMemo>();

        public TFormMemoList()
        {
        }

        public void Add(string FormCaption, string Memo)
        {
            FItems.Add(new TFormMemo(FormCaption, Memo));
        }

        public int FormCount
        {
            get { return FItems.Count; }
        }

        public string this[int I]
        {
            get { return FItems[I].FormCaption; }
        }

        public string get_Memos(int I)
        {
            return FItems[I].Memo;
        }

        public void FillControl(TMemo Memo, bool Clear = true)
        {
            TStringList Lines = new TStringList();
            FillControl(Lines, true);
            Memo.Text = Clear || Memo.Text == "" ? Lines.Text : Memo.Text + "\r\n" + Lines.Text;
        }

        public void FillControl(TRichEdit RichEdit, int FontSize, bool Clear = true)
        {
            if (Clear)
                RichEdit.Clear();
            foreach (TFormMemo Item in FItems)
            {
                RichEdit.SelStart = RichEdit.Text.Length;
                RichEdit.SelLength = 0;
                RichEdit.SelAttributes.Size = FontSize;
                RichEdit.SelAttributes.Style = TFontStyles.fsBold;
                RichEdit.SelText = (RichEdit.Text == "" ? "" : "\r\n") + Item.FormCaption + "\r\n";
                RichEdit.SelAttributes.Style = 0;
                RichEdit.SelText = Item.Memo;
            }
        }

        public void FillControl(TStringList StringList, bool Clear = true)
        {
            if (Clear)
                StringList.Clear();
            foreach (TFormMemo Item in FItems)
            {
                StringList.Add(Item.FormCaption);
                TStringList MemoLines = new TStringList();
                MemoLines.Text = Item.Memo ?? "";
                for (int I = 0; I < MemoLines.Count; I++)
                    StringList.Add(MemoLines.get_Strings(I));
            }
        }

        public void Dispose()
        {
            FItems.Clear();
        }

        public partial class Meta
        {
            public static Meta Instance;
        }
    }
}
