/*
 * Routes create, update and remove notifications from a DbDataCore into its DataBuffer.
 * BindCrudListening registers a single handler. For each operation, a delegate passed to the
 * constructor replaces the default. Otherwise the virtual OnCreate, OnRemoved or OnUpdated edits
 * the buffer, and subclasses can override them. NotifyAll, None and other operations are ignored.
 */
using System;
using System.Collections.Generic;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Notify;
using AlriVik.Frame.Common;

namespace ZALRIZA.AppBase.DataView
{
    public class DataViewCrudListening
    {
        /// <summary>
        /// A null delegate leaves that operation to its virtual default handler.
        /// </summary>
        public DataViewCrudListening(Action<Notify.CrudNotifyData> create = null, Action<Notify.CrudNotifyData> update = null, Action<Notify.CrudNotifyData> remove = null)
        {
            this.create = create;
            this.update = update;
            this.remove = remove;
        }
        private Action<Notify.CrudNotifyData> create;
        private Action<Notify.CrudNotifyData> update;
        private Action<Notify.CrudNotifyData> remove;
        public virtual void BindCrudListening(DbDataCore dataview)
        {
            dataview.CrudDataViewListening(notify =>
            {
                var buffer = dataview.DataBuffer;

                // Notifications that arrive while the buffer is null are dropped, for custom
                // delegates as well as for the defaults.
                if (null == buffer) return;

                switch (notify.Operation)
                {
                    case Notify.Operation.Created:
                        if (create != null)
                        {
                            create(notify);
                            // Returning here skips OnCreate, so the custom delegate alone is
                            // responsible for changing the buffer; Removed and Updated follow the
                            // same pattern.
                            return;
                        }
                        OnCreate(dataview, notify);
                        break;
                    case Notify.Operation.Removed:
                        if (remove != null)
                        {
                            remove(notify);
                            return;
                        }
                        OnRemoved(dataview, notify);
                        break;
                    case Notify.Operation.Updated:
                        if (update != null)
                        {
                            update(notify);
                            return;
                        }
                        OnUpdated(dataview, notify);
                        break;
                    case Notify.Operation.NotifyAll:
                        break;
                    case Notify.Operation.None:
                        break;
                    default:
                        break;
                }
            });
        }
        /// <summary>
        /// 创建数据
        /// </summary>
        /// <param name="dataview"></param>
        /// <param name="notify"></param>
        public virtual void OnCreate(DbDataCore dataview, Notify.CrudNotifyData notify)
        {
            var buffer = dataview.DataBuffer;
            // The guard lets OnCreate be called directly with any notification while acting only
            // on Created.
            if (notify.Operation != Notify.Operation.Created) return;

            // A RollbackItem is already a buffer row, so it is added as it is; the IndexOf check
            // stops a repeated notification from adding it twice.
            if (notify.Data is RollbackItem roll)
            {
                if (buffer.IndexOf(notify.Data) < 0)
                    buffer.Add(notify.Data);
                return;
            }

            // Other data is wrapped through CreateItem only when TryFind finds no matching entry,
            // so a duplicate notification adds nothing.
            if (!DataBufferHelp.TryFind(dataview, notify.Data, out object rolldata))
            {
                var newroll = dataview.CreateItem(notify.Data);//创建需通知UI编辑的对象
                buffer.Add(newroll);
            }
        }

        /// <summary>
        /// 移除数据
        /// </summary>
        /// <param name="dataview"></param>
        /// <param name="notify"></param>
        public virtual void OnRemoved(DbDataCore dataview, Notify.CrudNotifyData notify)
        {
            var buffer = dataview.DataBuffer;
            // Data that TryFind cannot locate in the buffer is ignored.
            if (notify.Operation == Notify.Operation.Removed && DataBufferHelp.TryFind(dataview, notify.Data, out object data))
            {
                buffer.Remove(data);
            }
        }

        /// <summary>
        /// 修改数据
        /// </summary>
        /// <param name="dataview"></param>
        /// <param name="notify"></param>
        public virtual void OnUpdated(DbDataCore dataview, Notify.CrudNotifyData notify)
        {
            var buffer = dataview.DataBuffer;
            if (notify.Operation == Notify.Operation.Updated && DataBufferHelp.TryFind(dataview, notify.Data, out object data))
            {
                // The entry found is assigned back into its own index rather than being replaced
                // by notify.Data.
                var index = buffer.IndexOf(data);
                buffer[index] = data;
            }

        }
    }
}
