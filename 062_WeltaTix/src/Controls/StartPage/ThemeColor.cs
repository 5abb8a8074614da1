/*
 * Six theme colours numbered 0 to 5, with DarkBlue as the default value.
 */
namespace WeltaTix.Controls.StartPage
{
    public enum ThemeColor
    {
        DarkBlue = 0,
        LightBlue = 1,
        DarkGreen = 2,
        LightGreen = 3,
        Red = 4,
        Gray = 5
    }
}
