// Stand-in for the Borland.Vcl.Units.CheckLst unit class (TCheckListBox's unit), named by unit initialisers.
namespace Borland.Vcl.Units
{
    public sealed class CheckLst { }
}
