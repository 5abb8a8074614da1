using AlriVik.Frame.ViewModel;

namespace Module.JalleRix.Components.Inventory
{
    /// <summary>
    /// Toolbar mask of the unit-price steps. StepFive names no Operations member and adds no
    /// standard button.
    /// </summary>
    public static class UnitPriceGenerate
    {
        public const Operations StepFive = Operations.None;
    }
}
