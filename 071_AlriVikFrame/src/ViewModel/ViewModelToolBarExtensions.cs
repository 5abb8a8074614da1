/*
 * Turns a view-model toolbar class into DevExpress bar items by reading attributes through
 * reflection. The class-level ToolBarAttribute holds an Operations mask. CreateDefautl walks the
 * mask's single-bit operations and builds most of them from the property tagged with exactly that
 * operation, via _Create, GetFieldInfo and CreateItem; Search and TimeSpan are built directly.
 * CreateCustomize sends every other attributed property down the same GetFieldInfo and CreateItem
 * path, then nests items under the BarSubItem their Parent names. Each result pairs an item with
 * its ToolBarAttribute, which CreateItem fills with name, path, display name and control type.
 * Bindings use bare property names as paths.
 */
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using MahApps.Metro.IconPacks;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Security.Permissions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Unity;
using AlriVik.Common.Attribute;
using AlriVik.Frame.Controls;
using AlriVik.Frame.Common;
using AlriVik.Infrastucture.Interface;
using AlriVik.Resource;
using static System.Reflection.CustomAttributeExtensions;

namespace AlriVik.Frame.ViewModel
{
    public static class ViewModelToolBarExtensions
    {
        /// <summary>
        /// The standard buttons, one of which a ViewModelToolBar property serves; a class's mask picks them.
        /// </summary>
        private const Operations Standard = Operations.Create | Operations.Remove | Operations.RemoveAll | Operations.Import | Operations.Export
            | Operations.Print | Operations.Refresh | Operations.Copy | Operations.Past | Operations.Help | Operations.SearchGrid
            | Operations.Undo | Operations.Redo | Operations.Search | Operations.TimeSpan;

        /// <summary>Whether the name stands for several buttons (more than one bit of the mask).</summary>
        private static bool IsSet(Operations op) => ((long)op & ((long)op - 1)) != 0;

        /// <summary>
        /// Resolves T from the Unity container, runs Action on that instance, then returns the same
        /// instance, so a bar can be fetched, set up and used in one expression.
        /// </summary>
        public static T IVBarDo<T>(this IUnityContainer Container, Action<T> Action) where T : class, IVBar
        {
            var it = Container.Resolve<T>();
            Action(it);
            return it;
        }

        /// <summary>
        /// Returns the property's data-binding attribute and its toolbar attribute. The first is
        /// the first FieldAttribute that is not a ToolBarAttribute. When there is none, the toolbar
        /// attribute (the declared one or a default new one) doubles as the field attribute, so
        /// both halves of the tuple are the same object and the writes below land on it.
        /// </summary>
        public static (FieldAttribute f, ToolBarAttribute bar) GetFieldInfo(this PropertyInfo property)
        {
            ///数据绑定字段
            FieldAttribute fieldAttribute = property.GetCustomAttributes<FieldAttribute>()
                   .FirstOrDefault(m => !(m is ToolBarAttribute)); ///只提取FieldAttribute信息，获取自键属性
            // A property with a FieldAttribute alone is an item of the bar's own, placed by a toolbar
            // attribute of its own.
            var barAttribute = property.GetCustomAttribute<ToolBarAttribute>() ?? new ToolBarAttribute();
            fieldAttribute = fieldAttribute ?? barAttribute;
            // Name and binding path always become the property's name, whatever the attribute
            // declared; CreateItem binds to this name and CreateCustomize keys its items by it.
            fieldAttribute.FieldName = property.Name;
            fieldAttribute.BindingPath = property.Name;
            // A control type is inferred only when none was declared. A MetaFieldAttribute
            // (searched with inherit true) makes a combo box, and it is checked first, so it wins
            // over the button rule below.
            if (fieldAttribute.FieldControlType == FieldControlType.None && property.GetCustomAttribute<MetaFieldAttribute>(true) != null)//检查是有数据字典标识
            {
                fieldAttribute.FieldControlType = FieldControlType.ComboBoxEdit;
            }
            // Otherwise a ToolBarAttribute on the property makes it a button; a property with only
            // a plain FieldAttribute and type None stays None and ends in CreateItem's default
            // branch.
            if (fieldAttribute.FieldControlType == FieldControlType.None && property.GetCustomAttribute<ToolBarAttribute>() != null)
            {
                fieldAttribute.FieldControlType = FieldControlType.Button;
            }
            return (fieldAttribute, barAttribute);
        }

