/*
 * Wraps model objects for editing and sends their changes to a web service. EditValue<T> keeps the
 * object being shown plus two clones, one to edit and one to restore from, and copies either
 * clone's properties back onto the shown object. EditIitem is the single-value variant that keeps
 * no copies. DataService<T> resolves an IWebService<T> from the Unity container and builds a grid
 * view from metadata on T. On Update it sends the edited clone to the server, then copies it onto
 * the shown object. Until SetValue runs, the three values of an EditValue<T> hold default(T).
 */
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Unity;
using Unity.Lifetime;
using AlriVik.Infrastucture;
using AlriVik.Infrastucture.Utility;

namespace AlriVik.Frame.Common
{
    /// <summary>
    /// 通用实体模型 继承自BindableBase，拥有属性通知功能
    /// </summary>
    public class EditValue<T> : BindableBase, IEditValue
    {

        #region Models
        /// <summary>
        /// 旧值
        /// </summary>
        public T _OldValue;
        /// <summary>
        /// Snapshot taken by SetValue; UseOldValue copies it back onto RefsheValue to undo edits.
        /// </summary>
        public T OldValue
        {
            get => this._OldValue;
            set => this.SetProperty(ref this._OldValue, value);
        }

        /// <summary>
        /// 新值
        /// </summary>
        public T _NewValue;
        /// <summary>
        /// Working clone: UpdateNewValue writes into it and UseNewValue copies it onto RefsheValue,
        /// so edits stay off the shown object until then.
        /// </summary>
        public T NewValue
        {
            get => this._NewValue;
            set => this.SetProperty(ref this._NewValue, value);
        }

        /// <summary>
        /// 刷新的值 相当于显示的值
        /// </summary>
        public T _RefsheValue;
        /// <summary>
        /// The same instance passed to SetValue, not a clone, so copying properties into it changes
        /// that object everywhere else it is referenced.
        /// </summary>
        public T RefsheValue
        {
            get => this._RefsheValue;
            set => this.SetProperty(ref this._RefsheValue, value);
        }

        string _Name;
        public string Name
        {
            get => this._Name;
            set => this.SetProperty(ref this._Name, value);
        }


        /// <summary>
        /// Always false for this type.
        /// </summary>
        public bool ShowTabHeaders => false;

        #endregion
        /// <summary>
        /// 设置旧值和新值
        /// </summary>
        /// <param name="t"></param>
        public void SetValue(T t)
        {
            // Keeps the caller's instance by reference, while NewValue and OldValue each get their
            // own Clone() result so edits to NewValue can later be applied or dropped.
            this.RefsheValue = t;            
            this.NewValue = t.Clone();
            this.OldValue = t.Clone();
            // Resets both command lists to empty, replacing whatever was set before.
            this.LeftCmds = new EditForm.IDialogCommand[0];
            this.RightCmds = new EditForm.IDialogCommand[0];
        }

        public void UpdateNewValue(T newValue)
        {
            // Copies properties from the argument into the existing NewValue object instead of
            // replacing it, so the NewValue reference stays the same.
            Infrastucture.Interface.IModelExt.CopyProperties(newValue, this.NewValue);            
        }

       /// <summary>
       /// 使用最新值
       /// </summary>
       /// <returns></returns>
        public T UseNewValue()
        {
            // Applies the edits onto the shown object in place and returns that same instance.
            Infrastucture.Interface.IModelExt.CopyProperties(this.NewValue, this.RefsheValue);
            return RefsheValue;
        }

        /// <summary>
        /// 使用旧值
        /// </summary>
        /// <returns></returns>
        public T UseOldValue()
        {
            // Reverts the shown object to the snapshot taken in SetValue.
            Infrastucture.Interface.IModelExt.CopyProperties(this.OldValue, this.RefsheValue);
            return RefsheValue;
        }

        /// <summary>
        /// Left out of JSON serialization of this wrapper.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public IEnumerable<EditForm.IDialogCommand> LeftCmds { get; set; }
        [Newtonsoft.Json.JsonIgnore]
        public IEnumerable<EditForm.IDialogCommand> RightCmds { get; set; }
    }

    /// <summary>
    /// 可编辑的数据项
    /// </summary>
    public class EditIitem: BindableBase, IEditValue
    {

