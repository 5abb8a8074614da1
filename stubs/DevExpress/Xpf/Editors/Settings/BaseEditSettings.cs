// Stand-in for the DevExpress type DevExpress.Xpf.Editors.Settings.BaseEditSettings (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Helpers;
namespace DevExpress.Xpf.Editors.Settings {
    /// <summary>Settings from which a grid column or bar item builds its editor (a Freezable, so that bindings in settings set on a bar item find its data context).</summary>
    public class BaseEditSettings : System.Windows.Freezable {
        protected override System.Windows.Freezable CreateInstanceCore() { return (System.Windows.Freezable)Activator.CreateInstance(GetType()); }
        public string NullText { get; set; }
        public string DisplayFormat { get; set; }
        public bool AllowNullInput { get; set; } = true;
        public EditSettingsHorizontalAlignment HorizontalContentAlignment { get; set; }
        /// <summary>Makes the editor these settings describe: the one registered for the settings type, else a text editor.</summary>
        public virtual IBaseEdit CreateEditor(bool assignEditorSettings, IDefaultEditorViewInfo defaultViewInfo, EditorOptimizationMode optimizationMode) {
            var edit = EditorSettingsProvider.Default.CreateEditor(GetType()) ?? new TextEdit();
            if(assignEditorSettings && edit is BaseEdit baseEdit) baseEdit.Settings = this;
            return edit;
        }
    }
}
