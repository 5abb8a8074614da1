namespace NavigationViewInterface
{
    /// <summary>
    /// The navigation panel as the units see it: the item (form model) active in it, and going back
    /// to its default page once a document's tree is made.
    /// </summary>
    [Borland.Delphi.TUnitName("NavigationViewInterface")]
    public interface INavigationView
    {
        MvModelUnit.TMd ActiveItem { get; }

        void SetDefaultPage();
    }
}
