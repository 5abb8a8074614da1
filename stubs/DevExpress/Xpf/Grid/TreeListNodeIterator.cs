// Stand-in for the DevExpress type DevExpress.Xpf.Grid.TreeListNodeIterator (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Grid {
    /// <summary>Walks nodes depth first; with visibleOnly, the children of collapsed or hidden nodes are skipped.</summary>
    public class TreeListNodeIterator : IEnumerator<TreeListNode> {
        readonly IEnumerable<TreeListNode> roots;
        readonly bool visibleOnly;
        readonly Stack<TreeListNode> stack = new Stack<TreeListNode>();
        public TreeListNodeIterator(IEnumerable<TreeListNode> nodes, bool visibleOnly = false) { roots = nodes; this.visibleOnly = visibleOnly; Reset(); }
        public TreeListNode Current { get; private set; }
        object IEnumerator.Current { get { return Current; } }
        public bool MoveNext() {
            while(stack.Count > 0) {
                var node = stack.Pop();
                if(visibleOnly && !node.IsVisible) continue;
                if(!visibleOnly || node.IsExpanded)
                    for(int i = node.Nodes.Count - 1; i >= 0; i--) stack.Push(node.Nodes[i]);
                Current = node;
                return true;
            }
            Current = null;
            return false;
        }
        public void Reset() {
            stack.Clear();
            var list = new List<TreeListNode>(roots);
            for(int i = list.Count - 1; i >= 0; i--) stack.Push(list[i]);
        }
        public void Dispose() { }
    }
}
