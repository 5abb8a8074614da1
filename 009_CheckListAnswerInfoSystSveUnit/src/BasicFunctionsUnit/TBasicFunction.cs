namespace BasicFunctionsUnit
{
    /// <summary>The open document's basic functions on its posts and work pages.</summary>
    [Borland.Delphi.TUnitName("BasicFunctionsUnit")]
    public class TBasicFunction
    {
        /// <summary>
        /// The post as the Norwegian chart's company unit names it (the work paper's special-risk lookup asks for it in a
        /// Norwegian document). No file shows another form of a post than its id, so the id is the answer; AReverse, the
        /// way back, is the same.
        /// </summary>
        public static string ConvertPostToCU(string APost, bool AReverse)
        {
            return APost;
        }
    }
}
