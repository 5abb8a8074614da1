using System.Collections.Generic;
using System.Linq;
using ZALRIZA.AppBase.DataView;
using AlriVik.Frame.ViewModel;

namespace Module.JalleRix.Components.Chrose
{
    /// <summary>
    /// 核心、分屏等页面传参
    /// </summary>
    public class PageParama
    {
        /// <summary>
        /// 所有表格的标题
        /// </summary>
        public string Caption { get; set; }
        /// <summary>
        /// 页面数据对象
        /// </summary>
        public AViewModel Vm { get; set; }
        /// <summary>
        /// 值更改时通知对象 
        /// </summary>
        public FrameViewCore Frame { get; set; }
        /// <summary>
        /// 视图筛选对象----过滤方式   相同方式的对象可以重复利用
        /// </summary>
        public FilterData Filter { get; set; }
        /// <summary>
        /// 文件选择筛选对象 
        /// </summary>
        public class FilterData
        {
            /// <summary>
            /// NotInIds starts as an empty sequence, so a filter with no excluded ids can still be
            /// enumerated without a null check.
            /// </summary>
            public FilterData()
            {
                NotInIds = Enumerable.Empty<string>();
            }
            /// <summary>
            /// 记录中不包含
            /// </summary>
            public IEnumerable<string> NotInIds { get; set; }
            public string ExpressionStr { get; set; }
            /// <summary>
            /// 搜索字符
            /// </summary>
            public string SerachStr { get; set; }
            /// <summary>
            /// 施工组织设计使用
            /// </summary>
            public ZALRIZA.AppBase.Common.MMMSA mMMSA { get; set; }
        }
    }
}
