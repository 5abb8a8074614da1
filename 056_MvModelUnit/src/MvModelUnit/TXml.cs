namespace MvModelUnit
{
    /// <summary>What the models do with the text of XML nodes they read.</summary>
    [Borland.Delphi.TUnitName("MvModelUnit")]
    public class TXml
    {
        /// <summary>What a reader keeps of the entry it reads (nothing the filter needs yet).</summary>
        public struct TRecordEntry
        {
        }

        /// <summary>
        /// The text with each line break (CR, LF or CR LF; XML reading leaves only LF) as CR LF, as the edits show it.
        /// </summary>
        public static string FilterCrLf(TRecordEntry Entry, string Text)
        {
            if (string.IsNullOrEmpty(Text))
                return "";
            return Text.Replace("\r\n", "\n").Replace('\r', '\n').Replace("\n", "\r\n");
        }
    }
}
