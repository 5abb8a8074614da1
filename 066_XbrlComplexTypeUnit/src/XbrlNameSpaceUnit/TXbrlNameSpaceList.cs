using System.Collections.Generic;
using System.Security;
using Borland.Delphi;

namespace XbrlNameSpaceUnit
{
    /// <summary>
    /// The namespaces an instance declares, prefix and URI, in the order added; a prefix is declared once (the first URI
    /// given for it stays).
    /// </summary>
    [TUnitName("XbrlNameSpaceUnit")]
    public class TXbrlNameSpaceList
    {
        internal readonly List<KeyValuePair<string, string>> FList = new List<KeyValuePair<string, string>>();

        public void Add(string aPrefix, string aUri)
        {
            if (IndexOf(aPrefix) < 0)
                FList.Add(new KeyValuePair<string, string>(aPrefix, aUri));
        }

        public int IndexOf(string aPrefix)
        {
            return FList.FindIndex(P => P.Key == aPrefix);
        }

        public int Count
        {
            get { return FList.Count; }
        }

        public string get_Prefixes(int Index)
        {
            return FList[Index].Key;
        }

        public string get_Uris(int Index)
        {
            return FList[Index].Value;
        }

        /// <summary>The declarations as attributes of the document's html element: xmlns:ix="..." xmlns:xbrli="..." ...</summary>
        public string GetNSHtmlAttributes()
        {
            List<string> Result = new List<string>();
            foreach (KeyValuePair<string, string> P in FList)
                Result.Add("xmlns:" + P.Key + "=\"" + SecurityElement.Escape(P.Value) + "\"");
            return string.Join(" ", Result.ToArray());
        }
    }
}

namespace XbrlNameSpaceUnit.Units
{
    [TUnitName("XbrlNameSpaceUnit")]
    public sealed class XbrlNameSpaceUnit
    {
    }
}
