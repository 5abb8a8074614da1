using System.Collections.Generic;
using Borland.Delphi;

namespace NjXMLStyleManagerUnit
{
    /// <summary>
    /// A text (character) style: the font settings of TXMLFontStyleUsed, of its own or from its base style. Paragraph
    /// styles are font styles with paragraph settings beside.
    /// </summary>
    [TUnitName("NjXMLStyleManagerUnit")]
    public class TXMLFontStyle : TXMLStyle
    {
        /// <summary>
        /// The style:properties attribute ("namespace|name") of each font setting, by TXMLFontStyleUsed.
        /// </summary>
        internal static readonly string[] cFontProperties = new string[]
        {
            TNjXMLStyleManager.FoNamespaceURI + "|background-color",
            TNjXMLStyleManager.FoNamespaceURI + "|color",
            TNjXMLStyleManager.StyleNamespaceURI + "|font-name",
            TNjXMLStyleManager.FoNamespaceURI + "|font-size",
            TNjXMLStyleManager.FoNamespaceURI + "|font-weight",
            TNjXMLStyleManager.FoNamespaceURI + "|font-style",
            TNjXMLStyleManager.StyleNamespaceURI + "|text-underline"
        };

        public TXMLFontStyle()
        {
        }

        public TXMLFontStyle(string aName, string aBaseStyle)
        {
            FName = aName ?? "";
            SetBaseStyleName(aBaseStyle);
        }

        public override string Family
        {
            get { return "text"; }
        }

        /// <summary>
        /// The style's name.
        /// </summary>
        public string Style
        {
            get { return FName; }
            set { FName = value ?? ""; }
        }

        /// <summary>
        /// The font settings the style has of its own. Setting it drops the own settings not in the set.
        /// </summary>
        public TXMLFontStylesUsed StylesUsed
        {
            get
            {
                TXMLFontStylesUsed Result = 0;
                SortedDictionary<string, string> own = OwnProperties();
                for (int i = 0; i < cFontProperties.Length; i++)
                    if (own.ContainsKey(cFontProperties[i]))
                        Result |= (TXMLFontStylesUsed)(1 << i);
                return Result;
            }
            set
            {
                for (int i = 0; i < cFontProperties.Length; i++)
                    if (((int)value & (1 << i)) == 0)
                        SetProperty(cFontProperties[i], null);
            }
        }

        /// <summary>
        /// Makes aBaseStyle (a style of aStyleManager) the style's base; true when that changed it. The flag is false at
        /// every call (unused).
        /// </summary>
        public bool SetBaseStyle(string aBaseStyle, TNjXMLStyleManager aStyleManager, bool aFlag)
        {
            if (aStyleManager != null)
                FStyleManager = aStyleManager;
            if ((aBaseStyle ?? "") == BaseStyle)
                return false;
            SetBaseStyleName(aBaseStyle);
            return true;
        }

        /// <summary>
        /// The font settings in which the two styles differ (each style's own setting, else its base styles'); the flag
        /// is false at every call (unused).
        /// </summary>
        public TXMLFontStylesUsed FontEqual(TXMLStyle aStyle, bool aFlag)
        {
            TXMLFontStylesUsed Result = 0;
            SortedDictionary<string, string> mine = AllProperties();
            SortedDictionary<string, string> other = aStyle != null ? aStyle.AllProperties() : new SortedDictionary<string, string>();
            for (int i = 0; i < cFontProperties.Length; i++)
            {
                string a, b;
                mine.TryGetValue(cFontProperties[i], out a);
                other.TryGetValue(cFontProperties[i], out b);
                if ((a ?? "") != (b ?? ""))
                    Result |= (TXMLFontStylesUsed)(1 << i);
            }
            return Result;
        }

        /// <summary>
        /// Without aDest: a copy of the style (same kind, name, base and settings). With aDest: the style's name, base
        /// and own font settings are copied into aDest, which is returned.
        /// </summary>
        public TXMLStyle CreateCopy(TXMLFontStyle aDest)
        {
            if (aDest == null)
            {
                TXMLFontStyle Result = (TXMLFontStyle)System.Activator.CreateInstance(GetType());
                Result.FName = FName;
                Result.FElement = (System.Xml.XmlElement)Element.CloneNode(true);
                Result.FStyleManager = FStyleManager;
                return Result;
            }
            aDest.FName = FName;
            aDest.SetBaseStyleName(BaseStyle);
            aDest.FStyleManager = FStyleManager;
            SortedDictionary<string, string> own = OwnProperties();
            foreach (string key in cFontProperties)
            {
                string value;
                own.TryGetValue(key, out value);
                aDest.SetProperty(key, value);
            }
            return aDest;
        }
    }
}
