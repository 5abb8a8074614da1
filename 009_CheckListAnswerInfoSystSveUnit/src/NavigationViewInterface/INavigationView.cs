namespace NavigationViewInterface
{
    /// <summary>
    /// The navigation panel as the units see it: the item (form model) active in it, and going back
    /// to its default page once a document's tree is made; Activate makes an item the active page and runs it, as
    /// when the user activates it in the panel.
    /// </summary>
    [Borland.Delphi.TUnitName("NavigationViewInterface")]
    public interface INavigationView
    {
        MvModelUnit.TMd ActiveItem { get; }

        void SetDefaultPage();

        void Activate(MvNavigationTreeUnit.TItemMd Item);
    }
}
