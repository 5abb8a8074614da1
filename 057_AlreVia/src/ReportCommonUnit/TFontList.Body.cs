using System;
using System.Collections.Generic;
using Borland.Vcl;

namespace ReportCommonUnit
{
    /// <summary>
    /// The report fonts by alias. The standard aliases are a weight letter (N normal, B bold) and a size letter
    /// (S 8, M 10, L 12 points), and H1-H3 for bold headings (16, 14, 12 points).
    /// </summary>
    public partial class TFontList
    {
        public const string cDefaultFont = "NM";

        readonly Dictionary<string, TFontItem> FItems = new Dictionary<string, TFontItem>(StringComparer.OrdinalIgnoreCase);

        public TFontList()
        {
            Add(new TFontItem("NS", "Arial", 8, 0));
            Add(new TFontItem("NM", "Arial", 10, 0));
            Add(new TFontItem("NL", "Arial", 12, 0));
            Add(new TFontItem("BS", "Arial", 8, TFontStyles.fsBold));
            Add(new TFontItem("BM", "Arial", 10, TFontStyles.fsBold));
            Add(new TFontItem("BL", "Arial", 12, TFontStyles.fsBold));
            Add(new TFontItem("H1", "Arial", 16, TFontStyles.fsBold));
            Add(new TFontItem("H2", "Arial", 14, TFontStyles.fsBold));
            Add(new TFontItem("H3", "Arial", 12, TFontStyles.fsBold));
        }

        /// <summary>Adds the font, or replaces the one with the same alias.</summary>
        public void Add(TFontItem Item)
        {
            FItems[Item.Id] = Item;
        }

        /// <summary>The font under the alias; an alias not in the list gives the default font (NM).</summary>
        public TFontItem Find(string Id)
        {
            TFontItem Item;
            if (Id != null && FItems.TryGetValue(Id, out Item))
                return Item;
            return FItems[cDefaultFont];
        }

        public void Free()
        {
            Dispose();
        }

        public virtual void Dispose()
        {
        }

        public partial class ak
        {
            public static ak pj;
        }
    }
}
