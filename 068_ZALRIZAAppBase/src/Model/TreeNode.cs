/*
 * Builds and edits in-memory trees of items linked by ID and PID, and keeps each item's ordering
 * fields in step with its position in the tree. TreeNode<T> is a generic node with a parent link,
 * a child list, and traversal and flattening helpers. TreeNodeFoactor builds trees from flat
 * sequences, either by matching PID to a parent's ID or by a caller-supplied predicate; this
 * includes reference trees of InvDetail items. TreeNodeIIdPid<T> wraps a tree whose root holds no
 * value, and after every structural edit it rewrites PID, ODRInChilds, Level and a global preorder
 * ODR. Plain data classes DicItem, DynamicField and FQT are declared alongside.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.DbCore;
using DevExpress.Mvvm.Native;

namespace ZALRIZA.AppBase.Model
{
    /// <summary>
    /// Every edit method here first changes the node structure, then sets the moved or added
    /// value's PID to the new parent's ID, then renumbers the affected sibling lists, and finally
    /// calls ResetODR so that ODR follows the new preorder.
    /// </summary>
    public class TreeNodeIIdPid<T> where T : IIdPid
    {
        /// <summary>
        /// The root built by the constructors holds no value, so top-level items have a null PID
        /// because their parent's Value is null.
        /// </summary>
        public TreeNode<T> Tree;

        public TreeNode<T> Root { get { return Tree.Root; } }
        public Dictionary<string, TreeNode<T>> TreeMap
        {
            get
            {
                // This is rebuilt from a full preorder walk on every read, so repeated reads
                // inside a loop are linear each time. ToDictionary throws if two values share an
                // ID.
                return Tree.Root.FlattenNode().Where(m => m.Value != null).ToDictionary(m => m.Value.ID);
            }
        }
        public TreeNodeIIdPid()
        {
            this.Tree = new TreeNode<T>();
        }
        public TreeNodeIIdPid(IEnumerable<T> dataSource)
        {
            this.Tree = new TreeNode<T>();
            // Top-level items and each sibling group are sorted by their incoming ODR before being
            // attached.
            TreeNodeFoactor.NewTree(Tree, dataSource, m => m.ODR);
            // After the tree is built, ODR is renumbered in preorder, and then every node's
            // children get their sibling index and depth.
            ResetODR();
            Tree.Traverse(m =>
           {
               RetsetChildODR(m);
           });
        }
        public void ResetTree()
        {
            // The values are collected before the children are cleared. Because ResetODR last
            // numbered them in preorder, sorting by ODR in NewTree rebuilds them in their current
            // order.
            var values = TreeMap.Values.Select(m => m.Value).ToList();
            // Traverse runs the action on a node before visiting its children, so clearing the
            // root's children detaches the whole subtree at once.
            Tree.Traverse(m => m.Children.Clear());
            TreeNodeFoactor.NewTree(Tree, values, m => m.ODR);
            ResetODR();
            Tree.Traverse(m =>
            {
                RetsetChildODR(m);
            });
        }

        private void _eachAppendChilds(TreeNode<T> p, IEnumerable<T> items)
        {
            // This scans the whole items sequence for each node, so a build is quadratic in the
            // item count. Siblings come out in ODR order.
            foreach (var item in items.Where(m => m.PID == p.Value.ID).OrderBy(m => m.ODR))
            {
                var v = p.AddChild(item);

                _eachAppendChilds(v, items);
            }

        }

        public TreeNode<T> MoveTo(TreeNode<T> current, TreeNode<T> parent, int index, Action<TreeNode<T>> upValue = null)
        {
            var oldParent = current.Parent;
            // For a move within the same parent, index is taken after the node has been removed.
            // For example, moving A in [A,B,C] to index 2 gives [B,C,A].
            var movedNode = current.MoveTo(parent, index, upValue);//移动
            movedNode.Value.PID = parent.Value?.ID;//移动后，重置父来源
            // The old siblings close the gap left by the move. This is skipped when the parent is
            // unchanged, because the next line already renumbers that list.
            if (oldParent != null && oldParent != parent) RetsetChildODR(oldParent);
            RetsetChildODR(parent);//重置选中节点的父的子节点的odr顺序
            // Depth changes for the whole moved subtree, so Level is recomputed for every node
            // inside it as well as for its direct children.
            movedNode.Traverse(m => RetsetChildODR(m));
            ResetODR();//重置odr顺序
            return movedNode;
        }


        public TreeNode<T> AddChild(TreeNode<T> parent, T value, Action<TreeNode<T>> upValue = null)
        {
            var newNode = parent.AddChild(value, upValue);
            newNode.Value.PID = parent.Value?.ID;
            RetsetChildODR(parent);
            ResetODR();
            return newNode;
        }
        public void AddChilds(IEnumerable<T> values, TreeNode<T> parent, Action<TreeNode<T>> upValue = null)
        {
            values.ToList().ForEach(value =>
             {
                 //为所有节点添加所属父节点
                 var target = parent == null ? TreeMap[value.PID] : parent;
                 var newNode = target.AddChild(value, upValue);
                 newNode.Value.PID = target.Value?.ID;
                 RetsetChildODR(target);
             });

            if (parent != null) RetsetChildODR(parent);
            ResetODR();

        }



        public void AddChilds(IEnumerable<T> values, Func<T, TreeNode<T>> whoIsParent = null)
        {
            values.ToList().ForEach(value =>
            {
                //为所有节点添加所属父节点
                var parent = whoIsParent != null ? whoIsParent.Invoke(value) : (value.PID == null ? Tree : TreeMap[value.PID]);
                var newNode = parent.AddChild(value, null);
                newNode.Value.PID = parent.Value?.ID;

                RetsetChildODR(parent);
            });

            ResetODR();

        }

        public void AddChild(TreeNode<T> targetNode, TreeNode<T> sourceNode, Action<TreeNode<T>> upValue = null)
        {
            // The subtree is walked in preorder, so a copied parent is already in the target tree
            // by the time its children look it up by PID.
            var childs = sourceNode == sourceNode.Root ? sourceNode.Root.Children : sourceNode.Children;

            childs.ToList().ForEach(n =>
            {
                n.Traverse(a =>
                {
                    if (a.HasValue)
                    {
                        //为所有节点添加所属父节点
                        var parent = a.Value.PID != null && targetNode.TreeMap.ContainsKey(a.Value.PID) ? targetNode.TreeMap[a.Value.PID] : targetNode;
                        var newNode = parent.AddChild(a.Value, upValue);
                        newNode.Value.PID = parent.Value?.ID;
                        RetsetChildODR(parent);
                    }
                });
            });
            ResetODR();

        }

        public TreeNode<T> InsertChild(TreeNode<T> parent, T value, int index)
        {
            // List.Insert throws if index is greater than the parent's current child count.
            var newNode = parent.InsertChild(parent, value, index);
            newNode.Value.PID = parent.Value?.ID;
            RetsetChildODR(parent);
            ResetODR();
            return newNode;
        }
        public void InsertNode(TreeNode<T> value, TreeNode<T> parent, int index, Action<TreeNode<T>> upValue = null)
        {
            // The children of value are spliced in at index, not the value node itself.
            parent.Children.InsertRange(index, value.Children);
            // Every child of parent, including those already there, is pointed at parent and given
            // its ID as PID.
            parent.Children.ForEach(m =>
            {
                m.Parent = parent;
                m.Value.PID = parent.Value?.ID;
            });
            RetsetChildODR(parent);
            ResetODR();
        }
        /// <summary>
        /// 重新计算所有节点的odr序列
        /// </summary>
        public void ResetODR()
        {
            // FlattenValue yields a node before its children. For a root with children A (which
            // has child A1) and B, the result is A=0, A1=1, B=2.
            var items = Tree.Root.FlattenValue().Where(m => m != null).ToArray();

            for (int i = 0; i < items.Length; i++)
            {
                items[i].ODR = i;
            }

        }
        /// <summary>
        /// 计算给定节点的子节点.ODR = .IndexOf
        /// </summary>
        /// <param name="node"></param>
        public void RetsetChildODR(TreeNode<T> node)
        {
            // ODRInChilds is the position within the parent's list. Level is the ancestor count,
            // which includes the valueless root, so a top-level item gets Level 1.
            node.Children.ForEach(m =>
            {
                m.Value.ODRInChilds = m.IndexOf;
                m.Value.Level = m.Live;
            });
        }
    }
    #region 前个版本
    /// <summary>
    /// Nodes compare by reference, so IndexOf and Remove locate this exact node object.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{IndexOf}-{Value}")]
    public class TreeNode<T>
    {
        private readonly T _value;
        private TreeNode<T> _root;
        protected readonly List<TreeNode<T>> _children = new List<TreeNode<T>>();

        public Dictionary<string, TreeNode<T>> TreeMap
        {
            get
            {
                // Value is cast to IIdPid, so this throws InvalidCastException when T does not
                // implement it.
                return Root.FlattenNode().Where(m => m.Value != null).ToDictionary(m => ((IIdPid)m.Value).ID);
            }
        }
        public TreeNode()
        {
            Root = this;
        }

        public TreeNode(T value)
        {
            _value = value;
        }
        public TreeNode<T> Root
        {
            get
            {
                // The root is found by walking up the Parent links on every call. _root is only
                // written, never read, by this getter.
                if (this.Parent == null)
                {
                    _root = this;
                    return _root;
                }
                return Parent.Root;
            }
            set
            {
                _root = value;
            }
        }

        /// <summary>
        /// The index selects a sibling under the same parent, not a child of this node. It returns
        /// null for the root or for any out-of-range index.
        /// </summary>
        public TreeNode<T> this[int i]
        {
            get
            {
                if (i < 0 || Parent == null) return null;

                // if the index is out of range
                if (i > Parent.Children.Count - 1)
                    return null;

                return Parent.Children[i];
            }
        }

        public TreeNode<T> Parent { get; set; }
        public object Tag { get; set; }
        public bool HasParent { get { return Parent != null; } }
        public bool HasValue { get { return Value != null; } }
        /// <summary>
        /// For the first child this asks for index -1, and for the last child it asks for Count, so
        /// both get null.
        /// </summary>
        public TreeNode<T> Previou { get { return (this[this.IndexOf - 1]); } }
        public TreeNode<T> NextOne { get { return (this[this.IndexOf + 1]); } }

        public T Value
        {
            get { return _value; }
        }

        public List<TreeNode<T>> Children
        {
            get { return _children; }
        }

        public bool HasChildren
        {
            get { return _children.Count > 0; }
        }

        public int IndexOf
        {
            get
            {
                // IndexOf is -1 for a node without a parent. Each call is a linear search of the
                // sibling list.
                if (Parent == null) return -1;
                else return Parent.Children.IndexOf(this);
            }
        }
        /// <summary>
        /// 当前的层级
        /// </summary>
        public int Live { get { return this.Parents.Count(); } }
        /// <summary>
        /// 判断是否可以提升顺序
        /// </summary>
        public bool CanOdrDown { get { return IndexOf < Parent?.Children.Count - 1; } }
        /// <summary>
        /// 判断是否可以降低顺序
        /// </summary>
        public bool CanOdrUp { get { return IndexOf > 0; } }
        /// <summary>
        /// 判断是否可以提升层级
        /// </summary>
        public bool CanLeveUp { get { return HasParent && HasValue; } }
        /// <summary>
        /// 判断是否可以降低层级
        /// </summary>
        public bool CanLeveDown { get { return IndexOf > 0 && Parent?.Children.Count > 1; } }

        public TreeNode<T> MoveTo(TreeNode<T> parent, int index, Action<TreeNode<T>> upValue = null)
        {
            // A node that has no parent yet is inserted without first being removed from anywhere.
            if (this.IndexOf != -1) this.Parent.Children.Remove(this);
            parent.Children.Insert(index, this);
            this.Parent = parent;

            // upValue receives the moved node itself. In AddChild, by contrast, it receives the
            // parent.
            if (upValue != null) upValue(this);
            return this;
        }
        public TreeNode<T> AddChild(T value, Action<TreeNode<T>> upValue = null)
        {
            // The new node gets its Parent before being added, so IndexOf and Root work on it
            // straight away.
            var child = new TreeNode<T>(value) { Parent = this };
            _children.Add(child);
            if (upValue != null) upValue(this);
            return child;
        }

        public TreeNode<T> InsertChild(TreeNode<T> parent, T value, int index)
        {
            var child = new TreeNode<T>(value) { Parent = parent };
            (parent ?? this)._children.Insert(index, child);
            return child;
        }

        public void Traverse(Action<TreeNode<T>> action)
        {
            action(this);
            foreach (var child in _children)
                child.Traverse(action);
        }
        /// <summary>
        /// The result is postorder over descendants only. The top call passes no current, so the
        /// node it starts from is not given to action.
        /// </summary>
        public void TraverseDesc(Action<TreeNode<T>> action, TreeNode<T> current = null)
        {
            foreach (var child in _children)
                child.TraverseDesc(action, child);
            if (current != null)
                action(current);
        }


        /// <summary>
        /// This is preorder over descendants, excluding the node it is called on.
        /// </summary>
        public void TraverseForChild(Action<TreeNode<T>> action)
        {
            foreach (var child in _children)
            {
                action(child);
                child.TraverseForChild(action);
            }
        }

        public void TraverseHasValue(Action<TreeNode<T>> action)
        {
            // Only this node's value is checked here. Its descendants go through Traverse, which
            // visits them whatever their value.
            if (Value != null) action(this);
            foreach (var child in _children)
                child.Traverse(action);
        }
        public void TraverseHasValue<V>(Action<TreeNode<T>, V> action)
        {
            // Value is cast to V through object, so a mismatched V throws at the first node that
            // has a value.
            if (Value != null) action(this, (V)(object)Value);
            foreach (var child in _children)
                child.TraverseHasValue(action);
        }
        public IEnumerable<T0> FlattenValue<T0>()
        {
            // Values come out in preorder, and nulls are filtered out after the cast.
            return new[] { (T0)(object)Value }.Concat(_children.SelectMany(x => x.FlattenValue<T0>())).Where(m => m != null);
        }
        public IEnumerable<T> FlattenValue()
        {
            return new[] { Value }.Concat(_children.SelectMany(x => x.FlattenValue())).Where(m => m != null);
        }
        public IEnumerable<TreeNode<T>> FlattenNode()
        {
            // The filter removes only the null-valued nodes themselves. Their descendants are
            // still walked and kept if they have values.
            return new[] { this }.Concat(_children.SelectMany(x => x.FlattenNode())).Where(m => m.Value != null);
        }

        public IEnumerable<TreeNode<T>> Parents
        {
            get
            {
                if (Parent != null)
                    return Parent.Parents.Select(m => m).Concat(new[] { Parent });
                else
                    return Enumerable.Empty<TreeNode<T>>();
            }
        }
    }

    #endregion

    public static class TreeNodeFoactor
    {
        /// <summary>
        /// When p is null, a new valueless root is created. Items returned by TopNode_In_GivenSet
        /// become p's children, ordered by sortKey when one is given.
        /// </summary>
        public static TreeNode<T> NewTree<T>(TreeNode<T> p, IEnumerable<T> src, Func<T, int> sortKey = null) where T : IIdPid
        {
            p = p ?? new TreeNode<T>();
            var top_nodes = src.TopNode_In_GivenSet().ToList();
            if (sortKey != null) top_nodes = top_nodes.OrderBy(sortKey).ToList();
            var top_ids = top_nodes.Select(m => m.ID).ToArray();
            foreach (var i in top_nodes.Select(m => p.AddChild(m)))
            {
                // Descendants are searched among the items that are not top-level, and are matched
                // by PID equal to the parent's ID.
                AddChild(src.Where(m => !top_ids.Contains(m.ID)), i, sortKey);
            }
            return p;
        }
        static void AddChild<T>(IEnumerable<T> src, TreeNode<T> parent, Func<T, int> sortKey = null) where T : IIdPid
        {
            // src is re-filtered at every level, so each node costs one full pass over the
            // sequence.
            foreach (var i in sortKey == null
                ? src.Where(m => m.PID == parent.Value.ID)
                : src.Where(m => m.PID == parent.Value.ID).OrderBy(m => sortKey(m)))
            {
                AddChild(src, parent.AddChild(i, null), sortKey);
            }
        }

        public static TreeNode<T> AddChilds<T>(TreeNode<T> parent, IEnumerable<T> src, Func<T, int> sortKey = null) where T : IIdPid
        {
            var top_nodes = src.TopNode_In_GivenSet().ToList();
            var top_ids = top_nodes.Select(m => m.ID).ToArray();
            foreach (var i in top_nodes.Select(m => parent.AddChild(m, null)))
            {
                AddChild(src.Where(m => !top_ids.Contains(m.ID)), i);
            }
            return parent;
        }

        /// <summary>
        /// Items that match whoisParent become direct children of p. The callback then receives
        /// each new node together with the full source and fills in its subtree.
        /// </summary>
        public static TreeNode<T> NewTree<T>(IEnumerable<T> sours, Func<T, bool> whoisParent, Action<TreeNode<T>, IEnumerable<T>> AddChildAction, TreeNode<T> p = null)
        {
            p = p ?? new TreeNode<T>();
            sours.Where(whoisParent).ForEach(item => { AddChildAction(p.AddChild(item, null), sours); });
            return p;
        }
        /// <summary>
        /// Recursion stops only when no item matches; predicates that let an item match its own
        /// descendant never terminate.
        /// </summary>
        public static void AddChildAction<T>(IEnumerable<T> src, TreeNode<T> parent, Func<T, TreeNode<T>, bool> whoisChilds)
        {
            foreach (var i in src.Where(m => whoisChilds(m, parent)))
            {
                AddChildAction(src, parent.AddChild(i, null), whoisChilds);
            }
        }

        #region 引用树

        public static TreeNode<Model.WandH.InvDetail> NewTreeReference(Common.Cache.DbCache DbCache)
        {
            #region 1 获取需要的所有节点

            // These are items that point at another item through Reference.
            var t = DbCache.Items<Model.WandH.InvDetail>().Where(m => m.IsNotNullReference);//所有用于引用的工程
            var rids = t.Select(m => m.Reference).Distinct();//找出引用的Cod以备后续引用
            // Items without a reference are brought in only if some referencing item points at
            // them. These become the top-level nodes.
            t = t.Concat(DbCache.Items<Model.WandH.InvDetail>().Where(m => !m.IsNotNullReference && rids.Contains(m.ID))).ToList();//重新加载源集合加原数据中缺失，但是被引用的部分
            // The top level holds the items without a reference. Under each one go the referencing
            // items whose Reference equals that node's ID, and the same rule repeats further down.
            return NewTree(t, m => !m.IsNotNullReference, (p, s) => { AddChildAction(s, p, (a, b) => { return a.IsNotNullReference && a.Reference == b.Value.ID; }); });
            #endregion
        }

        public static TreeNode<Model.Report.InvDetail> NewTreeReferenceReport(IEnumerable<Model.Report.InvDetail> DbCache)
        {
            #region 1 获取需要的所有节点

            // This does the same as NewTreeReference, but works on a supplied sequence of report
            // items instead of the cache.
            var t = DbCache.Where(m => m.IsNotNullReference);//所有用于引用的工程
            var rids = t.Select(m => m.Reference).Distinct();//找出引用的Cod以备后续引用
            t = t.Concat(DbCache.Where(m => !m.IsNotNullReference && rids.Contains(m.ID))).ToList();//重新加载源集合加原数据中缺失，但是被引用的部分
            return NewTree(t, m => !m.IsNotNullReference, (p, s) => { AddChildAction(s, p, (a, b) => { return a.IsNotNullReference && a.Reference == b.Value.ID; }); });
            #endregion
        }
        #endregion
    }
    #region 人材机类型
    public class DicItem : ZALRIZA.AppBase.FrameCore.AModel
    {
        public string Category { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// Converting the item to text shows only its Name.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
        public bool IsDeleted { get; set; }
    }
    #endregion

    #region 额外字段
    /// <summary>
    /// 额外字段
    /// </summary>
    [SQLite.Table("PRO_DynamicField")]
    public class DynamicField : ZALRIZA.AppBase.FrameCore.AModel
    {
        /// <summary>
        /// The key is computed by concatenating four fields with no separator, and null parts count
        /// as empty. For example, Table "A", Category "B", OriginID "1" and FieldName "X" give
        /// "AB1X".
        /// </summary>
        public string ID
        {
            get
            {
                return Table + Category + OriginID + FieldName;
            }

        }
        /// <summary>
        /// 发布表名称
        /// </summary>
        public string Table { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        public string Category { get; set; }
        /// <summary>
        /// 发布表ID
        /// </summary>
        public string OriginID { get; set; }
        /// <summary>
        /// 编码
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 字段名称
        /// </summary>
        public string FieldName { get; set; }
        /// <summary>
        /// 数值
        /// </summary>
        public decimal Value { get; set; }
        /// <summary>
        /// 是否删掉
        /// </summary>
        public bool IsDeleted { get; set; }
    }
    #endregion

#region 定额
    namespace FoundAdv
    {
        /// <summary>
        /// A plain property holder. Its ODR field carries a sort position, just as the tree items
        /// do.
        /// </summary>
        public class FQT
        {
            public long ID { get; set; }
            public long FoundationID { get; set; }
            public string UCode { get; set; }
            /// <summary>
            /// 定额
            /// </summary>
            public string GljCode { get; set; }

            public string Name { get; set; }
            public string Unit { get; set; }
            public ZALRIZA.AppBase.Common.GljType GljType { get; set; }
            public string JiShu { get; set; }
            public decimal Price { get; set; }
            public string Memo { get; set; }
            public int ODR { get; set; }
        }
    }
    #endregion
}
