/*
 * Lookup editor settings that report when an editor's drop-down opens or closes. The static
 * constructor registers MyLookUpEdit as the editor created for these settings. After its base
 * behaviour runs, that editor calls back into its settings, which raise EditorPopupOpened or
 * EditorPopupClosed with the editor as sender.
 */
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Helpers;
using DevExpress.Xpf.Grid.LookUp;
using System;
using System.Windows;
using System.Windows.Controls;

namespace AlriVik.Frame.Controls
{
    public class ZYLookUpEditSettings : LookUpEditSettings
    {
        public event EventHandler EditorPopupOpened;
        public event EventHandler EditorPopupClosed;
        internal void RaiseEditorPopupOpened(BaseEdit editor)
        {
            if (this.EditorPopupOpened != null)
                this.EditorPopupOpened(editor, EventArgs.Empty);
        }
        internal void RaiseEditorPopupClosed(BaseEdit editor)
        {
            if (this.EditorPopupClosed != null)
                this.EditorPopupClosed(editor, EventArgs.Empty);
        }
        public class MyLookUpEdit : LookUpEdit
        {
            protected override void RaisePopupOpened() {
                // The cast holds because the registration pairs this editor with
                // ZYLookUpEditSettings. The settings' events fire after the base popup event.
                base.RaisePopupOpened();
                ((ZYLookUpEditSettings)this.Settings).RaiseEditorPopupOpened(this);
            }
            protected override void RaisePopupClosed(PopupCloseMode mode, object value) {
                base.RaisePopupClosed(mode, value);
                ((ZYLookUpEditSettings)this.Settings).RaiseEditorPopupClosed(this);
            }
        }
        static ZYLookUpEditSettings() {
            EditorSettingsProvider.Default.RegisterUserEditor(typeof(MyLookUpEdit), typeof(ZYLookUpEditSettings), () => { return new MyLookUpEdit(); }, () => { return new ZYLookUpEditSettings(); });
        }
    }
}
