/*
 * Walks parent-child trees of InvDetail records along two links: a child's PID or its Reference
 * equals the parent's ID. The records come from dbProject.dbCache unless a src set is passed in.
 * Child queries are lazy recursive iterators that yield each direct match and then all of its
 * descendants, depth first. Parent queries climb one cache lookup at a time and append to one list
 * passed down the recursion, so the nearest parent comes first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALRIZA.AppBase.Common.Cache;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Model.WandH;

namespace ZALRIZA.AppBase.DbCore
{
    /// <summary> 项目数据库查询主键相关扩展 </summary>
    public static class DbProjecQuerytExtensions
    {
        /// <summary>
        /// 类树查找
        /// </summary>
        public static IEnumerable<InvDetail> TreeChilds(this DbProject dbProject, InvDetail invDetail, IEnumerable<InvDetail> src = null)
        {
            // A null src means the whole cache is searched.
            src = src ?? dbProject.dbCache.Items<InvDetail>();
            return src.IdPids(invDetail);
        }

        /// <summary>
        /// The result starts with the parent itself, followed by its descendants in IdPids order.
        /// </summary>
        public static IEnumerable<T> TreeParentChilds<T>(this IEnumerable<IIdPid> src, T parent) =>
            new List<T>() { parent }.Concat(src.IdPids(parent));

        public static IEnumerable<T> IdPidUnionPanent<T>(this IEnumerable<IIdPid> src, T parent) =>
            new List<T>() { parent }.Concat(src.IdPids(parent));

        /// <summary>
        /// Depth first: with A(ID 1), B(ID 2, PID 1), C(ID 3, PID 2) and D(ID 4, PID 1), IdPids(A)
        /// yields B, C, D. The parent must implement IIdPid, and each match must cast to T. src is
        /// rescanned for every node, and PID links must not form a cycle, because the recursion
        /// keeps no visited set.
        /// </summary>
        public static IEnumerable<T> IdPids<T>(this IEnumerable<IIdPid> src, T parent)
        {
            foreach (var i in src.Where(i => i.PID == (parent as IIdPid).ID))
            {
                yield return (T)i;
                foreach (var c in src.IdPids(i))
                    yield return (T)c;
            }
        }

        /// <summary>
        /// 按 Reference 递归查找每一级子级
        /// </summary>
        public static IEnumerable<InvDetail> TreeChilds_Reference(this DbProject dbProject, InvDetail refs, IEnumerable<InvDetail> src = null)
        {
            return TreeChilds_Reference(dbProject.dbCache, refs, src);
        }

        public static IEnumerable<InvDetail> TreeChilds_Reference(this DbCache dbCache, InvDetail refs, IEnumerable<InvDetail> src = null)
        {
            src = src ?? dbCache.Items<InvDetail>();
            // The same src is handed down each level, so descendants are looked up in the same set
            // as direct children.
            foreach (var i in src.Where(i => i.Reference == refs.ID))
            {
                yield return i;
                foreach (var c in TreeChilds_Reference(dbCache, i, src))
                    yield return c;
            }
        }
        /// <summary>
        /// 取得父级结果集合【递归】
        /// </summary>
        public static List<InvDetail> TreeParents_Every_Level_Reference(this DbProject dbProject, InvDetail refs, List<InvDetail> res = null, IEnumerable<InvDetail> src = null)
        {
            res = res ?? new List<InvDetail>();
            // Each step follows Reference to the next record up and stops when the lookup returns
            // null.
            var v = dbProject.dbCache.Item<InvDetail>(refs.Reference);
            if (v != null)
            {
                res.Add(v);
                TreeParents_Every_Level_Reference(dbProject, v, res, src);
            }
            return res;
        }

        /// <inheritdoc cref="TreeParents_Every_Level_Reference(DbProject, InvDetail, List{InvDetail}, IEnumerable{InvDetail})"/>
        public static List<InvDetail> TreeParents_Every_Level_IDPID(this DbProject dbProject, InvDetail refs, List<InvDetail> res = null, IEnumerable<InvDetail> src = null)
        {
            res = res ?? new List<InvDetail>();
            var v = dbProject.dbCache.Item<InvDetail>(refs.PID);
            if (v != null)
            {
                res.Add(v);
                TreeParents_Every_Level_IDPID(dbProject, v, res, src);
            }
            return res;
        }

        /// <summary> 从结果集中取的最后一级【ID不是集合中任何项的PID】 </summary>
        public static IEnumerable<InvDetail> LastNode_In_GivenSet(this DbProject dbProject)
        {
            // Keeps leaves, that is, records whose ID no record uses as its PID: with A(ID 1) and
            // B(PID 1), only B is returned.
            var ids = new HashSet<string>(dbProject.dbCache.Items<InvDetail>().Select(o => o.PID));
            return dbProject.dbCache.Items<InvDetail>().Where(f => !ids.Contains(f.ID));
        }

        /// <summary> 从结果集中取得最上级id在集合中不存在 </summary>
        public static IEnumerable<T> TopNode_In_GivenSet<T>(this IEnumerable<T> src) where T : IIdPid
        {
            // Keeps records whose PID matches no ID inside src, even if that parent exists
            // elsewhere.
            var ids = new HashSet<string>(src.Select(o => o.ID));
            return src.Where(o => !ids.Contains(o.PID));
        }
    }
}