        /// <summary>
        /// Builds the standard items picked by the class-level mask. Each operation name is parsed
        /// back to its value and names with several bits are skipped. For each remaining op the
        /// switch sees op when the mask includes it and None otherwise. Example: mask Create |
        /// Refresh | Search yields the Create button, the Refresh button and the search box, in the
        /// order Enum.GetNames lists the names; every other name adds nothing.
        /// </summary>
        public static IEnumerable<IBarItemfAttribute> CreateDefautl(this AVToolBar vmbar)
        {
            List<IBarItemfAttribute> toolbars = new List<IBarItemfAttribute>();
            // The class must carry a ToolBarAttribute; without one vmbarinfo is null and the
            // switch below dereferences it.
            var vmbarinfo = vmbar.GetType().GetCustomAttribute<ToolBarAttribute>();
            for (int i = 0; i < Enum.GetNames(typeof(Operations)).Length; i++)
            {
                var op = (Operations)Enum.Parse(typeof(Operations), Enum.GetNames(typeof(Operations))[i]);
                // A name that stands for several buttons makes none of its own: its single buttons are made once each.
                if (IsSet(op)) continue;
                switch (vmbarinfo.Operations & op)
                {
                    case Operations.Create:
                    case Operations.Remove:
                    case Operations.RemoveAll:
                    case Operations.Import:
                    case Operations.Export:
                    case Operations.Print:
                    case Operations.Refresh:
                    case Operations.Copy:
                    case Operations.Past:
                    case Operations.Help:
                    case Operations.SearchGrid:
                    case Operations.Undo:
                    case Operations.Redo:
                        // Here vmbarinfo.Operations & op equals op; _Create needs a property whose
                        // ToolBarAttribute has exactly this operation, or its First() throws.
                        toolbars.AddRange(vmbar._Create(vmbarinfo.Operations & op));
                        break;
                    case Operations.Search:

                        // Search has no backing property: the box is made here, 300 wide and
                        // right-aligned, and is paired with the class attribute itself.
                        BarEditItem search = new BarEditItem { EditWidth = 300, Alignment = BarItemAlignment.Right };
                        search.EditSettings = new AlriVik.Frame.Controls.SearchEditSettings();
                        toolbars.Add(new IBarItemfAttribute { Bar = search, ToolBarAttribute = vmbarinfo });
                        break;
                    // TimeSpan adds the start and end date editors; CreateCustomize leaves the
                    // StartTime and EndTime properties out, so they are not built a second time.
                    case Operations.TimeSpan:
                        toolbars.AddRange(vmbar.CreateTimeSpan()); break;
                    // Reached for operations missing from the mask (the AND gives None) and for
                    // None itself; nothing is added.
                    default:



                        break;
                }

            }
            return toolbars;

        }
        /// <summary>
        /// Returns an empty list when the class mask lacks TimeSpan and two date editors when the
        /// bar is a ViewModelToolBarTimeSpan. For any other bar that sets the bit it throws
        /// InvalidCastException carrying the type's name.
        /// </summary>
        public static IEnumerable<IBarItemfAttribute> CreateTimeSpan(this AVToolBar vmbar)
        {
            var toolAttribute = vmbar.GetType().GetCustomAttribute<ToolBarAttribute>();
            if ((toolAttribute.Operations & Operations.TimeSpan) != Operations.TimeSpan)
                return new List<IBarItemfAttribute>();
            else if (vmbar is ViewModelToolBarTimeSpan bar)
            {
                var start = new BarEditItem { EditWidth = 200 };
                var end = new BarEditItem { EditWidth = 200 };
                start.EditSettings = new DateEditSettings { NullText = "请输入" };               
                // Start is bound two-way with PropertyChanged updates, so StartTime follows each
                // edit; End gets a plain path binding with the dependency property's default mode
                // and trigger.
                start.SetBinding(BarEditItem.EditValueProperty, new Binding(nameof(bar.StartTime)) { Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged, });
                // Labels come from the FieldAttribute DisplayName on StartTime and EndTime;
                // without that attribute the label is null.
                start.Content = bar.GetType().GetProperty(nameof(bar.StartTime)).GetCustomAttribute<FieldAttribute>()?.DisplayName;
                end.Content = bar.GetType().GetProperty(nameof(bar.EndTime)).GetCustomAttribute<FieldAttribute>()?.DisplayName;
                end.SetBinding(BarEditItem.EditValueProperty, nameof(bar.EndTime));
                end.EditSettings = new DateEditSettings { NullText = "请输入" };
                // Both editors are paired with the class-level attribute, not with attributes of
                // their own.
                return new List<IBarItemfAttribute>(){
                       new IBarItemfAttribute
                       {
                          Bar = start, ToolBarAttribute = toolAttribute
                       },
                       new IBarItemfAttribute
                       {
                           Bar = end,  ToolBarAttribute=toolAttribute
                       }
                   };
            }
            else throw new InvalidCastException(vmbar.GetType().Name);
        }

