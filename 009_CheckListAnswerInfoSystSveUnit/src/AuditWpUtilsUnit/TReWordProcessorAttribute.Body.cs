using Borland.Delphi;
using WordProcessorAttributes;

namespace AuditWpUtilsUnit
{
    /// <summary>
    /// The attribute the earlier (Win32) program kept with a word-processor document and its template, as files written
    /// by it still hold it: the template ("mall") it came from (name, file, version, id, caption, type), language and
    /// category, its id in the template (ReWpGuid), its reference, who changed it last and when, whether the document is
    /// bound to a financial year and to which (YearNo: 0 the current one, 1 the one before ...). The conversion moves it
    /// into the program's own attributes and then drops it.
    /// </summary>
    public partial class TReWordProcessorAttribute
    {
        /// <summary>The id the earlier program kept its attribute under.</summary>
        public const string AttributeId = "{FBDEAE1D-93B7-4C18-A04F-E534869127F7}";

        public AnsiString MallName;
        public AnsiString MallFileName;
        public Core.BuildVersion MallVersion;
        public string TemplateType = "";
        public AnsiString MallDocIdGuid;
        public AnsiString TemplateCaption;
        public string LangText = "";
        public string Lang = "";
        public string Category = "";
        public bool MakePureWp;
        public string ReWpGuid = "";
        public AnsiString User;
        public readonly TWordProcessorAttributeDate LastUpdate = new TWordProcessorAttributeDate();
        public string Reference = "";
        public bool ConnectedToRYear;
        public int YearNo;

        public string GetAttributeId()
        {
            return AttributeId;
        }

        public void Dispose()
        {
        }

        public partial class MetaTReWordProcessorAttribute
        {
            public static MetaTReWordProcessorAttribute Instance;
        }
    }

    /// <summary>The ranges of document identifiers the earlier program gave its documents.</summary>
    [TUnitName("AuditWpUtilsUnit")]
    public enum TWpRange
    {
        /// <summary>Documents of their own, connected to no template: 0 to 999.</summary>
        wprWithoutConnect,
        /// <summary>Documents connected to the template of the same identifier: 2000 to 2999.</summary>
        wprWithConnect
    }

    /// <summary>What the conversion of files of the earlier program reads of their documents (UseOnlyInCnv_: only there).</summary>
    public partial class TWpUtils
    {
        public partial class MetaTWpUtils
        {
            public static MetaTWpUtils Instance;
        }

        /// <summary>
        /// The earlier program's attribute of the document (an empty one, then kept with it, when it has none; an empty one
        /// kept with nothing for no document).
        /// </summary>
        public static TReWordProcessorAttribute UseOnlyInCnv_GetAttribute(WordProcessorModelUnit.TWordProcessorModel WpModel)
        {
            if (WpModel == null)
                return new TReWordProcessorAttribute();
            TReWordProcessorAttribute Result = WpModel.Attributes.Find(TReWordProcessorAttribute.AttributeId) as TReWordProcessorAttribute;
            if (Result == null)
            {
                Result = new TReWordProcessorAttribute();
                WpModel.Attributes.Add(Result);
            }
            return Result;
        }

        /// <summary>Whether the earlier program bound the document to a financial year.</summary>
        public static bool UseOnlyInCnv_IsConnectedToRYear(WordProcessorModelUnit.TWordProcessorModel WpModel)
        {
            return UseOnlyInCnv_GetAttribute(WpModel).ConnectedToRYear;
        }

        /// <summary>The financial year the earlier program bound the document to (0 the current one, 1 the one before ...).</summary>
        public static int UseOnlyInCnv_GetYearNo(WordProcessorModelUnit.TWordProcessorModel WpModel)
        {
            return UseOnlyInCnv_GetAttribute(WpModel).YearNo;
        }

        /// <summary>Whether the document's identifier lies in Range, its bounds moved up by Offset.</summary>
        public static bool UseOnlyInCnv_InRange(WordProcessorModelUnit.TWordProcessorModel WpModel, TWpRange Range, int Offset)
        {
            int Low = Range == TWpRange.wprWithConnect ? 2000 : 0;
            return WpModel != null && WpModel.Identifier >= Low + Offset && WpModel.Identifier <= Low + 999 + Offset;
        }
    }
}
