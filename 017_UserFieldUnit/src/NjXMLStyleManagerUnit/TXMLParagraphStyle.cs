using System.Collections.Generic;

namespace NjXMLStyleManagerUnit
{
    public partial class TXMLParagraphStyle
    {
        /// <summary>
        /// How many paragraph settings (own or inherited; the font settings are not compared) differ between the two
        /// styles; 0 when they are alike. The flag is false at every call (unused).
        /// </summary>
        public int ParagraphEqual(TXMLStyle aStyle, bool aFlag)
        {
            if (aStyle == null)
                return 1;
            SortedDictionary<string, string> mine = AllProperties();
            SortedDictionary<string, string> other = aStyle.AllProperties();
            foreach (string key in cFontProperties)
            {
                mine.Remove(key);
                other.Remove(key);
            }
            int Result = 0;
            foreach (KeyValuePair<string, string> pair in mine)
            {
                string value;
                if (!other.TryGetValue(pair.Key, out value) || value != pair.Value)
                    Result++;
            }
            foreach (string key in other.Keys)
                if (!mine.ContainsKey(key))
                    Result++;
            return Result;
        }

        /// <summary>
        /// Drops the own font settings that the base styles give alike.
        /// </summary>
        public void ClearInheritedFontStyles()
        {
            TXMLStyle Base = BaseStyleObject();
            if (Base == null)
                return;
            SortedDictionary<string, string> inherited = Base.AllProperties();
            SortedDictionary<string, string> own = OwnProperties();
            foreach (string key in cFontProperties)
            {
                string mine, theirs;
                if (own.TryGetValue(key, out mine) && inherited.TryGetValue(key, out theirs) && mine == theirs)
                    SetProperty(key, null);
            }
        }
    }
}
