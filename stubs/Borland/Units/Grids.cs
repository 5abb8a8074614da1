// Stand-in for Borland.Vcl.Units.Grids: the VCL unit class whose initialization other units run first; its types are in Borland.Vcl.
namespace Borland.Vcl.Units
{
    public sealed class Grids
    {
    }
}
