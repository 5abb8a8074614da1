/*
 * Editor settings that create a SearchEdit bound to the surrounding data context: SearchText
 * two-way, SerachResText, SearchTip as placeholder text, and UISearchCommand as the command that
 * Execute fires.
 */
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Helpers;
using DevExpress.Xpf.Editors.Settings;
using System.Windows.Data;



namespace AlriVik.Frame.Controls
{
    // 扩展搜索框控件
    public class SearchEditSettings : BaseEditSettings
    {
        public override IBaseEdit CreateEditor(bool assignEditorSettings, IDefaultEditorViewInfo defaultViewInfo, EditorOptimizationMode optimizationMode)
        {
            var container = new SearchEdit();
            // The PropertyChanged trigger pushes each keystroke to SearchText at once, instead of
            // waiting for focus loss.
            container.SetBinding(SearchEdit.EditValueProperty, new Binding("SearchText") { Mode = BindingMode.TwoWay,  UpdateSourceTrigger= UpdateSourceTrigger.PropertyChanged });
            container.SetBinding(SearchEdit.SerachResTextProperty, "SerachResText");
            container.SetBinding(SearchEdit.NullTextProperty, "SearchTip");
            container.SetBinding(SearchEdit.SerachCommandProperty, "UISearchCommand");
            return container;
        }

    }
}
