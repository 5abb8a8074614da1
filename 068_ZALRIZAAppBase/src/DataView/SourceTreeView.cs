/*
 * Row view of a tree frame. It keeps the grid view's refresh, which also reloads the grid control.
 */
using System.Collections.Generic;

namespace ZALRIZA.AppBase.DataView
{
    /// <summary>
    /// 树形框架的行视图（树由表格按 ID/PID 组成）
    /// </summary>
    public class SourceTreeView<T> : SourceGridView<T>
    {
        public SourceTreeView(IEnumerable<T> collection, FrameViewCore frameView) : base(collection, frameView)
        {
        }
    }
}
