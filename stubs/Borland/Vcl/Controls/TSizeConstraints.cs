// Stand-in for Borland.Vcl's TSizeConstraints: the minimum and maximum size a control keeps.
namespace Borland.Vcl
{
    public class TSizeConstraints
    {
        public int MinWidth, MinHeight, MaxWidth, MaxHeight;
    }
}
