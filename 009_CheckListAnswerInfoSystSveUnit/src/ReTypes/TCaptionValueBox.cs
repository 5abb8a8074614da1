namespace ReTypes
{
    /// <summary>A text of a form with the caption it is shown under.</summary>
    [Borland.Delphi.TUnitName("ReTypes")]
    public class TCaptionValueBox
    {
        public string Caption;
        public string StrValue;

        public TCaptionValueBox(string Caption, string StrValue)
        {
            this.Caption = Caption ?? "";
            this.StrValue = StrValue ?? "";
        }

        public void Free()
        {
        }
    }
}
