/*
 * Base for adapters that import and output third-party data. Subclasses override Import and Output
 * and share one static Adper: its Config drives row mapping, and its ThirdItem is stored with the
 * project XML. CreateTree rebuilds XmlDataTree from one table of an AdperDataSet. It turns each
 * row into a DataRowNode and descends through the table's child relations, so child rows sit under
 * their parent's node. SaveProjectXml copies the project name, the adapter's ThirdItem and the raw
 * text of an XML file into the current project's EdiXmlContent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALRIZA.AppBase.DbCore;
using System.Data;
using System.IO;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.Extensions;
using ZALRIZA.AppBase.Model.WandH;
using ZALRIZA.AppBase.Component.PConfigOpreate;
using AlriVik.Frame.Common;
using AlriVik.Infrastucture.Common;
using System.ComponentModel;

namespace ZALRIZA.AppBase.Component.EdiAdper
{
    public class ThirdItemBase
    {
        /// <summary>
        /// Static, so every adapter instance shares it. It must be assigned before AddNode or
        /// SaveProjectXml runs, because both dereference it.
        /// </summary>
        public static ThirdDataAdper Adper { get; set; }
        protected static DbProject dbProject => ProjectBase.Instance.DbProject;
        protected Common.Cache.DbCache dbCache => dbProject.dbCache;

        /// <summary>
        /// 导入操作
        /// </summary>
        public virtual void Import() { }
        /// <summary>
        /// 输出操作
        /// </summary>
        public virtual void Output() { }

        /// <summary>
        /// 获取当前行的分项类型
        /// </summary>
        /// <param name="row"></param>
        /// <param name="field"></param>
        protected virtual string _GroupTypeConvert(DataRow row, string field)
        {
            // The base has no conversion, so any caller needs a subclass that overrides this.
            throw new Exception();
        }


        protected TreeNode<DataRowNode> XmlDataTree = new TreeNode<DataRowNode>();
        /// <summary>
        /// 根据规则 创建XML数据树
        /// </summary>
        /// <param name="ta_name"></param>
        /// <param name="ds"></param>
        /// <param name="do"></param>
        protected void CreateTree(string ta_name, AdperDataSet ds, Action<DataRowNode> @do = null)
        {
            // Replaces the tree on each call, so rows from an earlier call are not carried over.
            XmlDataTree = new TreeNode<DataRowNode>();
            // Only rows of the named table become top-level nodes. Rows of related tables are
            // reached through relations during the recursion, and the named table must exist in
            // ds.
            ds.Tables[ta_name].AsEnumerable().ToList().ForEach(item =>
            {
                AddNode(ds, item, XmlDataTree, @do);
            });
        }

        private void AddNode(AdperDataSet ds, DataRow datarow, TreeNode<DataRowNode> p, Action<DataRowNode> @do)
        {
            if (datarow.Table.TableName == "OtherItem_Tenderee")
            {
                Console.WriteLine("A");
            }

            //清单表
            var item = new DataRowNode(ds.MapRow<InvDetail>(datarow, Adper.Config), datarow);
            // The callback sees each node before it joins the tree and before its children are
            // added.
            @do?.Invoke(item);

            var node = p.AddChild(item);//清单树创建


            //清单表的子表
            foreach (DataRelation dr in datarow.Table.ChildRelations)
            {
                foreach (DataRow row in datarow.GetChildRows(dr))
                {
                    AddNode(ds, row, node, @do);
                }
            }
        }

        public EdiXmlContent ProjectXml => dbProject.EdiXmlContent;

        /// <summary>
        /// 保存项目信息数据行
        /// </summary>
        /// <param name="xmlpath"></param>
        /// <param name="PInfo"></param>
        protected void SaveProjectXml(string xmlpath, ProjectInfo PInfo)
        {
            dbProject.EdiXmlContent.Name = PInfo.ProjectName;
            dbProject.EdiXmlContent.ThirdItem = ThirdItemBase.Adper.ThirdItem;
            // Stores the whole file text as read; a missing file makes ReadAllText throw before
            // Xml is changed.
            dbProject.EdiXmlContent.Xml = File.ReadAllText(xmlpath);
        }

        protected Dictionary<string, ItemNode> DicGroup = new Dictionary<string, ItemNode>();
    }
}
