/*
 * Connects CRUD notifications to the message hub. CrudNotify pushes a CrudNotifyData under a token
 * made of NotifySomething.CURD's name plus the data type's full name. The listening helpers
 * register under that same token, using a view model's Config.ID or a DbDataCore's Name as the
 * user. UnListeningSelf removes every listener whose user equals the grid's Config.ID.
 */
using System;
using ZALRIZA.AppBase.DataView;
using AlriVik.Frame.ViewModel;
using AlriVik.Infrastucture.Interface;

namespace ZALRIZA.AppBase.Notify
{
    public static class NotifyExtensions
    {
        public static GridViewModel<T> UnListeningSelf<T>(this GridViewModel<T> vm)
          where T : IModel, new()
        {
            NotifyClient.SimpleNotify.UnListening(m => m.User == vm.Config.ID);
            return vm;
        }

        public static void CrudNotify(this CrudNotifyData data)
        {
            // The sender is always "db", but delivery matches on token only. A listener's type
            // argument must therefore equal TypeFullName exactly; registering for a base type does
            // not match.
            NotifyClient.Notify("db",  NotifySomething.CURD.ToString() + data.TypeFullName, data);
        }

        public static void CrudListening<T>(this AViewModel vm, Action<CrudNotifyData> action, Func<UseNotify, NotifyData, bool> filter = null)
        {
            NotifyClient.Listening<CrudNotifyData>(vm.Config.ID, NotifySomething.CURD.ToString() + typeof(T).FullName, action,filter);
        }

        public static void CrudDataViewListening(this DbDataCore dc, Action<CrudNotifyData> action, Func<UseNotify, NotifyData, bool> filter = null)
        {
            NotifyClient.Listening<CrudNotifyData>(dc.Name, NotifySomething.CURD.ToString() + dc.DataType.FullName, action,filter);
        }
    }
}
