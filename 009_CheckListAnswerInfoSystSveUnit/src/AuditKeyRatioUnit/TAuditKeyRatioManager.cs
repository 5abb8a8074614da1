using Borland.Delphi;
using MvModelUnit;

namespace AuditKeyRatioUnit
{
    /// <summary>
    /// The audit's key ratio manager (the document's key ratio model manager): it keeps the key ratios worked out for the
    /// financial years in a grid of its key ratio model, one row a key ratio, its name and its value for each of the four
    /// years (the first the current one), which the key ratio printouts read.
    /// </summary>
    [TUnitName("AuditKeyRatioUnit")]
    public partial class TAuditKeyRatioManager : KeyRatioModelManagerClassUnit.TKeyRatioModelManager
    {
        public const string cKeyRatiosId = "key-ratios";
        public const string cGridId = "key-ratio-grid";
        public const string cNameColumnId = "name";
        public const string cYearColumnId = "year";
        public const int cYears = 4;

        internal TMd FKeyRatioModel;

        /// <summary>The model the key ratios are kept under; made when Create asks for it, else nil until it is.</summary>
        public TMd GetKeyRatioParentModel(bool Create)
        {
            if (FKeyRatioModel == null && Create)
                FKeyRatioModel = new TMd(cKeyRatiosId);
            return FKeyRatioModel;
        }

        /// <summary>The key ratios' grid under the parent model (made when it has none): a name column and one value column a year.</summary>
        public TGridMd GetGrid(TMd Parent)
        {
            TGridMd Grid = (TGridMd)Parent.FindModel(cGridId, false);
            if (Grid == null)
            {
                Grid = new TGridMd(cGridId);
                Grid.AddModel(new TColMd(cNameColumnId, new TStrMd("", "")), false);
                for (int Year = 1; Year <= cYears; Year++)
                    Grid.AddModel(new TColMd(cYearColumnId + Year, new TFloatMd("", 0)), false);
                Parent.AddModel(Grid, false);
            }
            return Grid;
        }

        /// <summary>The name of the key ratio of the row.</summary>
        public TStrMd GetName(TGridMd Grid, int Row)
        {
            return (TStrMd)Grid.GetCell(cNameColumnId, Row);
        }

        /// <summary>The key ratio's value of the row for the year (0 the current one, up to 3).</summary>
        public TFloatMd GetValue(TGridMd Grid, int Row, int Year)
        {
            return (TFloatMd)Grid.GetCell(cYearColumnId + (Year + 1), Row);
        }
    }
}
