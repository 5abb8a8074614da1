/*
 * Pressing Down or Tab with no modifiers moves keyboard focus from the search box to the
 * accordion's selected item. This happens only inside a view and only while the owning popup
 * editor's dropdown is closed.
 */
using System.Windows.Input;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Helpers;

namespace DevExpress.Xpf.Accordion {
	public class AccordionSearchControl : SearchControl {
		AccordionView View { get { return AccordionView.GetCurrentView(this); } }
		protected override void OnPreviewKeyDown(KeyEventArgs e) {
			base.OnPreviewKeyDown(e);
			if(View == null || !ModifierKeysHelper.NoModifiers(ModifierKeysHelper.GetKeyboardModifiers(e)))
				return;
			var ownerEdit = GetEditorControl() as PopupBaseEdit;
			if(e.Key == Key.Down || e.Key == Key.Tab) {
				// While the dropdown is open, the key is left to the popup so it can navigate its
				// own list.
				if(ownerEdit == null || !ownerEdit.IsPopupOpen) {
					View.Accordion.SetFocusOnSelectedItem();
					e.Handled = true;
				}
			}
		}
	}
}
