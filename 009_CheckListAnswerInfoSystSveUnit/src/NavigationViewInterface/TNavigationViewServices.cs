namespace NavigationViewInterface
{
    /// <summary>
    /// Holds the program's navigation panel (the WPF start sets it; nil while there is none).
    /// </summary>
    [Borland.Delphi.TUnitName("NavigationViewInterface")]
    public class TNavigationViewServices
    {
        public static INavigationView NavigationView { get; set; }
    }
}
