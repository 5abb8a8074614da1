/*
 * Flat data core for items of type T. It binds to a DbBase, the project's by default, and can fill
 * DataBuffer during construction with one RollbackItem per object.
 */
using System.Collections.Generic;
using System.Linq;
using Prism.Mvvm;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Common.Cache;
using AlriVik.Frame.Common;
using ZALRIZA.AppBase.Common;

namespace ZALRIZA.AppBase.DataView
{
    public class GridDataCore<T> : DbDataCore
    {
        public GridDataCore(string name, DbBase dbBase, bool useCacheItems) : base(name, typeof(T))
        {
            DbBase = dbBase;

            // Runs after DbBase is assigned, because loading without a source reads
            // DbBase.dbCache.
            if (useCacheItems)
                LoadBuffer();

        }

        public GridDataCore(string name, bool useCacheItems)
            : this(name, ProjectBase.Instance.DbProject, useCacheItems)
        {

        }

        public GridDataCore(string name)
            : this(name, ProjectBase.Instance.DbProject, true)
        {

        }

 

        /// <summary>
        /// Hides the base virtual CreateItem(object) instead of overriding it, so calls made
        /// through a DataCore reference still use the base version.
        /// </summary>
        public RollbackItem CreateItem(object item)
        {
            return new RollbackItem(this, item);
        }

        protected override void _LoadBuffer(IEnumerable<object> sour)
        {

            // Cast<T> throws InvalidCastException when it meets an element that is not a T.
            IEnumerable<T> list = sour == null ? DbBase.dbCache.Items<T>() : sour.Cast<T>();

            // Appends without clearing, so a second load adds every item again.
            list.Select(item => new { item, itemVm = CreateItem(item) }).Select(a => a.itemVm).ToList().ForEach(DataBuffer.Add); ;
        }

    }
}
