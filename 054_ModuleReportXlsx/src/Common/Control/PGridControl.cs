/*
 * Turns the report-configuration attributes found on a model's public properties into DevExpress
 * property-grid definitions. GetFieldInfo walks the type by reflection, recursing into collection
 * element types and class-typed properties, and gives each attribute a dotted binding path and an
 * inferred control type. CreatePropertyDefinitions then nests the ReportConfigurationAttribute
 * results by the first segment of that path, using FindDef to locate parents. PGridControl.Binding
 * feeds the same attributes to the grid as a definitions source, and
 * PropertyDefinitionTemplateSelector turns each one into a sealed template holding a
 * CollectionDefinition or a PropertyDefinition.
 */
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.PropertyGrid;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using AlriVik.Common.Attribute;
using AlriVik.Frame.Common;
using Unity.Resolution;
using Unity;
using ZALRIZA.AppBase.Model;

namespace Module.ReportXlsx.Common.Control
{
    public class PGridControl : PropertyGridControl
    {
        IUnityContainer Container;

        public PGridControl()
        {
            this.PropertyDefinitionTemplateSelector = new PropertyDefinitionTemplateSelector();
            this.ShowProperties = ShowPropertiesMode.Categorized;
            this.ExpandCategoriesWhenSelectedObjectChanged = true;
            // Forces a row open only while the grid is initializing it, so rows a user collapses
            // afterwards stay collapsed.
            this.CustomExpand += (s, e) =>
            {
                if (e.IsInitializing)
                {
                    e.IsExpanded = true;
                }
            };
        }

        public ObservableCollection<ReportConfigurationAttribute> Properties { get; set; }

        /// <summary>
        /// Sets the definitions source before the selected object. Only FieldAttribute results that
        /// are ReportConfigurationAttribute pass the OfType filter, and each becomes a row through
        /// the PropertyDefinitionTemplateSelector set in the constructor.
        /// </summary>
        public void Binding(object o)
        {
            this.Properties = GetFieldInfo(o.GetType()).OfType<ReportConfigurationAttribute>().ToObservable();
            PropertyDefinitionsSource = Properties;
            SelectedObject = o;
        }

        /// <summary>
        /// Builds a definition tree for type t, appending to cate_defs (a new list if null) and
        /// returning it. Attributes without a dot in BindingPath become top-level entries. Dotted
        /// ones become children of the definition whose Path equals the first segment, so 'A.B.C'
        /// lands directly under 'A', not under 'A.B'.
        /// </summary>
        public IEnumerable<DevExpress.Xpf.PropertyGrid.PropertyDefinitionBase> CreatePropertyDefinitions(Type t, List<PropertyDefinitionBase> cate_defs)
        {
            Func<ReportConfigurationAttribute, PropertyDefinitionBase> toDef = (rc) =>
            {
                // Collection properties (control type 分页字段) get a CollectionDefinition with no
                // edit settings. Every other type gets a PropertyDefinition whose editor comes
                // from the attribute's CreateEditSetting. In both cases Path is the bare FieldName
                // rather than the dotted BindingPath.
                if (rc.FieldControlType == FieldControlType.分页字段)
                {
                    var def_sub = new CollectionDefinition();
                    def_sub.Path = rc.FieldName;
                    def_sub.Header = rc.DisplayName;
                    def_sub.Description = rc.Description;
                    return def_sub;
                }
                else
                {
                    var def_sub = new PropertyDefinition();

                    def_sub.Path = rc.FieldName;
                    def_sub.Header = rc.DisplayName;
                    def_sub.Description = rc.Description;
                    def_sub.EditSettings = rc.CreateEditSetting(this.Container);
                    return def_sub;
                }
            };
            var list = GetFieldInfo(t).OfType<ReportConfigurationAttribute>().ToList();
            if (cate_defs == null)
            {
                cate_defs = new List<PropertyDefinitionBase>();
            }

            var dic = new Dictionary<string, ReportConfigurationAttribute>();

            foreach (var rc in list)
            {
                // dic records the paths already placed. A parent can be created early when its
                // child is reached first, because GetFieldInfo yields a parent after its children
                // unless its control type was preset. This check then skips the parent's own later
                // entry. Example: for the list [Items.Col, Items], Items.Col creates Items and
                // records both paths, so Items is skipped.
                if (dic.ContainsKey(rc.BindingPath))
                {
                    continue;
                }
                if (rc.BindingPath.Contains("."))
                {
                    string pname = rc.BindingPath.Split('.').First();
                    var pdef = FindDef(pname, cate_defs);
                    if (pdef == null)
                    {
                        // Only an attribute whose whole path equals the first segment qualifies;
                        // First throws InvalidOperationException if the list has none.
                        var _rc = list.First(m => m.BindingPath == pname);
                        pdef = toDef(_rc);
                        dic.Add(_rc.BindingPath, _rc);
                        cate_defs.Add(pdef);
                    }
                    pdef.PropertyDefinitions.Add(toDef(rc));
                }
                else
                {
                    cate_defs.Add(toDef(rc));

                }
                dic.Add(rc.BindingPath, rc);
            }
            return cate_defs;

        }

