namespace ZALRIZA.AppBase
{
    /// <summary>
    /// 单位转换方向
    /// </summary>
    public enum ConvertOpearte
    {
        /// <summary>
        /// 从左(Left)到右(Right)的转换
        /// </summary>
        LeftToRight,
        /// <summary>
        /// 从右(Right)到左(Left)的转换
        /// </summary>
        RightToLeft
    }
}
