using Borland.Delphi;

namespace PageLayoutUnit
{
    /// <summary>
    /// The layout of one page of a form: the form layout handler hands it to the program's render and page settings
    /// events (TPreRenderPageLayoutEvent, TGetPageMarginsEvent ...), which are the only users the tree shows.
    /// </summary>
    [TUnitName("PageLayoutUnit")]
    public class TPageLayout
    {
    }
}
