namespace UnitConversion.Base
{
    /// <summary>
    /// 单位转换接口
    /// </summary>
    interface IUnitConverter
    {
        /// <summary>
        /// 从左(Left)到右(Right)的转换
        /// </summary>
        /// <param name="value">传入的值(m,mm2,kg,L...)</param>
        /// <returns>返回的值</returns>
        decimal LeftToRight(decimal value);

        /// <summary>
        /// 从右(Right)到左(Left)的转换
        /// </summary>
        /// <param name="value">传入的值(-...)</param>
        /// <returns>返回的值</returns>
        decimal RightToLeft(decimal value);
    }
}
