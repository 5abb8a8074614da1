// Stand-in for the DevExpress type DevExpress.Xpf.Editors.Helpers.ModifierKeysHelper (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Editors.Helpers {
    using System.Windows.Input;
    /// <summary>Reads the modifier keys held down.</summary>
    public static class ModifierKeysHelper {
        public static ModifierKeys GetKeyboardModifiers() { return Keyboard.Modifiers; }
        public static ModifierKeys GetKeyboardModifiers(InputEventArgs e) {
            return e is KeyEventArgs k ? k.KeyboardDevice.Modifiers : Keyboard.Modifiers;
        }
        public static bool NoModifiers(ModifierKeys modifiers) { return modifiers == ModifierKeys.None; }
        public static bool IsCtrlPressed(ModifierKeys modifiers) { return (modifiers & ModifierKeys.Control) != 0; }
        public static bool IsShiftPressed(ModifierKeys modifiers) { return (modifiers & ModifierKeys.Shift) != 0; }
        public static bool IsAltPressed(ModifierKeys modifiers) { return (modifiers & ModifierKeys.Alt) != 0; }
    }
}
