// Stand-in for Borland.Vcl's TUpDownDirection (ComCtrls): which way an up-down control's position moves.
namespace Borland.Vcl
{
    public enum TUpDownDirection { updNone, updUp, updDown }
}
