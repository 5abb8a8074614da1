using System.Text;
using Borland.Vcl;
using Cyvevia.Engines.Delf.Base;

namespace DelfEncodedUnit
{
    /// <summary>
    /// Reads the engine's encoded values: a list is "[item,item,…]", a string item is quoted
    /// ("a ""b"""), a date or an ssn is "&lt;&lt;…&gt;&gt;".
    /// </summary>
    public partial class TEncodedParser
    {
        /// <summary>The items of an encoded list in a new string list (the caller frees it).</summary>
        public static TStringList ParseAsStringList(string Encoded, bool RemoveQuotes, bool RemoveDateAndSsnSyntax)
        {
            TStringList Result = new TStringList();
            ParseAsStringList(Result, Encoded, RemoveQuotes, RemoveDateAndSsnSyntax);
            return Result;
        }

        /// <summary>
        /// Fills Strings (cleared first) with the items of an encoded list; a value without list
        /// brackets is one item, an empty value or "[]" none. RemoveQuotes takes the quotes off
        /// string items, RemoveDateAndSsnSyntax the brackets off dates and ssns.
        /// </summary>
        public static void ParseAsStringList(TStrings Strings, string Encoded, bool RemoveQuotes, bool RemoveDateAndSsnSyntax)
        {
            Strings.Clear();
            string Text = (Encoded ?? "").Trim();
            if (Text.StartsWith("[") && Text.EndsWith("]"))
                Text = Text.Substring(1, Text.Length - 2);
            if (Text.Trim().Length == 0)
                return;
            StringBuilder Item = new StringBuilder();
            bool InQuotes = false;
            int Depth = 0;
            for (int I = 0; I < Text.Length; I++)
            {
                char C = Text[I];
                if (C == '"')
                    InQuotes = !InQuotes;
                else if (!InQuotes && (C == '[' || C == '('))
                    Depth++;
                else if (!InQuotes && (C == ']' || C == ')'))
                    Depth--;
                else if (!InQuotes && Depth == 0 && C == ',')
                {
                    Strings.Add(MakeItem(Item.ToString(), RemoveQuotes, RemoveDateAndSsnSyntax));
                    Item.Length = 0;
                    continue;
                }
                Item.Append(C);
            }
            Strings.Add(MakeItem(Item.ToString(), RemoveQuotes, RemoveDateAndSsnSyntax));
        }

        /// <summary>
        /// The items of an encoded tuple "(item,item,…)" in a new string list (the caller frees it),
        /// read as the items of a list.
        /// </summary>
        public static TStringList ParseTupleAsStringList(string Encoded, bool RemoveQuotes, bool RemoveDateAndSsnSyntax)
        {
            string Text = (Encoded ?? "").Trim();
            if (Text.StartsWith("(") && Text.EndsWith(")"))
                Text = Text.Substring(1, Text.Length - 2);
            return ParseAsStringList("[" + Text + "]", RemoveQuotes, RemoveDateAndSsnSyntax);
        }

        /// <summary>The list without its brackets ("[3,5]" -> "3,5"); a value that is no list comes back as it is.</summary>
        public static string RemoveListSyntax(string Encoded)
        {
            string Text = (Encoded ?? "").Trim();
            return Text.StartsWith("[") && Text.EndsWith("]") ? Text.Substring(1, Text.Length - 2) : Text;
        }

        /// <summary>
        /// Adds the numbers of a comma separated enclosure list ("3,5") to List, after clearing it
        /// when ClearList is set; items that are no number are passed over.
        /// </summary>
        public static void MakeEnclosureList(string Enclosures, DelfTypesUnit.TDelfInstanceList List, bool ClearList)
        {
            if (ClearList)
                List.Clear();
            foreach (string Item in (Enclosures ?? "").Split(','))
            {
                int No;
                if (int.TryParse(Item.Trim(), out No))
                    List.Add(No);
            }
        }

        /// <summary>The numbers of the list, comma separated ("3,5,7").</summary>
        public static string MakeListEnclosureStr(DelfTypesUnit.TDelfInstanceList List)
        {
            StringBuilder Result = new StringBuilder();
            for (int I = 0; I < List.Count; I++)
            {
                if (I > 0)
                    Result.Append(',');
                Result.Append(List.get_Instance(I));
            }
            return Result.ToString();
        }

        static string MakeItem(string Item, bool RemoveQuotes, bool RemoveDateAndSsnSyntax)
        {
            string Result = Item.Trim();
            if (RemoveQuotes && Result.Length >= 2 && Result[0] == '"' && Result[Result.Length - 1] == '"')
                Result = Result.Substring(1, Result.Length - 2).Replace("\"\"", "\"");
            if (RemoveDateAndSsnSyntax)
                Result = EncodedParser.RemoveDateAndSsnSyntax(Result);
            return Result;
        }
    }
}
