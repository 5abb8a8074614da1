namespace CompDataUnit
{
    public partial class TCompData
    {
        /// <summary>Today's date as a name's part (a document made today), "yyyy-MM-dd".</summary>
        public static string GetStandardDateName()
        {
            return System.DateTime.Today.ToString("yyyy-MM-dd");
        }
    }
}
