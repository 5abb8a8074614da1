// Stand-in for the Borland.Vcl.Units.ImgList unit class, named only to run its class constructor.
namespace Borland.Vcl.Units
{
    public sealed class ImgList { }
}
