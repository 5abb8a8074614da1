/*
 * Builds the DevExpress editing panel for a report property whose value is a PropertyValueFormat,
 * and writes every edit back to the report. ShowItemSettingWindow2 creates a page, has
 * ToDataLayout lay out one editor per parameter that matches a field of the model type, and binds
 * the panel to an object made from the parameters. For report managers, each row that is not an
 * option parameter also gets an enable toggle and a hide check box. Editor, toggle and check-box
 * changes update the shared ValueParmas, save the whole property bag into the report body, and
 * then call the optional callback with the property.
 */
using DevExpress.Mvvm;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Xpf.Spreadsheet;
using DevExpress.Xpf.Spreadsheet.UI;
using Newtonsoft.Json;
using Prism.Mvvm;
using Prism.Regions;
using Unity;
using AlriVik.Common.Attribute;
using AlriVik.Frame.Common;
using AlriVik.Frame.EditForm;
using AlriVik.Infrastucture.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using System.Windows;
using System.Windows.Controls;

namespace Module.ReportXlsx.Common
{
    /// <summary>
    /// One instance serves a single panel: the two temporary dictionaries record toggle and hide
    /// choices so each later edit can apply them again.
    /// </summary>
    public class PropertyValueFormatPage
    {
        #region 私有属性

        /// <summary>
        /// 当前显示的属性值类型
        /// </summary>
        private PropertyValueFormat _FormatValue { get; set; }

        /// <summary>
        /// 数据元属性
        /// </summary>
        private PropertyMetaBase _MetaBase { get; set; }

        /// <summary>
        /// 属性包
        /// </summary>
        private PropertyBag _PropBag { get; set; }

        /// <summary>
        /// Excel报表
        /// </summary>
        private EReport _IEReport { get; set; }

        #endregion

        #region 临时属性

        /// <summary>
        /// 临时参数选择信息
        /// </summary>
        private Dictionary<string, bool> _tmpValueInfoIsChecked = new Dictionary<string, bool>();

        /// <summary>
        /// 临时参数可见性信息
        /// </summary>
        private Dictionary<string, bool> _tmpValueInfoIsVisible = new Dictionary<string, bool>();

        #endregion

        #region 构造

