namespace ZALRIZA.AppBase.Component.Excel
{
    /// <summary>
    /// EXCEL打印格式实体类
    /// </summary>
    public sealed class PrintFormatters
    {
        /// <summary>
        /// 纸张类型
        /// </summary>
        public string Paper { get; set; }
        /// <summary>
        /// 页边距—纸张高度
        /// </summary>
        public decimal PaperHeight { get; set; }
        /// <summary>
        /// 页边距—上
        /// </summary>
        public decimal TopMargin { get; set; }
        /// <summary>
        /// 页边距—下
        /// </summary>
        public decimal BottomMargin { get; set; }
        /// <summary>
        /// 缩放比例
        /// </summary>
        public decimal MarginR { get; set; }
        /// <summary>
        /// 行高
        /// </summary>
        public decimal RowHeightR { get; set; }
        /// <summary>
        /// 默认行高
        /// </summary>
        public int DetauflRowHeight { get; set; }
        /// <summary>
        /// 打印时表头行重复
        /// </summary>
        public bool RepeatTableHeader { get; set; }
        /// <summary>
        /// 打印时表尾重复
        /// </summary>
        public bool RepeatTableFooter { get; set; }
        /// <summary>
        /// 打印空白行填满整页
        /// </summary>
        public bool EmptyRowFullPage { get; set; }
    }
}