        #region Models
        /// <summary>
        /// 值
        /// </summary>
        public object _itemValue;
        public object ItemValue
        {
            get => this._itemValue;
            set => this.SetProperty(ref this._itemValue, value);
        }

        string _Name;
        public string Name
        {
            get => this._Name;
            set => this.SetProperty(ref this._Name, value);
        }
        public bool ShowTabHeaders => false;

        #endregion
        /// <summary>
        /// 设置值
        /// </summary>
        /// <param name="t"></param>
        public void SetValue(object t)
        {
            // Stores the reference as is; unlike EditValue<T>, no clones are kept, so there is
            // nothing to revert to.
            this.ItemValue = t;
            this.LeftCmds = new EditForm.IDialogCommand[0];
            this.RightCmds = new EditForm.IDialogCommand[0];
        }

        [Newtonsoft.Json.JsonIgnore]
        public IEnumerable<EditForm.IDialogCommand> LeftCmds { get; set; }
        [Newtonsoft.Json.JsonIgnore]
        public IEnumerable<EditForm.IDialogCommand> RightCmds { get; set; }
    }


    /// <summary>
    /// 通用数据服务 解耦原有AViewModel类的代码
    /// </summary>
    public abstract class DataService<T> : IDataService<T>, IDataService where T : Infrastucture.Interface.IModel, new()
    {
        public Unity.IUnityContainer Container { get; }

        public DataService(IUnityContainer Container)
        {
            this.Container = Container;
        }

        /// <summary>
        /// Web服务
        /// </summary>
        protected Infrastucture.Interface.IWebService<T> webService;
        /// <summary>
        /// 属性绑定的视图模型数据集合
        /// </summary>
        protected Infrastucture.Interface.IViewModel viewModel;

        /// <summary>
        /// 指定的Web服务
        /// </summary>
        public virtual Infrastucture.Interface.IWebService<T> WebService
        {
            // Resolved from the container on first read and cached in the field, so later reads
            // reuse the same service; a subclass that assigns webService earlier skips resolution.
            get => webService ?? (webService = Container.Resolve<Infrastucture.Interface.IWebService<T>>());
        }
        /// <summary>
        /// 装配视图模型
        /// </summary>
        public virtual Infrastucture.Interface.IViewModel ViewModel
        {
            get => this.viewModel;
            set => this.viewModel = value;
        }
        public virtual ICollection<T> DataSource { get; set; }
        public SourceFilter<T> IFilter { get; set; } = new SourceFilter<T>();

        /// <summary>
        /// 创建数据
        /// </summary>
        /// <param name="value"></param>
        public virtual void Create(EditValue<T> value)
        {
        }
        /// <summary>
        /// 创建视图
        /// </summary>
        /// <returns></returns>
        public virtual FrameworkElement CreateView()
        {
            // Passes this service together with field and template metadata read from T's
            // attributes, producing a GridControlBase-based grid.
            return CreateGridExtension.CreateGrid<Controls.GridControlBase>(this, AlriVik.Common.Attribute.ModelField.GetFieldInfo(typeof(T)), 
                AlriVik.Common.Attribute.ModelTemplate.GetTemplate(typeof(T)));
        }
        /// <summary>
        /// 把实体加入数据集合
        /// </summary>
        /// <param name="value">代添加的实体</param>
        public virtual void Create(ICollection<T> value)
        {
        }
        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="value"></param>
        public virtual async void Update(EditValue<T> value)
        {
            // Sends the edited clone first; the shown object changes only after the call
            // completes, and if it throws, the copy is skipped. Being async void, it gives callers
            // no task to wait on.
            await this.WebService.UpdateAsync(value.NewValue);            
            value.UseNewValue();
        }
        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="value"></param>
        public virtual async void Remove(T value)
        {
           // T must also implement IModel<int>, otherwise the cast throws InvalidCastException; an
           // ID of 42 is sent as the string "42".
           await this.WebService.DeleteAsync(((Infrastucture.Interface.IModel<int>)value).ID.ToString());
        }
        /// <summary>
        /// 从服务器获取数据，T0接口返回类型
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="parm"></param>
        /// <returns></returns>
        public virtual T0 Get<T0>(string uri, object parm) where T0 : new()
        {         
            // Starts GetAsync and hands the task to WaitForResult, returning the result to the
            // caller as a plain T0 rather than a task.
            return this.WebService.GetAsync<T0>(uri, parm).WaitForResult();
        }
    }
}
