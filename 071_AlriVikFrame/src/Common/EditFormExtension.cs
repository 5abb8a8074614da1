/*
 * Provides fluent helpers that append captioned dialog commands to edit values, a dictionary of
 * named predicates that must all pass, and builders for grid controls and edit panels. Each
 * command helper wraps an action in an EditCommand and appends it to the right- or left-hand
 * command sequence. It returns the same value, so calls chain and buttons line up in call order.
 * Grid builders take a caller-supplied control, else one deserialized from a template URI, else a
 * new GridControlBase, and then give each matching column an editor built from its field
 * attribute. The edit-panel helpers only pick a container from a data service or view model and
 * forward to EditPanel.ToEditPanel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlriVik.Common.Attribute;
using AlriVik.Frame.Controls;
using AlriVik.Frame.EditForm;
using DevExpress.Xpf.Grid;
using Unity;
using AlriVik.Infrastucture.Common;
using DevExpress.Xpf.Editors;
using System.Windows.Controls;
using AlriVik.Infrastucture.Interface;

namespace AlriVik.Frame.Common
{
    public static class EditValueExtensions
    {
        /// <summary>
        /// Chooses which command sequence a new command joins; Right is the default for every
        /// helper here.
        /// </summary>
        public enum LeftRightCmd { Right, Left, RightDown }

        /// <summary>
        /// Cancel, Accept and Close differ only in caption; the underscore marks the access key, so
        /// Cancel and Close answer to C and Accept to O.
        /// </summary>
        public static IEditValue Cancel(this IEditValue value, Action<IDialog> action)
            => _CreateCmd(value, "取消(_C)", action, LeftRightCmd.Right);
        public static IEditValue Accept(this IEditValue value, Action<IDialog> action)
            => _CreateCmd(value, "确定(_O)", action, LeftRightCmd.Right);
        public static IEditValue Close(this IEditValue value, Action<IDialog> action)
            => _CreateCmd(value, "关闭(_C)", action, LeftRightCmd.Right);

        public static IEditValue CreateCmd(
            this IEditValue value,
            string Caption,
            Action<IDialog> action,
            LeftRightCmd leftRightCmd = LeftRightCmd.Right
            )
            => _CreateCmd(value, Caption, action, leftRightCmd);

        /// <summary>
        /// Shared by the untyped helpers; the typed helpers further down use their own copy, so a
        /// change to command creation is needed in both.
        /// </summary>
        static IEditValue _CreateCmd(
           IEditValue value,
           string Caption,
           Action<IDialog> action,
           LeftRightCmd leftRightCmd)
        {
            var c = new EditCommand<IDialog>(Caption, action);
            // Concat builds a new sequence with the command at the end and assigns it back, so
            // value.Accept(a).Cancel(b) leaves the right commands ending with Accept then Cancel.
            if (leftRightCmd == LeftRightCmd.Right)
                value.RightCmds = value.RightCmds.Concat(new IDialogCommand[] { c });
            else if (leftRightCmd == LeftRightCmd.Left)
                value.LeftCmds = value.LeftCmds.Concat(new IDialogCommand[] { c });

            // Returning the argument itself is what lets calls chain on one value.
            return value;
        }

        /// <summary>
        /// Typed twins of the helpers above, returning EditValue&lt;T&gt; so a chain keeps its
        /// concrete type and can go on to typed calls.
        /// </summary>
        public static EditValue<T> Cancel<T>(this EditValue<T> value, Action<IDialog> action) where T : Infrastucture.Interface.IModel, new()
            => CreateCmd(value, "取消(_C)", action, LeftRightCmd.Right);
        public static EditValue<T> Accept<T>(this EditValue<T> value, Action<IDialog> action) where T : Infrastucture.Interface.IModel, new()
            => CreateCmd(value, "确定(_O)", action, LeftRightCmd.Right);
        public static EditValue<T> Close<T>(this EditValue<T> value, Action<IDialog> action) where T : Infrastucture.Interface.IModel, new()
            => CreateCmd(value, "关闭(_C)", action, LeftRightCmd.Right);

        /// <summary>
        /// Binds to the generic _CreateCmd&lt;T&gt; below, which is why the result is still an
        /// EditValue&lt;T&gt;.
        /// </summary>
        public static EditValue<T> CreateCmd<T>(
            this EditValue<T> value, 
            string Caption, 
            Action<IDialog> action, 
            LeftRightCmd leftRightCmd = LeftRightCmd.Right
            ) where T : Infrastucture.Interface.IModel, new()
            => _CreateCmd(value, Caption, action, leftRightCmd);

        static EditValue<T> _CreateCmd<T>(
            this EditValue<T> value, 
            string Caption, 
            Action<IDialog> action, 
            LeftRightCmd leftRightCmd) where T : Infrastucture.Interface.IModel, new()
        {
            var c = new EditCommand<IDialog>(Caption, action);
            if (leftRightCmd == LeftRightCmd.Right)
                value.RightCmds = value.RightCmds.Concat(new IDialogCommand[] { c });
            else if(leftRightCmd == LeftRightCmd.Left)
                value.LeftCmds = value.LeftCmds.Concat(new IDialogCommand[] { c });

            return value;
        }
    }


    /// <summary>
    /// 可以根据标题添加多个过滤条件
    /// </summary>

    public class SourceFilter<T> :Dictionary<String, Func<T, bool>>
    {
        /// <summary>
        /// Key under which the constructor stores the accept-all condition and through which
        /// Default reads and writes it.
        /// </summary>
        const string D = "default";
        public SourceFilter()
        {
            // Accepts every item, so IsTrue(t) is true for anything until Default is replaced or
            // another condition is added.
            this[D] = k => true;
        }


        /// <summary>
        /// 默认条件
        /// </summary>
        public Func<T, bool> Default
        {
            get
            {
                return this[D];
            }
            set
            {
                this[D] = value;
            }
        }


        /// <summary>
        /// Conditions are AND-ed: every condition must hold. An empty dictionary (all keys
        /// removed) yields true.
        /// </summary>
        public bool IsTrue(T t)
        {
            return Values.All(f => f(t));
        }

        /// <summary>
        /// Replaces the default condition with pre rather than adding to it; all other named
        /// conditions still apply.
        /// </summary>
        public bool IsTrue(T t, Func<T, bool> pre)
        {
            return IsTrue(D, t, pre);
        }
        /// <summary>
        /// Stores pre under the key, replacing any condition there, and keeps it for later calls
        /// before evaluating all conditions; e.g. with conditions "default" and "age", IsTrue(t,
        /// pre) swaps out "default" but t must still pass "age".
        /// </summary>
        public bool IsTrue(String key, T t, Func<T, bool> pre)
        {
            this[key] = pre;
            return IsTrue(t);
        }
    }

    public static class CreateGridExtension
    {
        /// <summary>
        /// FieldAttributes 属性映射列，列初始化属性， Container 数据源查询
        /// </summary>
        public static C CreateGrid<C>(this IDataService ds, IEnumerable<FieldAttribute> Fields, TemplateAttribute Template, C control = null) where C : GridControlBase
             => CreateGrid(ds, Fields, Template?.Grid, control);

        /// <summary>
        /// Takes the data service's container so editors for unmatched columns can be created from
        /// it.
        /// </summary>
        public static C CreateGrid<C>(IDataService ds, IEnumerable<FieldAttribute> Fields, String TemplateUri, C control = null) where C : GridControlBase
            => CreateGrid(ds.Container, Fields, TemplateUri, control);

        /// <summary>由模板建表格控件（模板缺失时为空表格）</summary>
        public static GridControlBase CreateGrid(this IUnityContainer Container, IEnumerable<FieldAttribute> Fields, String TemplateUri)
            => CreateGrid<GridControlBase>(Container, Fields, TemplateUri);

        public static C CreateGrid<C>(IUnityContainer Container, IEnumerable<FieldAttribute> Fields, String TemplateUri, C control = null) 
            where C : GridControlBase
        {
            var TemplateUri_ = TemplateUri;

            // Precedence: a passed control, else the deserialized template, else a new
            // GridControlBase; with a non-null control the template is never read.
            C o = control ?? //当外部传入的值不为空时，则不进行反序列化
                XmlUtil.Deserialize<C>(TemplateUri_) ?? //反序列化xml 文件
                (C)new GridControlBase();
    
            control = o;

            // Columns are only read from a GridControl; the join lowercases both names, so column
            // "UserName" pairs with field "username", and columns without a matching field are
            // left untouched.
            var allcs = (control as GridControl)?.Columns.ToList();
            ((from c in allcs
              join fAttribute in Fields on c.FieldName.ToLower() equals fAttribute.FieldName.ToLower()
              select new { c, fAttribute })
              .Select(a =>

               {
                   var temp = a.c;
                   // An editor already on the column, such as one from the template, is kept; when
                   // two fields share a name the first match creates the editor and the second
                   // finds it set.
                   var editSetting = a.c.EditSettings ?? a.fAttribute.CreateEditSetting(Container); //如果有编辑控件就使用，要是没有就新创建一个

                   a.c.EditSettings = editSetting; //同步赋值

                   return new { temp, editSetting };

               } //将编辑控件和实体属性FieldAttribute
             )).Select(a => a.temp).ToList();

            // The trailing ToList only forces the deferred query to run; its list is discarded
            // because the work is the EditSettings assignment done inside the Select.
            return control;
        }

        /// <summary>
        /// Same control precedence as the builder above, but no editors are assigned to columns.
        /// </summary>
        public static C CreateGrid<C>(String TemplateUri, C control = null) where C : GridControlBase
        {
            var TemplateUri_ = TemplateUri;

            C o = control ?? //当外部传入的值不为空时，则不进行反序列化
                XmlUtil.Deserialize<C>(TemplateUri_) ?? //反序列化xml 文件
                (C)new GridControlBase();

            control = o;
            return control;
        }

        public static EditPanel ToEditPanel<T>(this IUnityContainer ds, EditValue<T> dataContext, string caption = null)
          => EditPanel.ToEditPanel(ds, dataContext, caption);

        public static EditPanel ToEditPanel<T>(this IDataService ds, EditValue<T> dataContext, string caption = null)
            => EditPanel.ToEditPanel(ds.Container, dataContext, caption);

        /// <summary>
        /// Overloads taking a template URI also pass the literal "NewValue" through to
        /// EditPanel.ToEditPanel; the others pass only container, data context and caption.
        /// </summary>
        public static EditPanel ToEditPanel<T>(this IDataService ds,  EditValue<T> dataContext, string templateUri, string caption = null)
            => EditPanel.ToEditPanel(ds.Container, dataContext, "NewValue", templateUri, caption);

        public static EditPanel ToEditPanel<T>(this IViewModel iv, EditValue<T> dataContext, string caption = null)
            => EditPanel.ToEditPanel(iv.Container, dataContext, caption);

        public static EditPanel ToEditPanel<T>(this IViewModel iv, EditValue<T> dataContext, string templateUri, string caption = null)
            => EditPanel.ToEditPanel(iv.Container, dataContext, "NewValue", templateUri, caption);
    }
}
