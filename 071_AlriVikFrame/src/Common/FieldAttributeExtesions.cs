/*
 * Turns field attributes into DevExpress editors: lightweight edit settings for grid columns and
 * standalone editor controls for forms. Both paths switch on the attribute's FieldControlType and
 * fall back to a text editor. Combo and list editors draw their items from GetItemsSource, which
 * reads an enum's code list, a property of a model resolved from the Unity container, or a cached
 * list keyed by the reference model's full type name. A non-empty Expression may then narrow those
 * items. Standalone editors are also bound to their field's path, optionally under a parent field
 * name.
 */
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using AlriVik.Common.Attribute;
using ZY.BasicDevelopmentKit.Linq;

using Unity;
using AlriVik.Infrastucture.Common;
using AlriVik.Infrastucture.Event;
using AlriVik.Infrastucture.Interface;
using System;

namespace AlriVik.Frame.Common
{
    public static class FieldAttributeExtesions
    {

        public static ComboBoxEditSettings ToComboBoxEditSettings(this FieldAttribute fAttribute, IUnityContainer Container)
        {
            // The attribute is read as MetaFieldAttribute for its list options, while the original
            // is handed to GetItemsSource, which tests its exact kind.
            var field = fAttribute as MetaFieldAttribute;
            var items = GetItemsSource(fAttribute, Container);

            // A non-empty Expression narrows the items with the string-based Where from the
            // imported Linq kit; an empty or null Expression shows them all.
            var cmb = new ComboBoxEditSettings
            {
                ItemsSource = string.IsNullOrEmpty(field.Expression) ? items : items.Where(field.Expression),
                DisplayMember = field.DisplayMember,
                ValueMember = field.ValueMember,
                AutoComplete = true,
                AllowNullInput = field.AllowNullInput,
                IsTextEditable = field.IsTextEditable
            };
            // With AlwaysQuerySource set, each click of the default button replaces ItemsSource
            // with a fresh read, so changes to the source since creation appear; otherwise the
            // list stays as first loaded.
            cmb.DefaultButtonClick += (s, e) =>
            {
                if(field.AlwaysQuerySource)
                    cmb.ItemsSource = GetItemsSource(fAttribute, Container);
            };
            return cmb;
        }

        /// <summary>
        /// Control counterpart of ToComboBoxEditSettings, with the same item and reload rules.
        /// </summary>
        public static ComboBoxEdit ToComboBoxEdit(this FieldAttribute fAttribute, IUnityContainer Container)
        {
            var field = fAttribute as MetaFieldAttribute;
            var items = GetItemsSource(fAttribute, Container);

            var cmb = new ComboBoxEdit
            {
                ItemsSource = string.IsNullOrEmpty(field.Expression) ? items : items.Where(field.Expression),
                DisplayMember = field.DisplayMember,
                ValueMember = field.ValueMember,
                AutoComplete = true,
                AllowNullInput = field.AllowNullInput,
                IsTextEditable = field.IsTextEditable
            };
            cmb.DefaultButtonClick += (s, e) =>
            {
                if (field.AlwaysQuerySource)
                    cmb.ItemsSource = GetItemsSource(fAttribute, Container);
            };

            return cmb;
        }

        /// <summary>
        /// List editors get the same filtered items, but no reload handler and none of the input
        /// options set on combos.
        /// </summary>
        public static ListBoxEditSettings ToListBoxEditSettings(this FieldAttribute fAttribute, IUnityContainer Container)
        {
            var field = fAttribute as MetaFieldAttribute;
            var items = GetItemsSource(fAttribute, Container);

            return new ListBoxEditSettings
            {
                ItemsSource = string.IsNullOrEmpty(field.Expression) ? items : items.Where(field.Expression),
                DisplayMember = field.DisplayMember,
                ValueMember = field.ValueMember,
            };
        }

        public static ListBoxEdit ToListBoxEdit(this FieldAttribute fAttribute, IUnityContainer Container)
        {
            var field = fAttribute as MetaFieldAttribute;
            var items = GetItemsSource(fAttribute, Container);

            return new ListBoxEdit
            {
                ItemsSource = string.IsNullOrEmpty(field.Expression) ? items : items.Where(field.Expression),
                DisplayMember = field.DisplayMember,
                ValueMember = field.ValueMember,
            };
        }

        /// <summary>
        /// Expression-bodied properties, so each read creates a fresh editor; MinValue 0 rules out
        /// negative input, and the settings version also hides the default buttons and ignores the
        /// mouse wheel.
        /// </summary>
        public static SpinEdit NewSpinEdit => new SpinEdit { MinValue = 0 };
        public static SpinEditSettings NewSpinEditSetting => new SpinEditSettings { MinValue = 0, AllowDefaultButton = false, AllowSpinOnMouseWheel = false };

        /// <summary>
        /// Memo fields become a wrapping TextEdit of fixed 560 by 50 size rather than a MemoEdit
        /// control.
        /// </summary>
        private static TextEdit CreateMemo() => new TextEdit { TextWrapping = TextWrapping.Wrap, Width = 560, Height = 50 };

