/*
 * Lists third-party tender programs a file may come from; None means none.
 */
namespace ZALRIZA.EBidding
{
    /// <summary>
    /// 第三方标书软件
    /// </summary>
    public enum ThirdItem
    {
        None,
        GoudiGBQ,
        YangNi,
        YSSZ,
        黑龙江水利工程工程量清单招标评标软件,
        Henan
    }
}
