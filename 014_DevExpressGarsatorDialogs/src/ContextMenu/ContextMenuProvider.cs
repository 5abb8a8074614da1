/*
 * Connects the core context-menu logic to a WPF window. It hooks the HwndSource of the given
 * handle and forwards window messages to WndProcHandler. Background color, measuring and drawing
 * are passed to a ContextMenuPainter. The constructor adds the hook and Dispose removes it. With a
 * zero handle Source stays null, the Do calls skip it, and Handle falls back to IntPtr.Zero.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using DevExpress.Dialogs.Core.Base.Structures;
using DevExpress.Dialogs.Core.ContextMenu;
using DevExpress.Dialogs.Core.Notifications;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Dialogs.Helpers;
using Color = System.Drawing.Color;
using DialogCore = DevExpress.Dialogs.Core.ContextMenu;
using Graphics = System.Drawing.Graphics;
using System.Windows.Forms.VisualStyles;
using DevExpress.Xpf.Core;

namespace DevExpress.Xpf.Dialogs.ContextMenu {
	class ContextMenuProvider : IContextMenuProvider, IPlatformNotifier, IDisposable {
		readonly HwndSource Source;
		readonly IContextMenuPainter MenuPainter;

		ICommandsProvider commandsProvider;

		public ContextMenuProvider (IntPtr handle, ICommandsProvider provider) {
			MenuPainter = CreateMenuPainter();
			commandsProvider = provider;
			Source = Equals(handle, IntPtr.Zero) ? null : HwndSource.FromHwnd(handle);
			Source.Do(x => x.AddHook(WndProc));
		}

		IContextMenuPainter CreateMenuPainter() {
			return new ContextMenuPainter();
		}

		/// <summary>
		/// Custom drawing follows the user's visual styles setting.
		/// </summary>
		public bool AllowCustomDraw {
			get {
				return VisualStyleInformation.IsEnabledByUser;
			}
		}

		/// <summary>
		/// A non-null result from the handler marks the message handled and becomes the return
		/// value. A null result, or no handler at all, leaves the message for normal processing.
		/// </summary>
		IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled) {
			if (WndProcHandler != null) {
				var result = WndProcHandler(msg, hwnd, wParam, lParam);
				if (result.HasValue) {
					handled = true;
					return result.Value;
				}
			}
			handled = false;
			return IntPtr.Zero;
		}

		IntPtr IPlatformNotifier.Handle => Source.Return(x => x.Handle, () => IntPtr.Zero);

		/// <summary>
		/// Arguments are passed in the order message, hwnd, wParam, lParam, which differs from
		/// WndProc's own parameter order.
		/// </summary>
		public Func<int, IntPtr, IntPtr, IntPtr, IntPtr?> WndProcHandler { get; set; }

		KeyboardModifiers IContextMenuProvider.GetActiveKeyboardModifiers() {
			return KeyboardAndMouseHelper.GetShellKeyboardModifiers();
		}

		POINT IContextMenuProvider.GetMouseLocation() {
			return KeyboardAndMouseHelper.GetNativeMousePosition();
		}

		Color IContextMenuProvider.GetBackgroundColor() {
			return MenuPainter.GetMenuBackGroundColor();
		}

		SIZE IContextMenuProvider.MeasureItem(Graphics g, MenuItemInfoBase menuItemInfo) {
			return MenuPainter.MeasureItem(g, menuItemInfo);
		}

		void IContextMenuProvider.DrawItem(Graphics g, MenuItemInfoBase menuItemInfo, DrawItemInfo drawInfo) {
			MenuPainter.DrawItem(g, menuItemInfo, drawInfo);
		}

		/// <summary>
		/// Shows the full exception text, including the stack trace, in a message box.
		/// </summary>
		void IContextMenuProvider.ProvideError(Exception exception) {
			DXMessageBox.Show(exception.ToString());
		}

		ICommandsProvider IContextMenuProvider.CommandsProvider => commandsProvider;

		/// <summary>
		/// Removes the same WndProc hook the constructor added and drops the commands provider
		/// reference.
		/// </summary>
		public void Dispose() {
			Source.Do(x => x.RemoveHook(WndProc));
			commandsProvider = null;
		}
	}
}
