namespace MvNavigationTreeUnit
{
    public partial class TMvFormItemMd
    {
        /// <summary>
        /// Set before the item is run (GoToImportDataFormCommand): the form's view then opens on the page the form keeps
        /// as its active one rather than on its first. Not kept in the file.
        /// </summary>
        public bool SetActivePage { get; set; }
    }
}
