namespace ReportTypesUnit.Units
{
    public static class ReportTypesUnit
    {
        /// <summary>The page layer properties: a layer drawn behind the page, and one left out.</summary>
        public const string cPropertyBackground = "background";
        public const string cPropertyInactive = "inactive";
    }
}
