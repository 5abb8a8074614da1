// Stand-in for the Borland.Vcl.Units.FileCtrl unit class, which unit initialisers name only to run its class constructor.
namespace Borland.Vcl.Units
{
    public sealed class FileCtrl { }
}
