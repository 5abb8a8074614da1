/*
 * Shared base for report sources built on invoice-detail trees. It builds InvDetail trees and
 * creates sum rows. It pushes a group's fields down its subtree and gives each row an AppendCols
 * dictionary with one column per distinct fee item name. InvTree must be assigned before
 * EachTreeChildInvGroup or AppendFeeItemCols run, and RefeTree before Append_ItemCodeUnionRef,
 * because those methods read the fields directly.
 */
using System;
using System.Linq;
using System.Dynamic;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;

using Prism.Regions;
using DevExpress.Mvvm.Native;

using ZALRIZA.AppBase;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Model.Report;
using ZALRIZA.AppBase.FrameCore;

using System.Data;
using ZALRIZA.AppBase.Common.Calculate;
using InvDetail = ZALRIZA.AppBase.Model.Report.InvDetail;
using ZALRIZA.AppBase.Model.WandH;
using AutoMapper;
using ZALRIZA.AppBase.Common;
using AlriVik.Infrastucture;
using FeeItem = ZALRIZA.AppBase.Model.WandH.FeeItem;
using FeeFormula = ZALRIZA.AppBase.Common.Calculate.FeeFormula;
using AlriVik.Infrastucture.Utility;

namespace Module.ReportXlsx.Common.Data
{
    public abstract class SourceInvBase : EReport
    {
        protected TreeNode<InvDetail> RefeTree;
        /// <summary>
        /// Main tree of report rows; its TreeMap is looked up by InvDetail.ID.
        /// </summary>
        protected TreeNode<InvDetail> InvTree;

        /// <summary>
        /// Adds one key through the ExpandoObject's dictionary view; Add throws on an existing key,
        /// so the names passed in must be distinct.
        /// </summary>
        private Action<string, object, ExpandoObject> DyHandle = (key, value, dynam) => ((IDictionary<string, object>)dynam).Add(key, value);
        public SourceInvBase(SourceItem entity, ReportAModel rb) : base(entity, rb) { }

        /// <summary>
        /// Copies the group fields from parent. With a null parent, InvType falls back to
        /// RcjMaterialBack and Level to 0.
        /// </summary>
        protected InvDetail InvGrouipSumRow(InvDetail parent, string name, decimal total) 
        {
            return new InvDetail
            {
                ID = GenerateCode.GuidMumber,
                PID = parent?.ID,
                InvGroup = parent,
                Name = name,
                Total = total,
                InvType = parent?.InvType ?? ZALRIZA.AppBase.Model.WandH.InvDetail.INVType.RcjMaterialBack,
                GroupType = parent?.GroupType,
                JianAnFeiLei = parent?.JianAnFeiLei,
                GongChengYiMin = parent?.GongChengYiMin,
                Level = parent?.Level ?? 0,
                AppendCols = FeeItemCols.Clone<IDictionary<string, object>>(),
                IsSum = true
            };
        }

        protected TreeNode<InvDetail> NewInvSourceTree(IEnumerable<InvDetail> source) =>
            TreeNodeFoactor.NewTree(new TreeNode<InvDetail>(), source, null);

        /// <summary>
        /// Walks each group's subtree in InvTree and makes that group the InvGroup of every visited
        /// row. Each row's AppendCols is replaced with empty fee columns, which discards earlier
        /// values.
        /// </summary>
        protected void EachTreeChildInvGroup(IEnumerable<InvDetail> parents) 
        {
            parents.ForEach(m => InvTree.TreeMap[m.ID].Traverse(mm => 
            {
                mm.Value.InvGroup = m;
                mm.Value.GroupType = m.GroupType;
                mm.Value.JianAnFeiLei = m.JianAnFeiLei;
                mm.Value.GongChengYiMin = m.GongChengYiMin;
                mm.Value.AppendCols = FeeItemCols.Clone<IDictionary<string, object>>();
            }));
        }
        /// <summary>
        /// Rebuilt on every read from the cached FeeItem names, each with a null value; Distinct
        /// keeps DyHandle from failing on repeated names.
        /// </summary>
        protected IDictionary<string, object> FeeItemCols 
        {
            get 
            {
                ExpandoObject dynamic = new ExpandoObject();
                dbCache.Items<FeeItem>()
                    .Select(m => m.Name).Distinct()
                    .ForEach(m => DyHandle(m, null, dynamic));
                return dynamic;
            }
        }

        protected void AppendFeeItemCols() 
        {
            InvTree.TraverseDesc(node => 
            {
                if (node == null) return;
                var item = node.Value;
                item.AppendCols = item.AppendCols ?? FeeItemCols.Clone<IDictionary<string, object>>();
                // FUnit is the Unit of the first InvFound whose INV_Detail_ID equals the row's
                // RID.
                item.AppendCols["FUnit"] = dbCache.Items<InvFound>(m => m.INV_Detail_ID == item.RID)?.FirstOrDefault()?.Unit;
                dbCache.ItemRange(typeof(FeeFormula).FullName, item.RID).Cast<FeeFormula>()
                .OrderBy(m => m.ODR)
                .ToList()
                .ForEach(ca =>
                {
                    // Formulas run in ODR order, so when two share a Name, the one with the higher
                    // ODR is kept.
                    if (item.AppendCols.ContainsKey(ca.Name))
                    {
                        var price = ca.SubPrice.Convert(item.AppendCols["FUnit"].ToString(), item.Unit, ConvertOpearte.RightToLeft);
                        item.AppendCols[ca.Name] = price;
                    }
                });

                // A row with children replaces its own formula prices with the sum of the
                // children's current values, counting null as zero; for example, 3, null and 4.5
                // give 7.5.
                if (node.Children.Count > 0)
                {
                    FeeItemCols.ForEach(ca =>
                    {
                        if (item.AppendCols.ContainsKey(ca.Key))
                        {
                            item.AppendCols[ca.Key] = node.Children.Sum(m =>
                            {
                                return m.Value.AppendCols[ca.Key] == null ? decimal.Zero : (decimal)m.Value.AppendCols[ca.Key];
                            });
                        }
                    });
                }
            });
        }

        /// <summary>
        /// ItemCode is overwritten only when IsRepeatPrint is set and the ID is found in RefeTree.
        /// For example, flattened codes A and B give "A,B".
        /// </summary>
        protected void Append_ItemCodeUnionRef(InvDetail item, bool IsRepeatPrint) 
        {
            if (IsRepeatPrint)
            {
                if (RefeTree.TreeMap.TryGetValue(item.ID, out var node))
                {
                    var value = string.Join(",", node.FlattenValue().Select(m => m.ItemCode).ToArray());
                    item.ItemCode = value;
                }
            }
        }
    }
}
