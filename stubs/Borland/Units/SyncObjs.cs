// Stand-in for Borland.Vcl.Units.SyncObjs: the VCL unit class whose initialization other units run first; its types are in Borland.Vcl.
namespace Borland.Vcl.Units
{
    public sealed class SyncObjs
    {
    }
}
