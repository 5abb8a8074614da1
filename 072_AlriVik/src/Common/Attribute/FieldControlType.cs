/*
 * Lists the editor kinds a model field can be shown with, from plain text, check, spin and date
 * editors to popups, menu items and model-field kinds. ModelField stores one of these on each
 * field descriptor, treats None as meaning no choice has been made yet, and then fills it in from
 * the property's type.
 */
using System;

namespace AlriVik.Common.Attribute
{
    public enum FieldControlType
    {
        /// <summary>
        /// 无效
        /// </summary>
        None,
        /// <summary>
        ///  条码
        /// </summary>
        BarCodeEdit,
        /// <summary>
        ///  CheckBox
        /// </summary>
        CheckEdit,
        /// <summary>
        ///  颜色选择
        /// </summary>
        ColorEdit,
        /// <summary>
        ///  HyperlinkEdit
        /// </summary>
        HyperlinkEdit,
        /// <summary>
        /// ImageEdit
        /// </summary>
        ImageEdit,
        /// <summary>
        ///  ListBoxEdit
        /// </summary>
        ListBoxEdit,
        PasswordBoxEdit,
        RatingEdit,
        SparklineEdit,
        TextEdit,
        ToggleSwitch,
        /*--------------可编辑文本框-------------*/
        /// <summary>
        /// 他是合编辑队列，可使用按钮组合，可带常用button
        /// 例如：刷新，打开，关闭，放大，缩小，删除，确定，搜索
        /// </summary>
        ButtonEdit,
        Button,
        CalcEdit,
        ComboBoxEdit,
        DateEdit,
        FontEdit,
        LookUpEdit,
        MemoEdit,
        PopupBaseEdit,
        PopupBrushEdit,
        PopupColorEdit,
        PopupImageEdit,
        /// <summary>
        /// ModelField assigns SpinEdit to Int32 and Decimal properties in GetFieldInfo, and to
        /// every numeric type and enum in GetFieldInfo_bak.
        /// </summary>
        SpinEdit,
        StaticItem,
       /*--------------菜单-------------*/
        BarSubItem,
        /*--------------模型字段所用-------------*/
        ComboBox,
        EnumRadio,
        LongName,
        Manual,
        Material,
        MultilineTextBox,
        TemplateColumn,
        Text,
        SubMenu,
        SubToolBars,
        PropertyItemModel,
        分页字段,
        数值拉杆,
        日期,
        下拉,
        文本,
        Biaoge,
        VisibleBackground,
        三态开关
    }
}
