using AlriVik.Frame.ViewModel;

namespace Module.JalleRix.Components.Assort
{
    /// <summary>
    /// Toolbar masks of the assortment bars: the buttons they look up and give commands to (add, paste, and copy for
    /// the copy-new button), with delete, undo and redo.
    /// </summary>
    public static class Op_WAndH
    {
        public const Operations ProjAssort = Operations.Create | Operations.Remove | Operations.Copy | Operations.Past | Operations.History;
        public const Operations ProjAssortDetail = Operations.Create | Operations.Remove | Operations.Copy | Operations.Past | Operations.History;
    }
}
