namespace ErrorRegistrationUnit
{
    /// <summary>
    /// What an error's link does: opens the form with the given form id from the document's navigation tree.
    /// </summary>
    [Borland.Delphi.TUnitName("ErrorRegistrationUnit")]
    public class TExecuteMvForm
    {
        internal string FFormId;

        public TExecuteMvForm(string FormId)
        {
            FFormId = FormId;
        }

        public string FormId { get { return FFormId; } }

        /// <summary>
        /// Opens the form of the storage unit's tree whose form id is FormId; nothing when the tree holds no such form.
        /// </summary>
        public void Execute(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            if (AppStorageUnit == null)
                return;
            MvNavigationTreeUnit.TMvFormItemMd Item = MvNavigationTreeUnit.TMvFormItemMd.FindMvForm(AppStorageUnit.GetTreeModel(false), FFormId);
            if (Item != null)
                Item.Execute();
        }
    }
}
