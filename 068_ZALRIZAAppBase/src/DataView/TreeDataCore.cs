/*
 * Tree-shaped data core for T. Each object becomes an ItemNode and every node is added to
 * DataBuffer. A fresh root built from this core then calls FillChilds.
 */
using System.Collections.Generic;
using System.Linq;
using Prism.Mvvm;
using AlriVik.Frame.Common;
using ZALRIZA.AppBase.DbCore;
using DevExpress.Xpf.Grid;
using ZALRIZA.AppBase.Common.Cache;

namespace ZALRIZA.AppBase.DataView
{
    public class TreeDataCore<T> : DbDataCore, IRoot
    {
        public virtual ItemNode Root { get; set; }

        /// <summary>
        /// The base constructor may bind CRUD listening before DbBase is set on the next line.
        /// </summary>
        public TreeDataCore(string name, DbBase dbBase, bool useCacheItems, bool useCrudListening) : base(name, typeof(T), useCrudListening)
        {
            DbBase = dbBase;
        }

        public TreeDataCore(string name) : this(name, ProjectBase.Instance.DbProject, true, true)
        {
            DbBase = ProjectBase.Instance.DbProject;
        }

        public TreeDataCore(string name, bool useCrudListening) : this(name, ProjectBase.Instance.DbProject, true, useCrudListening)
        {
            DbBase = ProjectBase.Instance.DbProject;
        }

        /// <summary>
        /// An override, so callers holding a DataCore reference also get ItemNode instances.
        /// </summary>
        public override IItemViewModel CreateItem(object item)
        {
            return new ItemNode(this, item);
        }

        /// <summary>
        /// 为各条目创建<see cref="ItemNode"/>实例
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public virtual IEnumerable<IItemViewModel> CreateItemNodes(IEnumerable<T> item)
        {
            // Lazily evaluated: each enumeration creates new nodes.
            return item.Select(m => CreateItem(m));
        }

        protected override void _LoadBuffer(IEnumerable<object> sour)
        {

            IEnumerable<T> list = sour == null ? DbBase.dbCache.Items<T>() : sour.Cast<T>();

            // The nodes are materialised first, so each one exists before any is added.
            List<IItemViewModel> nodes = list.Select(f => CreateItem(f)).ToList();
            // Each load replaces Root, while DataBuffer keeps its earlier entries.
            Root = ItemNode.CreateRoot(this);

            nodes.ToList().ForEach(DataBuffer.Add);

            // Runs only after every node is in DataBuffer.
            Root.FillChilds();

        }
    }
}