        /// <summary>
        /// Custom items come from properties that have a FieldAttribute but no ToolBarAttribute,
        /// plus toolbar properties with Operations None or any other than one standard button (the later
        /// frame's marks of a bar's own items: SingleSelect on the main page's toolbar, Node, Editable,
        /// Edit ...); StartTime and EndTime are left out because CreateTimeSpan handles them.
        /// </summary>
        public static IEnumerable<IBarItemfAttribute> CreateCustomize(this AVToolBar vmbar)
        {

            // IsDefined(FieldAttribute) is also true for a ToolBarAttribute, which derives from
            // FieldAttribute, so the second test is what limits this set to properties carrying a
            // plain FieldAttribute only.
            var SelectOpertionbarsAttribute = vmbar.GetType().GetProperties().Where(
                       m => m.IsDefined(typeof(FieldAttribute)) && !m.IsDefined(typeof(ToolBarAttribute)) && m.Name != "StartTime" && m.Name != "EndTime");

            var attributeoOperations = vmbar.GetType().GetProperties().Where(
                      m => {
                          var toolbar = m.GetCustomAttribute<ToolBarAttribute>();
                          // Examples: Operations None gives 0 & Standard = None and is taken;
                          // Create | Remove has two bits and is taken; Create alone is left out. A
                          // property marked with one standard operation is built only by
                          // CreateDefautl, and only when the class mask includes that operation.
                          return toolbar != null && ((toolbar.Operations & Standard) == Operations.None || IsSet(toolbar.Operations));
                      });


            // Union drops a property that falls in both sets, so each property is built once; a
            // property may still give two entries when it asks for a separator.
            var editItems = SelectOpertionbarsAttribute.Union(attributeoOperations).Select(m => GetFieldInfo(m))
                .SelectMany(m => vmbar.CreateItem(m)).ToList();
            // Keys are the FieldName each ToolBarAttribute received in CreateItem: the property
            // name for items and a new Guid string for separators. If two entries share a key,
            // only the first survives.
            var items = editItems.GroupBy(m => m.ToolBarAttribute.FieldName, m1 => m1).ToDictionary(m => m.Key, m1 => m1.First());
            // Parent holds the property name of the container item; separators never have one,
            // since their attribute is made fresh in CreateItem.
            var parents = editItems.Where(m => !string.IsNullOrEmpty(m.ToolBarAttribute.Parent));

            using (var e = parents.GetEnumerator())
            {
                while (e.MoveNext())
                {
                    IBarItemfAttribute item = null;
                    // A child is added only when its parent exists and was built as a BarSubItem;
                    // any other case is passed over without notice. The child also stays in the
                    // returned set.
                    if (items.TryGetValue(e.Current.ToolBarAttribute.Parent, out item))
                    {
                        (item.Bar as BarSubItem)?.Items.Add(e.Current.Bar);
                    }

                }
            }
            // Evaluated lazily over the dictionary; by then the children are already attached to
            // their parents.
            return items.Select(m => m.Value);
        }
        /// <summary>
        /// 按钮按钮
        /// </summary>
        private static IEnumerable<IBarItemfAttribute> _Create(this AVToolBar vmbar, Operations o, BarItemAlignment Alignment = BarItemAlignment.Default)
        {
            // Matches the operation exactly, so a property with a combined mask never matches
            // here; First() throws InvalidOperationException when no property matches.
            var fAttribute = vmbar.GetType().GetProperties().Where(
                m => {
                    var toolbar = m.GetCustomAttribute<ToolBarAttribute>();
                    return toolbar != null && toolbar.Operations == o;
                }
            ).First().GetFieldInfo();
            return vmbar.CreateItem(fAttribute);
        }

