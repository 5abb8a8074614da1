/*
 * Holds a Unity container for data-view work; Instance builds one shared manager from
 * ModelFactory.StaticContainer on its first read and returns that same object afterwards.
 */
using System.Windows.Controls;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Model.WandH;

namespace Module.JalleRix.Common
{
    public class DataViewManager
    {
        private static DataViewManager _instance;

        public static DataViewManager Instance { get { return _instance ?? (_instance = new DataViewManager(ModelFactory.StaticContainer)); } }

        Unity.IUnityContainer Container;
        public DataViewManager(Unity.IUnityContainer Container)
        {
            this.Container = Container;
        }



    }

}
