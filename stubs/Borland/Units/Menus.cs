// Stand-in for the Borland.Vcl.Units.Menus unit class (initialisers name it only to run its class constructor).
namespace Borland.Vcl.Units
{
    public sealed class Menus { }
}
