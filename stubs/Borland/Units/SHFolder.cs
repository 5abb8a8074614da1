// Stand-in for the Borland.Vcl.Units.SHFolder unit class, which unit initialisers name only to run its class constructor.
namespace Borland.Vcl.Units
{
    public sealed class SHFolder { }
}
