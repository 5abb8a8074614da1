namespace NavigationViewTypesUnit
{
    /// <summary>The stages of an audit, in their order; the navigation tree's stage items are named by them.</summary>
    [Borland.Delphi.TUnitName("NavigationViewTypesUnit")]
    public enum TActiveStage
    {
        asPlane,
        asExamening,
        asConclusion
    }

    /// <summary>
    /// The text a stage is written as in the navigation tree (a stage item's ActiveStageStr): the value's name without "as".
    /// </summary>
    [Borland.Delphi.TUnitName("NavigationViewTypesUnit")]
    public class TNavigationViewTypesConverter
    {
        public static string ConvertToStr(TActiveStage ActiveStage)
        {
            return ActiveStage.ToString().Substring(2);
        }
    }
}