        public static BaseEditSettings CreateEditSetting(this FieldAttribute fAttribute, IUnityContainer Container)
        {
            BaseEditSettings edit = null;
            switch (fAttribute.FieldControlType)
            {
                case FieldControlType.CheckEdit: edit = new CheckEditSettings(); break;
                case FieldControlType.DateEdit: edit = new DateEditSettings(); break;
                case FieldControlType.MemoEdit: edit = new MemoEditSettings(); break;
                // Both button kinds route the editor's DefaultButtonClick event to the attribute's
                // Command through EventToCommand.
                case FieldControlType.ButtonEdit:
                case FieldControlType.Button: edit = new ButtonEditSettings();
                    edit.EventToCommand("DefaultButtonClick", fAttribute.Command);
                    break;
                case FieldControlType.HyperlinkEdit:
                    edit = new HyperlinkEditSettings();
                    break;
                case FieldControlType.SpinEdit:
                    edit = NewSpinEditSetting;
                    break;
                // Returns early, so the DisplayFormat step below is never applied to combo
                // settings.
                case FieldControlType.ComboBoxEdit: return fAttribute.ToComboBoxEditSettings(Container);
                default: edit = new TextEditSettings(); break;
            }
            // A null DisplayFormat becomes an empty string.
            edit.DisplayFormat = fAttribute.DisplayFormat ?? "";
            return edit;
        }

        public static BaseEdit CreateBaseEdit(this FieldAttribute fAttribute, IUnityContainer Container, string parentFieldName = null)
        {
            BaseEdit edit = null;
            switch (fAttribute.FieldControlType)
            {
                case FieldControlType.CheckEdit: edit = new CheckEdit(); break;
                case FieldControlType.DateEdit: edit = new DateEdit(); break;
                case FieldControlType.MemoEdit: edit = CreateMemo(); break;
                case FieldControlType.ButtonEdit:
                case FieldControlType.Button: edit = new ButtonEdit();

                    // Only a ButtonEditAttribute gets the command wiring and its ShowText value;
                    // other button attributes yield a plain ButtonEdit.
                    if (fAttribute is ButtonEditAttribute attr)
                    {
                        edit.EventToCommand("DefaultButtonClick", fAttribute.Command);
                        (edit as ButtonEdit).ShowText = attr.ShowText;
                    }
                    break;
                case FieldControlType.HyperlinkEdit:
                    edit = new HyperlinkEdit();
                    break;
                case FieldControlType.SpinEdit:
                    edit = NewSpinEdit;
                    break;
                case FieldControlType.ComboBoxEdit: edit = fAttribute.ToComboBoxEdit(Container); break;
                default: edit = new TextEdit { TextWrapping = TextWrapping.Wrap }; break;
            }

            // Only a true flag is copied, so an editor that is already read-only is never switched
            // back.
            if (fAttribute.IsReadOnly)
                edit.IsReadOnly = fAttribute.IsReadOnly;

            // The path joins the non-blank parts with dots: parent "NewValue" and BindingPath
            // "Price" give "NewValue.Price", while a null or blank parent gives just "Price".
            edit.SetBinding(DevExpress.Xpf.Editors.BaseEdit.EditValueProperty, new System.Windows.Data.Binding(string.Join(".", new string[] { parentFieldName, fAttribute.BindingPath }.Where(m=>!string.IsNullOrWhiteSpace(m))))
            {
                // OneWay when either the attribute or the editor is read-only; otherwise TwoWay,
                // so edits flow back to the bound object.
                Mode = fAttribute.IsReadOnly || edit.IsReadOnly ? System.Windows.Data.BindingMode.OneWay : System.Windows.Data.BindingMode.TwoWay,
                Converter = new UniversalValueConverter(),

            });
            return edit;
        }

        private static IQueryable GetItemsSource(FieldAttribute fAttribute, IUnityContainer Container)
        {

            IQueryable items = null;
            // Case order matters: an object-property attribute is handled here only when
            // PropertyName is set, otherwise it is tried against the next case; attributes
            // matching neither case leave items null.
            switch (fAttribute)
            {
                case MetaFieldObjectPropertieAttribute mfop when !string.IsNullOrEmpty(mfop.PropertyName):
                    {
                        // Resolves an instance of ReferenceModel from the container and reads the
                        // named property by reflection; that property's value must be enumerable.
                        var model = Container.Resolve(mfop.ReferenceModel);
                        items = ((System.Collections.IEnumerable)model.GetType().GetProperty(mfop.PropertyName).GetValue(model)).AsQueryable();

                        break;
                    }
                case MetaFieldAttribute mf:
                    if (mf.ReferenceModel.IsEnum)
                    {
                        // An EnumMetaTo outside these leaves items null.
                        switch (mf.EnumMetaTo)
                        {
                            case MetaFieldAttribute.EnumMetaType.None:
                            case MetaFieldAttribute.EnumMetaType.NotMetaAttribute_Right:
                            // None and NotMetaAttribute_Right share the enum-code list; IntCode
                            // and StrCode pick the integer and string code lists.
                            case MetaFieldAttribute.EnumMetaType.EunmCode: items = mf.ReferenceModel.EnumToEnumCodeName(); break;
                            case MetaFieldAttribute.EnumMetaType.IntCode: items = mf.ReferenceModel.EnumToIntCodeName(); break;
                            case MetaFieldAttribute.EnumMetaType.StrCode: items = mf.ReferenceModel.EnumToCodeName(); break;
                        }
                        // Leaves the switch for enum models; non-enum models fall through to the
                        // cache lookup below, which reads the list stored under
                        // ReferenceModel.FullName and converts it to that type.
                        break;
                    }
                    //关联值的型如果是IList的话
                    items = Container.Resolve<ICacheService>().Get<System.Collections.IList>(mf.ReferenceModel.FullName)
                        .ConvertToList(mf.ReferenceModel).AsQueryable();
                    break;
            }
            return items;
        }

    }
}
