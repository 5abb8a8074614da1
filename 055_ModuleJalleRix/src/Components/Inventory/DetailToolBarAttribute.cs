using AlriVik.Frame.ViewModel;

namespace Module.JalleRix.Components.Inventory
{
    /// <summary>
    /// Class-level toolbar masks of the cost-row detail bars. FFound holds the buttons that the quota and quota-detail
    /// bars look up and give commands to (add, delete, copy, paste, undo, redo); Group is the Operations member of that
    /// name; InvDetailReference adds no standard button (its bar looks none up).
    /// </summary>
    public static class DetailToolBarAttribute
    {
        public const Operations FFound = Operations.Create | Operations.Remove | Operations.Copy | Operations.Past | Operations.History;
        public const Operations Group = Operations.Group;
        public const Operations InvDetailReference = Operations.None;
    }
}
