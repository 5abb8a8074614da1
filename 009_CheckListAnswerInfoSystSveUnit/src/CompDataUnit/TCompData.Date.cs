using Borland.Delphi;

namespace CompDataUnit
{
    public partial class TCompData
    {
        /// <summary>
        /// Reads a date written "XXXX-YY-ZZ" (year, month, day, as the financial years are given): aDate the date as the
        /// program shows dates, aCyveviaDate its parts; for other text aDate is empty and aCyveviaDate no date (0).
        /// </summary>
        [TMethod(4u)]
        public static void Date_XXXX_YY_ZZ(MetaTCompData Self, string aDateStr, out string aDate, out CYVEVIADateUnit.TCyveviaDate aCyveviaDate)
        {
            aCyveviaDate = new CYVEVIADateUnit.TCyveviaDate();
            aDate = "";
            if (CYVEVIADateUnit.TDateRules.GetInstance().GetDate(aCyveviaDate, aDateStr, "yyyy-mm-dd") && aCyveviaDate.IsValidDate())
                aDate = CYVEVIADateUnit.TDateRules.GetInstance().ConvertDateToMask(aCyveviaDate.DelphiDateFactor, 0);
        }

        /// <summary>
        /// Class reference of TCompData.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class MetaTCompData : __na21253d601aa31a4612b438b
        {
            public static readonly MetaTCompData Instance = new MetaTCompData();

            public MetaTCompData()
            {
                this.FInstanceTypeHandle = typeof(TCompData).TypeHandle;
            }
        }
    }
}
