// Stand-in for Borland.Vcl's TThemeServices (Themes unit): whether visual themes are on (never, here).
namespace Borland.Vcl
{
    public class TThemeServices
    {
        public bool ThemesEnabled { get { return false; } }
    }
}
