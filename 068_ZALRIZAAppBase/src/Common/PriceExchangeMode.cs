/*
 * Rules for a price above the limit: cap it, swap the two, or leave them.
 */
namespace ZALRIZA.AppBase.Common
{
    public enum PriceExchangeMode
    {
        BigLimitPriceToPrice = 0, //大于限价取限价
        ExchangeLimitPricePrice=1,  //限价与单价互换
        None //不处理
    }
}
