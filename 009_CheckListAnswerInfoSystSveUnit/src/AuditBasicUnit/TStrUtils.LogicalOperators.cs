using System;
using System.Collections.Generic;
using System.Text;

namespace AuditBasicUnit
{
    public partial class TStrUtils
    {
        static readonly Dictionary<string, string> FOurLogicalOperators = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "OCH", "AND" }, { "OG", "AND" },
            { "ELLER", "OR" },
            { "INTE", "NOT" }, { "IKKE", "NOT" }
        };

        /// <summary>
        /// A search text with the program's logical operators (the words the user types: och/og, eller, inte/ikke, in any
        /// case) turned into SQL's (AND, OR, NOT); the other words, and whatever stands between double quotes, are kept as
        /// they are, one space between each.
        /// </summary>
        public static string TransformOurLogicalOperatorsToSql(string Text)
        {
            List<string> Words = new List<string>();
            StringBuilder Word = new StringBuilder();
            bool Quoted = false;
            foreach (char C in Text ?? "")
            {
                if (C == '"')
                    Quoted = !Quoted;
                if (char.IsWhiteSpace(C) && !Quoted)
                {
                    if (Word.Length > 0)
                        Words.Add(Word.ToString());
                    Word.Length = 0;
                }
                else
                    Word.Append(C);
            }
            if (Word.Length > 0)
                Words.Add(Word.ToString());
            for (int I = 0; I < Words.Count; I++)
            {
                string Operator;
                if (FOurLogicalOperators.TryGetValue(Words[I], out Operator))
                    Words[I] = Operator;
            }
            return string.Join(" ", Words.ToArray());
        }
    }
}
