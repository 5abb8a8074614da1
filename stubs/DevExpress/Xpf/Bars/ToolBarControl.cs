// Stand-in for DevExpress.Xpf.Bars.ToolBarControl (DevExpress is not served): a bar that lists bar items,
// each drawn as a plain control (a button, a drop-down menu, a labelled editor (the one its settings make where they
// make their own), a text or a separator line); items aligned right stand at its right end.
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Shapes;
using DevExpress.Xpf.Editors.Settings;

namespace DevExpress.Xpf.Bars
{
    public class ToolBarControl : ItemsControl
    {
        public static readonly DependencyProperty CaptionProperty = DependencyProperty.Register("Caption", typeof(string), typeof(ToolBarControl), new PropertyMetadata(null));

        public ToolBarControl()
        {
            var panel = new FrameworkElementFactory(typeof(DockPanel));
            panel.SetValue(DockPanel.LastChildFillProperty, false);
            ItemsPanel = new ItemsPanelTemplate(panel);
        }

        public string Caption
        {
            get => (string)GetValue(CaptionProperty);
            set => SetValue(CaptionProperty, value);
        }

        public bool AllowQuickCustomization { get; set; } = true;

        public bool UseWholeRow { get; set; }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            if (!(item is BarItem bar) || !(element is ContentPresenter presenter)) return;
            presenter.Content = Draw(bar);
            DockPanel.SetDock(presenter, bar.Alignment == BarItemAlignment.Right || bar.Alignment == BarItemAlignment.Far ? Dock.Right : Dock.Left);
        }

        static T Bound<T>(T element, DependencyProperty property, object source, string path) where T : FrameworkElement
        {
            element.SetBinding(property, new Binding(path) { Source = source });
            return element;
        }

        /// <summary>A button runs the item (its ItemClick, then its command with its parameter); an editor's value is the item's EditValue.
        /// Settings that make their own editor (CreateEditor overridden) give that editor, in the item's data context (the bar's for an item of
        /// ItemsSource, which is no logical child of the bar), the item's EditValue bound two-way to the editor's (so the editor's own binding stays).</summary>
        FrameworkElement Draw(BarItem item)
        {
            switch (item)
            {
                case BarItemSeparator _:
                    return new Rectangle { Width = 1, Margin = new Thickness(3), Fill = Brushes.Gray };
                case BarStaticItem _:
                    return Bound(new TextBlock { VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(3) }, TextBlock.TextProperty, item, "Content");
                case BarEditItem edit:
                    var value = new Binding("EditValue") { Source = edit, Mode = BindingMode.TwoWay };
                    Control editor = new TextBox();
                    if (edit.EditSettings != null && edit.EditSettings.GetType().GetMethod(nameof(BaseEditSettings.CreateEditor)).DeclaringType != typeof(BaseEditSettings))
                    {
                        editor = (Control)edit.EditSettings.CreateEditor(false, null, Editors.EditorOptimizationMode.Disabled);
                        editor.SetBinding(DataContextProperty, new Binding("DataContext") { Source = edit.Parent == null ? this : (object)edit });
                        edit.SetBinding(BarEditItem.EditValueProperty, new Binding("EditValue") { Source = editor, Mode = BindingMode.TwoWay });
                    }
                    else if (edit.EditSettings is LookUpEditSettingsBase list)
                    {
                        editor = new ComboBox { DisplayMemberPath = list.DisplayMember, SelectedValuePath = list.ValueMember };
                        editor.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("ItemsSource") { Source = list });
                        editor.SetBinding(Selector.SelectedValueProperty, value);
                    }
                    else if (edit.EditSettings is CheckEditSettings) editor = new CheckBox();
                    if (!(editor is ComboBox || editor is Editors.BaseEdit)) editor.SetBinding(editor is CheckBox ? ToggleButton.IsCheckedProperty : TextBox.TextProperty, value);
                    if (edit.EditWidth > 0) editor.Width = edit.EditWidth;
                    var label = Bound(new TextBlock { VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(3) }, TextBlock.TextProperty, item, "Content");
                    return new StackPanel { Orientation = Orientation.Horizontal, Children = { label, editor } };
                case BarSubItem sub:
                    var menu = Bound(new MenuItem { Items = { new MenuItem() } }, HeaderedItemsControl.HeaderProperty, item, "Content");
                    menu.SubmenuOpened += (s, e) => { if (e.OriginalSource == menu) Fill(menu, sub); };
                    return new Menu { Items = { menu }, Background = Brushes.Transparent, VerticalAlignment = VerticalAlignment.Center };
                default:
                    var button = Bound(new Button { Margin = new Thickness(1), Padding = new Thickness(4, 1, 4, 1) }, ContentControl.ContentProperty, item, "Content");
                    Bound(button, IsEnabledProperty, item, "IsEnabled");
                    button.Click += (s, e) => item.Execute(item);
                    return button;
            }
        }

        /// <summary>The drop-down's entries, made afresh each time it opens (its items may change; an entry whose command can't run is disabled).</summary>
        static void Fill(MenuItem menu, BarSubItem sub)
        {
            sub.RaisePopup();
            menu.Items.Clear();
            foreach (var child in sub.Items.OfType<BarItem>())
            {
                if (child is BarItemSeparator) { menu.Items.Add(new Separator()); continue; }
                var entry = new MenuItem { Header = child.Content, IsEnabled = child.IsEnabled && (child.Command?.CanExecute(child.CommandParameter) ?? true) };
                if (child is BarSubItem inner) Fill(entry, inner);
                else entry.Click += (s, e) => child.Execute(child);
                menu.Items.Add(entry);
            }
        }
    }
}
