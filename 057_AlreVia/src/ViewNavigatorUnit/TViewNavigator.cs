using Borland.Delphi;

namespace ViewNavigatorUnit
{
    /// <summary>The navigator a view hands its observers (vcGiveNavigator) for the main form to show beside it; the report view only passes it on.</summary>
    [TUnitName("ViewNavigatorUnit")]
    public class TViewNavigator
    {
    }
}
