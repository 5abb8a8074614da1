namespace MvNavigationTreeUnit
{
    public partial class TMvFormItemMd
    {
        /// <summary>
        /// Set before the item is run from the command queue (GoToImportDataFormCommand): the item then becomes the
        /// navigation panel's active page, as when the user activates it there. Not kept in the file.
        /// </summary>
        public bool SetActivePage { get; set; }
    }
}
