// Stand-in for Borland.Vcl's TSizeConstraints: the size limits a control names; plain holder.
namespace Borland.Vcl
{
    public class TSizeConstraints
    {
    }
}
