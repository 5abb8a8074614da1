// Stand-in for the DevExpress type DevExpress.Xpf.Editors.Helpers.EditorSettingsProvider (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
namespace DevExpress.Xpf.Editors.Helpers {
    /// <summary>The editor type registered for each settings type.</summary>
    public class EditorSettingsProvider {
        public static EditorSettingsProvider Default { get; } = new EditorSettingsProvider();
        readonly Dictionary<Type, Func<IBaseEdit>> editors = new Dictionary<Type, Func<IBaseEdit>>();
        readonly Dictionary<Type, Func<BaseEditSettings>> settings = new Dictionary<Type, Func<BaseEditSettings>>();
        public void RegisterUserEditor(Type editorType, Type editSettingsType, Func<IBaseEdit> createEditor, Func<BaseEditSettings> createEditSettings) {
            editors[editSettingsType] = createEditor;
            settings[editorType] = createEditSettings;
        }
        public IBaseEdit CreateEditor(Type editSettingsType) { return editors.TryGetValue(editSettingsType, out var create) ? create() : null; }
        public BaseEditSettings CreateEditorSettings(Type editorType) { return settings.TryGetValue(editorType, out var create) ? create() : null; }
    }
}
