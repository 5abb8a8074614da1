/*
 * Contract for a calculable row: quantity, formula text, resource attribution and data category.
 */
using AlriVik.Common.Attribute;

namespace ZALRIZA.AppBase.Common.Calculate
{
    public interface ICalItem
    {
        decimal Amount { get; set; }
        string ChangeFormula { get; set; }//公式
        GljType GljType { get; set; }//人材机归属
        MMMSA MMMSA { get; set; }
    }
}
