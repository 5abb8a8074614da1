namespace CompDataUnit
{
    /// <summary>
    /// The company's data in a storage unit's model tree.
    /// </summary>
    [Borland.Delphi.TUnitName("CompDataUnit")]
    public class TCompData
    {
        /// <summary>
        /// The address of a financial year's model, "/root/years[1]" (index as the year list holds it).
        /// </summary>
        public static string MakeYearsStr(int Year)
        {
            return "/root/years[" + Borland.Vcl.Units.SysUtils.IntToStr(Year) + "]";
        }
    }
}