        /// <summary>
        /// Builds the bar item for one property, preceded by a separator when asked, and returns
        /// one or two pairs. The toolbar attribute is filled from the field attribute first, so
        /// later lookups by FieldName see merged values; an explicit toolbar DisplayName wins over
        /// the field's.
        /// </summary>
        public static IEnumerable<IBarItemfAttribute> CreateItem(this AVToolBar vmbar, (FieldAttribute f, ToolBarAttribute bar) fAttribute)
        {
            List<IBarItemfAttribute> toolbars = new List<IBarItemfAttribute>();
            BarItem bar = null;
            BaseEditSettings setting = null;
            ///数据绑定字段
            fAttribute.bar.DisplayName = fAttribute.bar.DisplayName ?? fAttribute.f.DisplayName;
            // When both halves of the tuple are one object, these copies change nothing.
            fAttribute.bar.FieldName = fAttribute.f.FieldName;
            fAttribute.bar.BindingPath = fAttribute.f.BindingPath;
            fAttribute.bar.FieldControlType = fAttribute.f.FieldControlType;
            // Applies the attribute's EditWidth to edit items when it is positive. It runs after
            // the switch, so it overrides the fixed 150 of the text, date and combo editors.
            // Example: EditWidth 0 keeps 150, EditWidth 80 gives 80. Buttons and static items are
            // not BarEditItems and are left alone.
            Action<BarItem> EditWidth = bi =>
            {
                if ((bi as BarEditItem) is var edit && edit != null && fAttribute.bar.EditWidth > 0) edit.EditWidth = fAttribute.bar.EditWidth;
            };
            if (fAttribute.bar.AddSeparator)
            {
                ///添加分割符
                var divAttribute = new ToolBarAttribute(Operations.None
                        , DisplayName: null, ODR: 1000)
                { FieldName = Guid.NewGuid().ToString() };
                // The separator goes into the list before the item and gets its own attribute with
                // a Guid FieldName. CreateCustomize's grouping therefore never merges it with
                // another entry, and it has no Parent.
                toolbars.Add(new IBarItemfAttribute { Bar = new BarItemSeparator(), ToolBarAttribute = divAttribute });
            }

            // Switches on the field attribute's control type, which equals the toolbar attribute's
            // after the copy above.
            switch (fAttribute.f.FieldControlType)
            {
                case FieldControlType.StaticItem:
                    // When Kind is None the item shows content and glyph; otherwise the
                    // attribute's DisplayMode applies. The glyph falls back to the Default32 image
                    // when ToBitmapSource yields null.
                    bar = new BarStaticItem
                    {
                        Content = fAttribute.bar.DisplayName,
                        SuperTip = CreateToolTip(fAttribute.bar.Tip),
                        Glyph = fAttribute.bar?.Kind.ToBitmapSource(fAttribute.bar.Brushe)
                        ?? MetroIconPackExtension.Default32.ToImage(),
                        Alignment = fAttribute.bar.Alignment,
                        BarItemDisplayMode = fAttribute.bar != null && fAttribute.bar.Kind == PackIconMaterialKind.None ? BarItemDisplayMode.ContentAndGlyph : fAttribute.bar.DisplayMode
                    };
                    // The binding replaces the DisplayName content set above, so the static item
                    // shows the property's value instead.
                    bar.SetBinding(BarItem.ContentProperty, fAttribute.f.FieldName);
                    toolbars.Add(new IBarItemfAttribute { Bar = bar, ToolBarAttribute = fAttribute.bar });
                    break;
                case FieldControlType.Button:
                    bar = new BarButtonItem
                    {
                        Content = fAttribute.bar.DisplayName,
                        SuperTip = CreateToolTip(fAttribute.bar.Tip),
                        Glyph = fAttribute.bar?.Kind.ToBitmapSource(fAttribute.bar.Brushe)
                        ?? MetroIconPackExtension.Default32.ToImage(),
                        Alignment = fAttribute.bar.Alignment,
                        BarItemDisplayMode = fAttribute.bar != null && fAttribute.bar.Kind == PackIconMaterialKind.None ? BarItemDisplayMode.ContentAndGlyph : fAttribute.bar.DisplayMode
                    };
                    // The property found by this name supplies the button's command, and the
                    // button itself is passed as the command parameter.
                    bar.SetBinding(BarButtonItem.CommandProperty, fAttribute.f.FieldName);
                    bar.SetBinding(BarButtonItem.CommandParameterProperty, new Binding { RelativeSource = RelativeSource.Self });
                    // This tuple Tag is overwritten after the switch with the toolbar attribute
                    // alone.
                    bar.Tag = fAttribute;
                    toolbars.Add(new IBarItemfAttribute { Bar = bar, ToolBarAttribute = fAttribute.bar });
                    break;
                case FieldControlType.ToggleSwitch:
                case FieldControlType.CheckEdit:
                    bar = new BarEditItem
                    {
                        Content = fAttribute.bar.DisplayName,
                        SuperTip = CreateToolTip(fAttribute.bar.Tip),
                        Alignment = fAttribute.bar.Alignment,
                        EditSettings = new CheckEditSettings(),
                        BarItemDisplayMode = fAttribute.bar != null && fAttribute.bar.Kind == PackIconMaterialKind.None ? BarItemDisplayMode.ContentAndGlyph : fAttribute.bar.DisplayMode
                    };

                    bar.SetBinding(BarEditItem.EditValueProperty, fAttribute.f.FieldName);
                    toolbars.Add(new IBarItemfAttribute { Bar = bar, ToolBarAttribute = fAttribute.bar });
                    break;
                case FieldControlType.SpinEdit:
                    bar = new BarEditItem
                    {
                        Content = fAttribute.bar.DisplayName,
                        SuperTip = CreateToolTip(fAttribute.bar.Tip),
                        Alignment = fAttribute.bar.Alignment,
                        EditSettings = new SpinEditSettings(),
                        BarItemDisplayMode = fAttribute.bar != null && fAttribute.bar.Kind == PackIconMaterialKind.None ? BarItemDisplayMode.ContentAndGlyph : fAttribute.bar.DisplayMode
                    };

                    bar.SetBinding(BarEditItem.EditValueProperty, fAttribute.f.FieldName);
                    toolbars.Add(new IBarItemfAttribute { Bar = bar, ToolBarAttribute = fAttribute.bar });
                    break;         
                case FieldControlType.TextEdit:
                    bar = new BarEditItem
                    {
                        EditWidth = 150,                        
                        Content = fAttribute.bar.DisplayName,
                        SuperTip = CreateToolTip(fAttribute.bar.Tip),
                        Alignment = fAttribute.bar.Alignment,
                        EditSettings = new TextEditSettings(),
                        BarItemDisplayMode = fAttribute.bar != null && fAttribute.bar.Kind == PackIconMaterialKind.None ? BarItemDisplayMode.ContentAndGlyph : fAttribute.bar.DisplayMode
                    };

                    bar.SetBinding(BarEditItem.EditValueProperty, fAttribute.f.FieldName);
                    toolbars.Add(new IBarItemfAttribute { Bar = bar, ToolBarAttribute = fAttribute.bar });
                    break;
                // The date editor sets no Alignment or display mode, so it keeps the BarEditItem
                // defaults.
                case FieldControlType.DateEdit:
                    bar = new BarEditItem
                    {
                        EditWidth = 150,                        
                        SuperTip = CreateToolTip(fAttribute.bar.Tip),
                        Content = fAttribute.bar.DisplayName,
                        EditSettings = new DateEditSettings()
                    };
                    bar.SetBinding(BarEditItem.EditValueProperty, fAttribute.f.FieldName);
                    toolbars.Add(new IBarItemfAttribute { Bar = bar, ToolBarAttribute = fAttribute.bar });
                    break;
                // Both types build a combo box from settings the field attribute creates with the
                // toolbar's container; the cast below expects those to be ComboBoxEditSettings.
                case FieldControlType.三态开关:
                case FieldControlType.ComboBoxEdit:
                    setting = fAttribute.f.ToComboBoxEditSettings(vmbar.Container);
                    setting.NullText = "    空   ";
                    (setting as ComboBoxEditSettings).SelectItemWithNullValue = true;
                    bar = new BarEditItem
                    {
                        EditWidth = 150,                        
                        SuperTip = CreateToolTip(fAttribute.bar.Tip),
                        Content = fAttribute.bar.DisplayName,
                        EditSettings = setting
                    };
                    bar.SetBinding(BarEditItem.EditValueProperty, fAttribute.f.FieldName);
                    toolbars.Add(new IBarItemfAttribute { Bar = bar, ToolBarAttribute = fAttribute.bar });
                    break;
                // These types all become a BarSubItem with no binding: an empty container that
                // CreateCustomize fills with the items whose Parent is this property's name.
                case FieldControlType.BarSubItem:
                case FieldControlType.SubMenu:
                case FieldControlType.Manual:
                case FieldControlType.Biaoge:
                case FieldControlType.SubToolBars:
                    bar = new BarSubItem
                    {
                        Content = fAttribute.bar.DisplayName,
                        SuperTip = CreateToolTip(fAttribute.bar.Tip),
                        Glyph = fAttribute.bar?.Kind.ToBitmapSource(fAttribute.bar.Brushe)
                        ?? MetroIconPackExtension.Default32.ToImage(),
                        Alignment = fAttribute.bar.Alignment,
                        BarItemDisplayMode = fAttribute.bar != null && fAttribute.bar.Kind == PackIconMaterialKind.None ? BarItemDisplayMode.ContentAndGlyph : fAttribute.bar.DisplayMode
                    };
                    toolbars.Add(new IBarItemfAttribute { Bar = bar, ToolBarAttribute = fAttribute.bar });
                    break;
                // Builds a radio-style list box laid out in a horizontal StackPanel 20 high, so
                // the choices sit in one row on the bar.
                case FieldControlType.ListBoxEdit:
                    setting = fAttribute.f.ToListBoxEditSettings(vmbar.Container);
                    setting.NullText = "    空   ";
                    (setting as ListBoxEditSettings).SelectItemWithNullValue = true;
                    (setting as ListBoxEditSettings).StyleSettings = new RadioListBoxEditStyleSettings();
                    var listBoxSettings = setting as ListBoxEditSettings;
                    var panelFactory = new FrameworkElementFactory(typeof(StackPanel));
                    panelFactory.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
                    panelFactory.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Top);
                    panelFactory.SetValue(FrameworkElement.HeightProperty, 20d);
                    panelFactory.SetValue(FrameworkElement.MarginProperty, new Thickness(0, 0, 0, 0));
                    var panelTemplate = new ItemsPanelTemplate { VisualTree = panelFactory };
                    // Seal makes the built template read-only before it is handed to the settings.
                    panelTemplate.Seal();
                    listBoxSettings.ItemsPanel = panelTemplate;
                    bar = new BarEditItem
                    {
                        SuperTip = CreateToolTip(fAttribute.bar.Tip),
                        Content = fAttribute.bar.DisplayName,
                        EditSettings = setting
                    };
                    bar.SetBinding(BarEditItem.EditValueProperty, fAttribute.f.FieldName);
                    toolbars.Add(new IBarItemfAttribute { Bar = bar, ToolBarAttribute = fAttribute.bar });
                    break;
                // Any other type, including None for a property with only a plain FieldAttribute,
                // gives a button with text and tip but no command binding or glyph.
                default:
                    bar = new BarButtonItem
                    {
                        Content = fAttribute.bar.DisplayName,
                        SuperTip = CreateToolTip(fAttribute.bar.Tip),
                    };
                    toolbars.Add(new IBarItemfAttribute { Bar = bar, ToolBarAttribute = fAttribute.bar });
                    break;
            }
            // Every item's Tag ends as the toolbar attribute, replacing the tuple set in the
            // Button branch.
            bar.Tag = fAttribute.bar;
            EditWidth(bar);
            return toolbars;

        }
        /// <summary>
        /// Wraps the tip text in a one-item SuperTip; null or empty text gives null, so the item
        /// shows no tip.
        /// </summary>
        private static SuperTip CreateToolTip(string txt)
        {
            if (string.IsNullOrEmpty(txt))
                return null;
            SuperTipItem spi= new SuperTipItem
            {
                Content = txt
            };
            SuperTip tip = new SuperTip();
            tip.Items.Add(spi);

            return tip;
        }
    }
}