        /// <summary>
        /// 更新属性
        /// </summary>
        public PropertyValueFormatPage(EReport IEReport, PropertyBag PropBag, PropertyMetaBase data)
        {
            this._IEReport = IEReport;
            this._PropBag = PropBag;
            this._MetaBase = data;
            // The 'as' cast leaves the format null when the value is another type;
            // ShowItemSettingWindow2 checks the type before it constructs a page.
            this._FormatValue = data.Value as PropertyValueFormat;
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// 保存当前属性到属性包
        /// </summary>
        private void SavePropPag()
        {
            // Writes the whole bag back to the report, not just this property; every change
            // handler calls this before the callback.
            _IEReport.ReportBody.SetPropBag(_PropBag);
        }

        #endregion

        #region 内置对象

        /// <summary>
        /// 转化成DataLayoutControl
        /// </summary>
        /// <param name="Container"></param>
        /// <param name="imodel"></param>
        /// <returns></returns>
        public DataLayoutControl ToDataLayout(IUnityContainer Container, Type imodel, Action<PropertyMetaBase> callBack)
        {
            // Items are added by hand, so AutoGenerateItems is off to stop the control from adding
            // its own items for the DataContext set later.
            DataLayoutControl content = new DataLayoutControl()
            {
                AutoGenerateItems = false
            };

            //该属性值内容
            content.Padding = new Thickness(3);

            //临时参数选择信息
            _tmpValueInfoIsChecked = new Dictionary<string, bool>();

            //临时参数可见性信息
            _tmpValueInfoIsVisible = new Dictionary<string, bool>();

            //属性中设置的关系参数和实体字段关系信息
            var joins = _FormatValue.ValueParmas.Join(
                ModelField.GetFieldInfo(imodel),
                fv => fv.Key,
                fa => fa.FieldName,
                (fv, fa) => new { fv, fa }).Select(a =>
                  {
                      // The join is an inner join on parameter key and field name, so parameters
                      // with no matching model field get no row. A field that is not already
                      // read-only becomes read-only when its parameter is not end-user. The query
                      // is lazy, so this runs inside the foreach below, before the IsReadOnly
                      // check.
                      if (!a.fa.IsReadOnly)
                      {
                          //自定义的属性，不予更改
                          a.fa.IsReadOnly = !a.fv.Value.IsEndUser;
                      }
                      return a;
                  });

            //创建编辑界面
            foreach (var F in joins.Select(a =>
             {
                 var fv = a.fv;

                 var fa = a.fa;

                 // When the field has no tooltip, an option parameter shows its display name, and
                 // any other parameter shows its display name followed by OperaterDestra: a field
                 // "Amount" with OperaterDestra ">=" gets "Amount>=".
                 EditLayoutItem item = new EditLayoutItem()
                 {
                     Content = fa.CreateBaseEdit(Container, ""),
                     ToolTip = fa.ToolTip ?? (fv.Value.IsOption ? fa.DisplayName : string.Format("{0}{1}", fa.DisplayName, fv.Value.OperaterDestra)),
                     Label = fa.DisplayName,
                     FieldName = fa.FieldName,
                     IsEnabled = true
                 };

                 return new { fv, fa, edit_layout = item };
             }))
            {
                //如果是选项参数，即使用End User管理参数
                bool isopt = F.fv.Value.OptionAttribute != null
                    && F.fv.Value.OptionAttribute.IsOption==true;

                // A row is disabled if any one of three checks fails: the parameter is end-user,
                // it is an option or is checked, and the field is not read-only.
                if (F.fv.Value.IsEndUser == false)
                {
                    //自定义的属性，不予更改
                    F.edit_layout.IsEnabled = false;
                }

                if (F.fv.Value.IsOption == false)
                {
                    if (F.fv.Value.IsChecked == false)
                    {
                        //选项没勾选，不能修改
                        F.edit_layout.IsEnabled = false;
                    }
                }

                if (F.fa.IsReadOnly == true)
                {
                    F.edit_layout.IsEnabled = false;
                }

                //显示项设置
                if (EReportUnity.Instance.IsRptManager)
                {
                    // Report managers see every row, including hidden ones, so they can show them
                    // again.
                    F.edit_layout.Visibility = Visibility.Visible;
                }
                else
                {
                    F.edit_layout.Visibility = F.fv.Value.IsCollapsed ? Visibility.Collapsed : Visibility.Visible;
                }

                // Parameters whose OptionAttribute marks them as options get no toggle or hide
                // box, even for managers.
                if (EReportUnity.Instance.IsRptManager && !isopt)
                {
                    //选项参数使能
                    LayoutGroup layout = new LayoutGroup()
                    {
                        View=LayoutGroupView.Group,
                        Orientation = System.Windows.Controls.Orientation.Horizontal,
                        HorizontalAlignment = HorizontalAlignment.Left,
                    };

                    //开关组件，control开关
                    ToggleSwitch tg = new ToggleSwitch()
                    {
                        CheckedStateContent = "启用",
                        UncheckedStateContent = "禁用",
                        IsChecked = F.fv.Value.IsChecked,
                        Tag = F,
                        ToolTip = "该设置项是否生效"
                    };

                    // The toggle's Tag holds the whole row (parameter, field, layout item), which
                    // the handler reads dynamically.
                    tg.Click += (s, e) =>
                      {
                          dynamic tag = tg.Tag;

                          // The choice is stored by parameter key, and then all stored choices are
                          // applied to ValueParmas again, not just this one.
                          _tmpValueInfoIsChecked[tag.fv.Value.Key] = tg.IsChecked ?? false;

                          _tmpValueInfoIsChecked.ToList().ForEach(m =>
                          {
                              _FormatValue.ValueParmas[m.Key].IsChecked = m.Value;
                          });

                          // The row is re-enabled only for end-user parameters; non-end-user rows
                          // stay disabled whatever the toggle shows.
                          if (tag.fv.Value.IsEndUser)
                          {
                              tag.edit_layout.IsEnabled = tg.IsChecked ?? false;
                          }

                          this.SavePropPag();

                          //更新表格
                          callBack?.Invoke(this._MetaBase);
                      };

                    //CheckEdit组件，visible勾选
                    CheckEdit ck = new CheckEdit()
                    {
                        IsChecked = F.fv.Value.IsCollapsed,
                        Tag = F,
                        ToolTip = "勾选后该设置项不显示在设置面板中"
                    };

                    // The hide box stores IsCollapsed by parameter key in the same way the toggle
                    // stores IsChecked.
                    ck.EditValueChanged += (s, e) =>
                      {
                          // The row is read from the toggle's Tag, which holds the same row object
                          // as this box's Tag.
                          dynamic tag = tg.Tag;

                          _tmpValueInfoIsVisible[tag.fv.Value.Key] = ck.IsChecked ?? false;

                          _tmpValueInfoIsVisible.ToList().ForEach(m =>
                          {
                              _FormatValue.ValueParmas[m.Key].IsCollapsed = m.Value;
                          });

                          this.SavePropPag();

                          //更新表格
                          callBack?.Invoke(this._MetaBase);
                      };

                    //使能开关
                    layout.Children.Add(F.edit_layout);
                    // The toggle and the hide box each sit in a fixed 80-wide item beside the
                    // field editor.
                    layout.Children.Add(new EditLayoutItem() { Content = tg, Width = 80 });
                    layout.Children.Add(new EditLayoutItem() { Content = ck, Width = 80 });

                    content.Children.Add(layout);
                }
                else
                {
                    // Non-manager users and option parameters get the plain editor item with no
                    // extra controls.
                    content.Children.Add(F.edit_layout);
                }
            }

            return content;
        }

        /// <summary>
        /// 弹出设置窗体
        /// </summary>
        public static FrameworkElement ShowItemSettingWindow2(IUnityContainer Container, PropertyBag PropBag, Type model, PropertyMetaBase data, EReport IEReport, Action<PropertyMetaBase> callBack = null)
        {
            // Any value that is not a PropertyValueFormat gives null instead of a panel.
            if (!(data.Value is PropertyValueFormat))
            {
                return null;
            }

            var page = new PropertyValueFormatPage(IEReport, PropBag, data);
            var content = page.ToDataLayout(Container, model,callBack);
            // The panel binds to an object built from the parameters; the editor handlers below
            // write into this object by reflection.
            content.DataContext = page._FormatValue.ConvertToObj();

            //对接各种编辑器

            var cs = AlriVik.Infrastucture.Common.VisualTreeExtensions.GetElementsForType<EditLayoutItem>(content).Select(m => new { filed = m, edit = m.Content as BaseEdit }).Where(m => m.edit!=null&&m.edit.Tag == null).ToList();

            foreach (var be in cs)
            {
                // Setting the Tag to the field name marks the editor as wired. Editors that
                // already had a Tag, such as the hide check box that holds its row, were filtered
                // out above.
                be.edit.Tag = be.filed.FieldName;

                be.edit.EditValueChanged += (s, e) =>
                {
                    // The property is found by the field name stored in Tag, so it must match a
                    // property on the bound object.
                    var pinfo = content.DataContext.GetType().GetProperty(be.edit.Tag.ToString());

                    // The raw editor value is converted to the property's type before it is
                    // assigned: text typed into a numeric field, for example, becomes a number.
                    var newValue = UniversalValueConverter.Convert(e.NewValue, pinfo.PropertyType);

                    pinfo.SetValue(content.DataContext, newValue);

                    // The parameters are rebuilt from the bound object, and then the toggle and
                    // hide choices made in this panel are applied over them again.
                    page._FormatValue.UpdateValueParmas(content.DataContext);

                    //更新选项参数选择信息

                    page._tmpValueInfoIsChecked.ToList().ForEach(m =>
                    {
                        page._FormatValue.ValueParmas[m.Key].IsChecked = m.Value;
                    });

                    //更新参数显示信息

                    page._tmpValueInfoIsVisible.ToList().ForEach(m =>
                    {
                        page._FormatValue.ValueParmas[m.Key].IsCollapsed = m.Value;
                    });

                    //保存数据
                    page.SavePropPag();

                    //更新表格
                    callBack?.Invoke(page._MetaBase);
                };

                // For button editors, the default button runs the report's button action instead
                // of writing a value.
                if (be.edit is ButtonEdit bedit)
                {
                    bedit.DefaultButtonClick += (s, e) =>
                    {
                        IEReport.ButtonEditAction();
                    };
                }
            }

            // Returns the layout control itself; the caller hosts it.
            return content;
        }
        #endregion
    }
}
