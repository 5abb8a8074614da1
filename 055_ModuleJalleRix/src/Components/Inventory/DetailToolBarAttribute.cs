using AlriVik.Frame.ViewModel;

namespace Module.JalleRix.Components.Inventory
{
    /// <summary>
    /// Class-level toolbar masks of the cost-row detail bars. Read from the names: Group is the
    /// Operations member of that name; FFound and InvDetailReference name no Operations member and
    /// add no standard button.
    /// </summary>
    public static class DetailToolBarAttribute
    {
        public const Operations FFound = Operations.None;
        public const Operations Group = Operations.Group;
        public const Operations InvDetailReference = Operations.None;
    }
}
