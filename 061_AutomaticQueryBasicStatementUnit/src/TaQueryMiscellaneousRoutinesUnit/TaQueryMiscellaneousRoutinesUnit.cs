namespace TaQueryMiscellaneousRoutinesUnit.Units
{
    [Borland.Delphi.TUnitName("TaQueryMiscellaneousRoutinesUnit")]
    public static class TaQueryMiscellaneousRoutinesUnit
    {
        /// <summary>The N-th word (from 1) of the text, words being separated by any of the delimiters; "" past the last.</summary>
        public static string ExtractWordLeft(int N, string S, string WordDelims)
        {
            string[] Words = (S ?? "").Split((WordDelims ?? "").ToCharArray());
            return N >= 1 && N <= Words.Length ? Words[N - 1] : "";
        }
    }
}
