/*
 * Validates a price against a limit that is read by name from another property of the same object.
 */
using AlriVik.Common.Attribute;

namespace ZALRIZA.AppBase.ModelAttributes
{
    public class LimitPriceAttribute : FieldValidationAttribute
    {
        private string fieldLimitPrice { get; set; }
        public LimitPriceAttribute(string fieldLimitPrice) : base("价格不能超过限价，请重输入")
        {
            this.fieldLimitPrice = fieldLimitPrice;
        }

        public override bool CheckValid(string FiledName, object data, object fieldValue)
        {
            // The named property must exist and hold a decimal, or this throws. A limit of 0
            // accepts any value; otherwise null fails, and with limit 100 a value of 120 fails.
            decimal limitPrice = (decimal)data.GetType().GetProperty(fieldLimitPrice).GetValue(data);
            ErrorMesg = string.Format("价格不能超过限价 {0}，请重输入", limitPrice);
            if (limitPrice == decimal.Zero)
            {
                IsValid = true;
            }
            else
            {
                IsValid = ((fieldValue != null) && ((decimal)fieldValue <= limitPrice));
            }
            return IsValid;
        }
    }
}
