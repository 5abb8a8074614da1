using System.Collections.Generic;
using MvModelUnit;
using ReTypes;

namespace PrintOwnReportUnit
{
    /// <summary>One note of an own report: the memo's caption and text, and its three report flags as the form holds them.</summary>
    [Borland.Delphi.TUnitName("PrintOwnReportUnit")]
    public class TOwnReportNote
    {
        public string Caption;
        public string Text;
        public bool[] Checks;
    }

    /// <summary>The page of one form in an own report: the form's caption and the notes the form adds (AddOwnReportData).</summary>
    [Borland.Delphi.TUnitName("PrintOwnReportUnit")]
    public class TOwnReportPage
    {
        internal string FCaption;
        internal readonly List<TOwnReportNote> FNotes = new List<TOwnReportNote>();

        public TOwnReportPage(string Caption)
        {
            FCaption = Caption ?? "";
        }

        public string Caption
        {
            get { return FCaption; }
        }

        public int NoteCount
        {
            get { return FNotes.Count; }
        }

        public TOwnReportNote get_Notes(int Index)
        {
            return FNotes[Index];
        }

        /// <summary>
        /// Adds the memo at MemoAddress of Model, under Caption, with its three report flags (the check boxes at
        /// CbAddresses), when the report takes texts of the kind Option; an empty memo adds nothing.
        /// </summary>
        public void AddNoteCb3(string Caption, TMd Model, string MemoAddress, string[] CbAddresses, TReportIncludeNCOption Option, TReportIncludeNCOptions Options)
        {
            if ((Options & (TReportIncludeNCOptions)(1 << (int)Option)) == 0)
                return;
            TStrMd Memo = Model.GetModelWithAddress(MemoAddress) as TStrMd;
            if (Memo == null || Memo.Value.Trim() == "")
                return;
            bool[] Checks = new bool[3];
            for (int I = 0; I < 3 && I < CbAddresses.Length; I++)
            {
                TBoolMd Cb = Model.GetModelWithAddress(CbAddresses[I]) as TBoolMd;
                Checks[I] = Cb != null && Cb.Value;
            }
            FNotes.Add(new TOwnReportNote { Caption = Caption, Text = Memo.Value, Checks = Checks });
        }
    }
}