        /// <summary>
        /// Depth-first, pre-order search: it checks each definition, then that definition's nested
        /// definitions, before moving to the next sibling. It returns null when nothing matches or
        /// source is empty.
        /// </summary>
        PropertyDefinitionBase FindDef(string field, IEnumerable<PropertyDefinitionBase> source)
        {
            PropertyDefinitionBase def = null;
            foreach (var d in source)
            {
                if (d.Path == field)
                {
                    return d;
                }
                def = FindDef(field, d.PropertyDefinitions);
                if (def != null)
                {
                    return def;
                }
            }
            return def;
        }

        /// <summary>
        /// Lazily yields the FieldAttribute of every public property that carries one, recursing
        /// into nested types. Each attribute gets FieldName set to the property name and
        /// BindingPath set to the dotted chain of parent names; for example, property Col inside
        /// the element type of Items gives 'Items.Col'. GetCustomAttributes creates fresh attribute
        /// instances on each call, so these mutations apply only to the objects yielded by this
        /// enumeration.
        /// </summary>
        public static IEnumerable<FieldAttribute> GetFieldInfo(Type type, string parentFieldName = null)
        {
            System.Reflection.PropertyInfo[] properties = type.GetProperties();
            foreach (System.Reflection.PropertyInfo property in properties)
            {
                var propType = property.PropertyType;
                // Check if we have a custom attributes.
                FieldAttribute fa = property.GetCustomAttributes<FieldAttribute>().FirstOrDefault();
                if (fa != null)
                {
                    fa.FieldName = property.Name;
                    // Join skips a null or blank parent, so a top-level property gets just its own
                    // name.
                    fa.BindingPath = string.Join(".", new string[] { parentFieldName, property.Name }.Where(m => !string.IsNullOrWhiteSpace(m)));
                    // An attribute with a preset control type is yielded before its nested fields
                    // and before the inference below runs. The inference still overwrites that
                    // same instance's control type once enumeration resumes. Any other attribute
                    // is yielded at the end, after its nested fields.
                    bool yieldedEarly = !fa.FieldControlType.Equals(FieldControlType.None);
                    if (yieldedEarly)
                        yield return fa;

                    // Precedence: MetaFieldAttribute wins over ButtonEditAttribute, which wins
                    // over inference from the property type.
                    if (property.GetCustomAttribute<MetaFieldAttribute>(true) != null)
                    {
                        fa.FieldControlType = FieldControlType.PropertyItemModel;
                    }
                    else
                    {
                        var btnedit = property.GetCustomAttribute<ButtonEditAttribute>(true);
                        if (btnedit != null)
                        {
                            fa.FieldControlType = FieldControlType.ButtonEdit;
                            fa.Command = btnedit.Command;
                        }
                        else
                        {
                            // Nullable wrappers are unwrapped first, so int? maps like int to 数值拉杆
                            // and DateTime? maps to 日期. Enums map by the type code of their
                            // underlying integer type.
                            switch (Type.GetTypeCode(Nullable.GetUnderlyingType(propType) ?? propType))
                            {
                                case TypeCode.SByte:
                                case TypeCode.Byte:
                                case TypeCode.Int16:
                                case TypeCode.UInt16:
                                case TypeCode.Int32:
                                case TypeCode.UInt32:
                                case TypeCode.Int64:
                                case TypeCode.UInt64:
                                case TypeCode.Single:
                                case TypeCode.Double:
                                case TypeCode.Decimal:
                                    fa.FieldControlType = FieldControlType.数值拉杆;
                                    break;
                                case TypeCode.DateTime:
                                    fa.FieldControlType = FieldControlType.日期;
                                    break;
                                case TypeCode.Boolean:
                                    fa.FieldControlType = FieldControlType.下拉;
                                    break;
                                case TypeCode.String:
                                    fa.FieldControlType = FieldControlType.文本;

                                    break;
                                case TypeCode.Object:
                                    // Strings return TypeCode.String above, so this branch sees
                                    // only non-string enumerables.
                                    if (typeof(System.Collections.IEnumerable).IsAssignableFrom(property.PropertyType))
                                    {
                                        // The element type is the array element or the first
                                        // generic argument, which is the key type for a
                                        // Dictionary. A non-generic enumerable yields no children
                                        // but is still marked 分页字段.
                                        Type elementType = property.PropertyType.IsArray ? property.PropertyType.GetElementType() : property.PropertyType.GenericTypeArguments.FirstOrDefault();
                                        IEnumerable<FieldAttribute> attrs = elementType == null ? Enumerable.Empty<FieldAttribute>() : GetFieldInfo(elementType, fa.BindingPath ?? fa.FieldName);
                                        foreach (FieldAttribute item in attrs)
                                        {
                                            yield return item;
                                        }
                                        fa.FieldControlType = FieldControlType.分页字段;

                                    }
                                    else if (propType.IsGenericType && propType.GetGenericTypeDefinition() == typeof(Nullable<>))
                                    {
                                        IEnumerable<FieldAttribute> attrs = GetFieldInfo(propType, fa.BindingPath ?? fa.FieldName);
                                        foreach (FieldAttribute item in attrs)
                                        {
                                            yield return item;
                                        }
                                    }
                                    else if (propType.IsClass)
                                    {
                                        IEnumerable<FieldAttribute> attrs = GetFieldInfo(propType, fa.BindingPath ?? fa.FieldName);
                                        foreach (FieldAttribute item in attrs)
                                        {
                                            yield return item;
                                        }
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }

                    }
                    if (!yieldedEarly)
                        yield return fa;
                }
            }
        }
    }

    /// <summary>
    /// Builds the template for each item of PropertyDefinitionsSource, which must be a
    /// ReportConfigurationAttribute or the cast throws. Both branches bind Path to the full dotted
    /// BindingPath, unlike CreatePropertyDefinitions, which uses the bare field name.
    /// </summary>
    public class PropertyDefinitionTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            ReportConfigurationAttribute attribute = (ReportConfigurationAttribute)item;
            FrameworkElement element = (FrameworkElement)container;

            if (attribute.FieldControlType == FieldControlType.分页字段)
            {

                FrameworkElementFactory myfactory = new FrameworkElementFactory(typeof(DevExpress.Xpf.PropertyGrid.CollectionDefinition));
                myfactory.SetValue(DevExpress.Xpf.PropertyGrid.PropertyDefinition.PathProperty, attribute.BindingPath);
                myfactory.SetValue(DevExpress.Xpf.PropertyGrid.PropertyDefinition.DescriptionProperty, attribute.Description);
                myfactory.SetValue(DevExpress.Xpf.PropertyGrid.PropertyDefinition.HeaderProperty, attribute.DisplayName);
                // Only collection rows set AllowExpanding, to ForceIfNoTypeConverter.
                myfactory.SetValue(DevExpress.Xpf.PropertyGrid.PropertyDefinition.AllowExpandingProperty, AllowExpandingMode.ForceIfNoTypeConverter);

                DataTemplate template = new DataTemplate();
                template.VisualTree = myfactory;
                // Sealing freezes the template before it is handed to the grid.
                template.Seal();
                return (template);
            }
            else
            {
                FrameworkElementFactory myfactory = new FrameworkElementFactory(typeof(DevExpress.Xpf.PropertyGrid.PropertyDefinition));
                myfactory.SetValue(DevExpress.Xpf.PropertyGrid.PropertyDefinition.PathProperty, attribute.BindingPath);
                myfactory.SetValue(DevExpress.Xpf.PropertyGrid.PropertyDefinition.DescriptionProperty, attribute.Description);
                myfactory.SetValue(DevExpress.Xpf.PropertyGrid.PropertyDefinition.HeaderProperty, attribute.DisplayName);

                DataTemplate template = new DataTemplate();
                template.VisualTree = myfactory;
                template.Seal();
                return (template);
            }
        }

    }

    /// <summary>
    /// Uses MyPropertyGridView in place of the default view; its reset, add-item and remove-item
    /// handlers each call the base handler.
    /// </summary>
    public class MyPropertyGridControl : PropertyGridControl
    {

        protected override PropertyGridView CreatePropertyGridView()
        {
            return new MyPropertyGridView();
        }

    }
    public class MyPropertyGridView : PropertyGridView
    {
        protected override void OnResetCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            base.OnResetCommandExecuted(sender, e);
            this.SelectedItem.Do(x => { });

        }
        protected override void OnRemoveItemCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var r = this.SelectedItem;
            base.OnRemoveItemCommandExecuted(sender, e);
            r.Do(x => { });
        }

        protected override void OnAddItemCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var r = this.SelectedItem;
            base.OnAddItemCommandExecuted(sender, e);
            r.Do(x => { });

        }
    }

}
