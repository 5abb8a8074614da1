/*
 * Tree node over a row of a data view whose value carries an ID, a parent ID (PID), a global
 * order, an order among siblings and a level. A node's parent is found by looking its PID up in
 * the view's buffer, falling back to the view's root, while children live in each node's own list.
 * FillChilds rebuilds every child list from the PIDs, and MoveTo or InsertChild change one
 * placement; both then renumber the nodes so the stored order equals the pre-order position, the
 * sibling order equals the index in the parent's list and the level equals the ancestor count.
 */
using AlriVik.Frame.Common;
using System.Collections.Generic;
using System.Linq;
using System;
using System.Diagnostics;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.FrameCore;
using AlriVik.Infrastucture;

namespace ZALRIZA.AppBase.DataView
{
    [DebuggerDisplay("{Value}")]
    public class ItemNode : RollbackItem
    {
        private ItemNode _root;

        /// <summary>
        /// Rebuilt on each access from the current tree; duplicate or null IDs make ToDictionary
        /// throw.
        /// </summary>
        public Dictionary<string, ItemNode> MapTreeChildren => Root.FlattenNode().Where(m => m.Value != null).ToDictionary(m => m.ID);

        /// <summary>
        /// Rebuilt on each access: every buffer entry must be an ItemNode, entries are sorted by
        /// NodeODR and keyed by ID, so duplicate IDs throw.
        /// </summary>
        public Dictionary<string, ItemNode> MapDataBuffer => DataView.DataBuffer.Cast<ItemNode>().OrderBy(m=>m.NodeODR).ToDictionary(m => m.ID);

        private IRoot tree => DataView as IRoot;

        protected readonly List<ItemNode> _Children = new List<ItemNode>();
        public ItemNode(DbDataCore dataView, object value) : base(dataView, value)
        {
        }

        public static ItemNode CreateRoot(DbDataCore dataView)
        {
            // Instantiates the view's DataType through its parameterless constructor; a type that
            // is not an AModel leaves the root's value null.
            AModel value = Activator.CreateInstance(dataView.DataType) as AModel;
            return new ItemNode(dataView, value);
        }

        /// <summary>
        /// Every node reads the root from its data view, so the view must implement IRoot.
        /// </summary>
        public ItemNode Root => (this.DataView as IRoot).Root;

        public string ID
        {
            // ID, PID and the three order properties map onto the value's IIdPid members; their
            // setters ignore values that are null or not IIdPid.
            get => Value is IIdPid pid ? pid.ID : null;
            set
            {
                if (Value != null)
                {
                    if (Value is IIdPid pid)
                    {
                        pid.ID = value;
                    }
                }
            }
        }
        public string PID
        {
            get => Value is IIdPid pid ? pid.PID : null;
            set
            {
                if (Value != null)
                {
                    if (Value is IIdPid pid)
                    {
                        pid.PID = value;
                    }
                }
            }
        }

        public int NodeODR
        {
            // Unlike the setter, the getter casts directly and throws when Value is null or not
            // IIdPid; the same holds for NodeChildODR and NodeLevel.
            get => ((IIdPid)this.Value).ODR;
            set
            {
                if (Value != null)
                {
                    if (Value is IIdPid pid)
                    {
                        pid.ODR = value;
                    }
                }
            }
        }
        public int NodeChildODR
        {
            get => ((IIdPid)this.Value).ODRInChilds;
            set
            {
                if (Value != null)
                {
                    if (Value is IIdPid pid)
                    {
                        pid.ODRInChilds = value;
                    }
                }
            }
        }
        public int NodeLevel
        {
            get => ((IIdPid)this.Value).Level;
            set
            {
                if (Value != null)
                {
                    if (Value is IIdPid pid)
                    {
                        pid.Level = value;
                    }
                }
            }
        }

        /// <summary>
        /// Indexes siblings, not children: i is a position in the parent's child list, and an
        /// out-of-range i or a parentless node gives null, so Previou on a first child is null.
        /// </summary>
        public ItemNode this[int i]
        {
            get
            {
                if (i >= 0 && Parent != null && i < Parent.Children.Count)
                {
                    return Parent.Children.ToList()[i];
                }
                return null;
            }
        }

        public IEnumerable<ItemNode> Parents
        {
            // Ordered from the topmost ancestor down to the direct parent, with the root counted
            // as an ancestor.
            get
            {
                if (Parent != null)
                {
                    return Parent.Parents.Select(m => m).Concat(new[] { Parent });
                }
                return Enumerable.Empty<ItemNode>();
            }
        }
        public ItemNode Parent
        {
            get
            {
                // MapDataBuffer is rebuilt and sorted on every call. A PID that is empty or absent
                // from the buffer makes the root the parent.
                if (!string.IsNullOrEmpty(PID) && MapDataBuffer.TryGetValue(PID, out var p))
                {
                    return p;
                }
                if (this != Root)
                {
                    return Root;
                }
                return null;
            }
        }

