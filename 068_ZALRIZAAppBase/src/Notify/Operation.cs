namespace ZALRIZA.AppBase.Notify
{
    /// <summary>
    /// Members carry implicit values starting at zero; append new ones at the end.
    /// </summary>
    public enum Operation
    {
        /// <summary>
        /// 创建
        /// </summary>
        Created,

        /// <summary>
        /// 移除
        /// </summary>
        Removed,

        /// <summary>
        /// 修改
        /// </summary>
        Updated,

        NotifyAll,

        None
    }
}
