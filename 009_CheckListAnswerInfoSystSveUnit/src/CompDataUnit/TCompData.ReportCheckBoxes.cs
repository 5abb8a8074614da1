namespace CompDataUnit
{
    public partial class TCompData
    {
        /// <summary>Captions the three check boxes under a form's conclusion: to the PM, to the letter to the board, to the modified report.</summary>
        public static void SetCbCaption(MvModelViewControlsUnit.TMvCheckBox aToPM, MvModelViewControlsUnit.TMvCheckBox aToLetter, MvModelViewControlsUnit.TMvCheckBox aToModified)
        {
            aToPM.Caption = "Print to PM";
            aToLetter.Caption = "Add to letter";
            aToModified.Caption = "Add to modified report";
        }

        /// <summary>Whether the third check box (to the modified report) is shown; the report generator makes the modified report, so it is.</summary>
        public static bool GetShowThirdCBAddToModified()
        {
            return true;
        }

        /// <summary>Captions the label over a form's conclusion memo.</summary>
        public static void SetConclusionMemoCaption(Borland.Vcl.TLabel aLabel)
        {
            aLabel.Caption = "Conclusion";
        }
    }
}
