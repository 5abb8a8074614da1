namespace MvWorkPaperUnit.Units
{
    /// <summary>The MvWorkPaperUnit unit's class (its classes' class constructors run it); the unit keeps no state.</summary>
    public static class MvWorkPaperUnit
    {
    }
}
