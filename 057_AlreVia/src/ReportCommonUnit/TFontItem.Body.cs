/*
 * Holds one report font's settings in public fields; the parameterless constructor starts from
 * Arial at 10 points, and the full one sets every field, with colour at its default and
 * DefaultFontRef empty when they are left out.
 */
using Borland.Delphi;
using Borland.Vcl;

namespace ReportCommonUnit
{
    /// <summary>A report font under its alias (Id): face, size in points, style and colour.</summary>
    public partial class TFontItem
    {
        public string Id;
        public string Name;
        public int Size;
        public TFontStyles Style;
        public TColor Color;
        public string DefaultFontRef;

        public TFontItem()
        {
            // Id stays null here, and TFontList.Add keys its dictionary on Id, which rejects a
            // null key.
            Name = "Arial";
            Size = 10;
        }

        public TFontItem(string Id, string Name, int Size, TFontStyles Style, TColor Color = default(TColor), string DefaultFontRef = "")
        {
            this.Id = Id;
            this.Name = Name;
            this.Size = Size;
            this.Style = Style;
            this.Color = Color;
            this.DefaultFontRef = DefaultFontRef;
        }

        public partial class aj
        {
            public static aj pi;
        }
    }
}
