// Stand-in for Borland.Vcl's TUDChangingEventEx (ComCtrls): asked before an up-down control's position changes.
namespace Borland.Vcl
{
    public delegate void TUDChangingEventEx(object Sender, ref bool AllowChange, short NewValue, TUpDownDirection Direction);
}
