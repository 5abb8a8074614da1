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
