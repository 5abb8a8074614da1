using Borland.Delphi;

namespace PageLayoutUnit
{
    /// <summary>
    /// The layout of a whole form (its pages): the form layout handler hands it to the program's TPostLoadFormEvent,
    /// the only user the tree shows.
    /// </summary>
    [TUnitName("PageLayoutUnit")]
    public class TFormLayout
    {
    }
}
