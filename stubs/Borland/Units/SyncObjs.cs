// Stand-in for the Borland.Vcl.Units unit class SyncObjs, which unit initialisers name only to run its class constructor.
namespace Borland.Vcl.Units
{
    public sealed class SyncObjs { }
}
