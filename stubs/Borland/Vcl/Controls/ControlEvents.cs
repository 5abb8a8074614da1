// Stand-in for the Borland.Vcl event types of controls and forms (notify, key, mouse, drag, draw-item); plain delegates.
using System;

namespace Borland.Vcl
{
    public delegate void TNotifyEvent(object Sender);
    public delegate void TKeyEvent(object Sender, ref ushort Key, TShiftState Shift);
    public delegate void TKeyPressEvent(object Sender, ref char Key);
    public delegate void TMouseEvent(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y);
    public delegate void TMouseMoveEvent(object Sender, TShiftState Shift, int X, int Y);
    public delegate void TDragDropEvent(object Sender, object Source, int X, int Y);
    public delegate void TDragOverEvent(object Sender, object Source, int X, int Y, TDragState State, ref bool Accept);
    public delegate void TEndDragEvent(object Sender, object Target, int X, int Y);
    public delegate void TStartDragEvent(object Sender, ref TDragObject DragObject);
    public delegate void TDrawItemEvent(TWinControl Control, int Index, TRect Rect, TOwnerDrawState State);
    public delegate void TMeasureItemEvent(TWinControl Control, int Index, ref int Height);
    public delegate void TCloseEvent(object Sender, ref TCloseAction Action);

    public enum TDragState { dsDragEnter, dsDragLeave, dsDragMove }

    public enum TCloseAction { caNone, caHide, caFree, caMinimize }

    /// <summary>
    /// An empty class in this stub, unlike the VCL's TDragObject, which has members describing the
    /// drag, such as its position.
    /// </summary>
    public class TDragObject { }
}
