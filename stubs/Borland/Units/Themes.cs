// Stand-in for Borland.Vcl.Units.Themes: the theme services, which report themes off (the stand-in controls are not drawn).
namespace Borland.Vcl.Units
{
    public sealed class Themes
    {
        static readonly Borland.Vcl.TThemeServices FThemeServices = new Borland.Vcl.TThemeServices();

        public static Borland.Vcl.TThemeServices ThemeServices() { return FThemeServices; }
    }
}