        /// <summary>
        /// -1 when the parent's list does not contain this node, 0 when there is no parent.
        /// </summary>
        public int IndexOf => Parent?._Children.IndexOf(this) ?? 0;
        public int ParentsCount => Parents.Count();
        public List<ItemNode> Children => _Children;
        public object Tag { get; set; }
        public bool HasParent => Parent != null;
        public bool HasValue => Value != null;
        public ItemNode Previou => this[IndexOf - 1];
        public ItemNode NextOne => this[IndexOf + 1];
        public bool HasChildren => Children.Count > 0;
        /// <summary>
        /// False when there is no parent, because the lifted comparison with a null count is false.
        /// </summary>
        public bool CanOdrDown => IndexOf < Parent?.Children.Count - 1;
        public bool CanOdrUp => IndexOf > 0;
        public bool CanLeveUp => HasParent && Parent != Root;
        /// <summary>
        /// Needs a previous sibling and more than one child under the parent.
        /// </summary>
        public bool CanLeveDown => IndexOf > 0 && Parent?.Children.Count > 1;
        public void MoveTo(ItemNode parent, int index)
        {
            // Falls back to the current parent, then the root, when no target is given; the node
            // is detached from its current parent and BeginEdit is called before its fields
            // change.
            var nextParant = parent ?? Parent ?? Root;
            if (Parent != null)
                Parent.Children.Remove(this);

            this.BeginEdit();
            _operaChildren(OperaChild.move, this, nextParant, index);
        }
        public void InsertChild(ItemNode node, int index = -1)
        {
            _operaChildren(OperaChild.insert, node, this, index);
        }

        enum OperaChild
        {
            move,
            insert,
            remove
        }
        private void _operaChildren(OperaChild opear, ItemNode node, ItemNode parent, int index = -1)
        {
            switch (opear)
            {
                case OperaChild.move:
                case OperaChild.insert:
                    // An index of -1 or past the end appends; otherwise the node is inserted there
                    // and later siblings shift right.
                    if (index == -1 || index >= parent._Children.Count)
                    {
                        parent._Children.Add(node);
                    }
                    else
                    {
                        parent._Children.Insert(index, node);
                    }
                    // The placed node's PID, sibling index and level are set first; the passes
                    // below then fix every other node the insertion shifted.
                    node.SetValue(() => node.PID, parent.ID)
                        .SetValue(() => node.NodeChildODR, node.IndexOf)
                        .SetValue(() => node.NodeLevel, node.ParentsCount);
                    ////注意，这里依靠tree的序列,必须转换成List ,否则IEnumerable的序列是动态的
                    var tree = Root.FlattenNode().Cast<ItemNode>().ToList();
                    // Each node's NodeODR becomes its pre-order position: Root→[A→[B], C] flattens
                    // to A, B, C and gives orders 0, 1, 2, the root being excluded by FlattenNode.
                    // Only differing values are written.
                    foreach (var f in tree.Select(f => new { f, Index = tree.IndexOf(f) }).Where(m => m.f.NodeODR != m.Index).Select(m => new { node = m.f, oldOdr = m.f.NodeODR, newOdr = m.Index }))
                    {
                        if (f.node.NodeODR != f.newOdr)
                        {
                            f.node.NodeODR = f.newOdr;
                        }
                    }
                    // A second pass sets sibling index and ancestor count, again writing only
                    // where the value differs.
                    foreach (var f in tree)
                    {
                        var childOdr = f.IndexOf;
                        if (f.NodeChildODR != childOdr)
                        {
                            f.NodeChildODR = childOdr;
                        }
                        var level = f.ParentsCount;
                        if (f.NodeLevel != level)
                        {
                            f.NodeLevel = level;
                        }
                    }
                    break;
                case OperaChild.remove:
                    // Removal only detaches the node; no renumbering follows.
                    parent._Children.Remove(node);
                    break;
            }
        }

        public void _ResetODR()
        {
            // Renumbers every non-root node in pre-order without comparing old values: global
            // order, index among siblings and ancestor count.
            var tree = Root.FlattenNode().Cast<ItemNode>().ToList();
            for (int i = 0; i < tree.Count; i++)
            {
                var f = tree[i];
                f.NodeODR = i;
                f.NodeChildODR = f.IndexOf;
                f.NodeLevel = f.ParentsCount;
            }
        }

        public void Traverse(Action<ItemNode> action)
        {
            // Pre-order: the node itself, then each child subtree in list order.
            action(this);
            foreach (var child in Children)
            {
                child.Traverse(action);
            }
        }
        public IEnumerable<T> FlattenValue<T>()
        {
            // Casts every value to T, so a value of another type throws; nulls are dropped after
            // the cast.
            return new T[] { (T)this.Value }.Concat(
                Children.SelectMany(x => x.FlattenValue<T>()))
                .Where(m => m != null);
        }
        public IEnumerable<ItemNode> FlattenNode()
        {
            // The root is filtered out at every level but its subtrees are kept, so calling this
            // on the root yields all other nodes in pre-order.
            return new[] { this }.Concat(
                Children.SelectMany(x => x.FlattenNode()))
                .Where(m => m != m.Root);
        }
        public void FillChilds()
        {
            // Rebuilds the whole tree from PIDs, whichever node it is called on.
            var map = this.MapDataBuffer;
            this.Root.Children.Clear();
            foreach (var f in map)
            {
                f.Value.Children.Clear();
            }
            foreach (var f in map)
            {
                // A node whose PID is null or not in the buffer goes under the root. Example: A
                // (PID null) and B (PID = A's ID) give Root→[A→[B]], and _ResetODR then numbers A
                // 0 and B 1.
                if (f.Value.PID != null && map.ContainsKey(f.Value.PID))
                {
                    map[f.Value.PID]._Children.Add(f.Value);
                }
                else
                {
                    Root._Children.Add(f.Value);
                }
            }
            _ResetODR();
        }
    }
}
