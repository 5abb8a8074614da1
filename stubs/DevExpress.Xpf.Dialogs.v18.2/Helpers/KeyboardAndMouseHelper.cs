// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Dialogs.v18.2: type DevExpress.Xpf.Dialogs.Helpers.KeyboardAndMouseHelper.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using DevExpress.Dialogs.Core.Base.Structures;
using DevExpress.Dialogs.Core.ContextMenu;

namespace DevExpress.Xpf.Dialogs.Helpers {
    static class KeyboardAndMouseHelper {
        public static POINT GetNativeMousePosition() {
            System.Drawing.Point position = System.Windows.Forms.Control.MousePosition;
            return new POINT(position.X, position.Y);
        }
        public static KeyboardModifiers GetShellKeyboardModifiers() {
            KeyboardModifiers result = KeyboardModifiers.None;
            if ((Keyboard.Modifiers & ModifierKeys.Shift) != 0)
                result |= KeyboardModifiers.Shift;
            if ((Keyboard.Modifiers & ModifierKeys.Control) != 0)
                result |= KeyboardModifiers.Control;
            if ((Keyboard.Modifiers & ModifierKeys.Alt) != 0)
                result |= KeyboardModifiers.Alt;
            return result;
        }
        public static MouseButtonType ConvertToCoreButton(MouseButton button) {
            return (MouseButtonType)(int)button;
        }
    }
}
