/*
 * Adds a database back end to the data core. Create, remove and update notices become actions
 * built by DbBase.DataRecort and recorded in Am. A CRUD listener can be bound during construction.
 * Dispose drops notify subscriptions keyed by this core's Name. LoadBuffer hands the loading work
 * to a subclass hook.
 */
using System;
using System.Collections.Generic;
using ZALRIZA.Undo;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Common.Cache;
using ZALRIZA.AppBase.Notify;
using AlriVik.Frame.Common;

namespace ZALRIZA.AppBase.DataView
{
    public abstract class DbDataCore : DataCore, IDisposable
    {
        protected DbBase _dbProject;
        /// <summary>
        /// Shared singleton cache, not a per-instance one.
        /// </summary>
        public DbCache dbCache => DbCache.Instance;

        /// <summary>
        /// 所对应的数据服务端实例
        /// </summary>
        public DbBase DbBase { get; protected set; }

        /// <summary>
        /// 发出创建改变通知
        /// </summary>
        public virtual void CreateAction(RollbackItem value)=>
            Am.RecordAction(DbBase.DataRecort.CreateAction(value));

        /// <summary>
        /// 发出删除改变通知
        /// </summary>
        public virtual void RemoveAction(RollbackItem value)=> 
            Am.RecordAction(DbBase.DataRecort.RemoveAction(value));

        /// <summary>
        /// 发出改变通知
        /// </summary>
        public virtual void UpdateAction(RollbackItem value)=>
            Am.RecordAction(DbBase.DataRecort.UpdateAction(value));

        /// <summary>
        /// Each instance gets its own ActionManager, and every notification method records into it,
        /// so replacing Am redirects all later records.
        /// </summary>
        public ActionManager Am { get; set; } = new ActionManager();
        /// <summary>
        /// 发出改变通知
        /// </summary>
        public virtual void UpdateAction(AbstractAction dbr)=>
            Am.RecordAction(dbr);




        protected DataViewCrudListening _CrudListening { get; set; }
        /// <summary>
        /// 取得或处置监听实例
        /// </summary>
        public virtual DataViewCrudListening CrudListening
        {
            get
            {
                // Created on first read and cached. Because the constructor reads it when
                // useCrudListening is true, the listener exists from construction in that case.
                return _CrudListening ?? (_CrudListening = new DataViewCrudListening(null, null, null));

            }
        }

        /// <summary>
        /// Defaults useCrudListening to true.
        /// </summary>
        public DbDataCore(string name, Type dateType) : this(name, dateType, true)
        {
        }

        /// <summary>
        /// 初始化<see cref="DbDataCore"/>类的新实例。
        /// </summary>
        /// <param name="name">名称</param>
        /// <param name="dateType">参考类型</param>
        /// <param name="useCrudListening">是否有数据库的增删改查监听</param>
        public DbDataCore(string name, Type dateType, bool useCrudListening) : base(name, dateType)
        {
            if (useCrudListening)
            {
                // Runs inside the base constructor, before any subclass constructor body has
                // assigned DbBase.
                CrudListening.BindCrudListening(this);
            }
        }



        /// <summary>
        /// 释放该实例<see cref="DbDataCore"/>所占用的全部资源。
        /// </summary>
        public void Dispose()
        {
            UnListening();
        }

        /// <summary>
        /// 注销目前视图的增删改监听
        /// </summary>
        public void UnListening()
        {
            // Removes every subscription whose User equals Name, so cores sharing a name all lose
            // theirs.
            NotifyClient.SimpleNotify.UnListening((UseNotify m) => m.User == Name);
        }

        /// <summary>
        /// 缓存并加载所有数据
        /// </summary>
        public void LoadBuffer(IEnumerable<object> sour = null)
        {
            // A null source lets the subclass choose its default source.
            _LoadBuffer(sour);
        }

        /// <summary>
        /// The base implementation loads nothing.
        /// </summary>
        protected virtual void _LoadBuffer(IEnumerable<object> sour)
        {
        }
    }
}
