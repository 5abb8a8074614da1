using AlriVik.Frame.ViewModel;

namespace Module.JalleRix.Components.Assort
{
    /// <summary>
    /// Toolbar masks of the assortment bars. ProjAssort and ProjAssortDetail name no Operations
    /// member and add no standard button.
    /// </summary>
    public static class Op_WAndH
    {
        public const Operations ProjAssort = Operations.None;
        public const Operations ProjAssortDetail = Operations.None;
    }
}
