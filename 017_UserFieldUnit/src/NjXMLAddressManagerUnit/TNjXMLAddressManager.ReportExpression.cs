using System.Text;
using CyveviaReportExprEvalUnit;

namespace NjXMLAddressManagerUnit
{
    public partial class TNjXMLAddressManager
    {
        /// <summary>
        /// A compressed condition ("[n]" the manager's n-th address) as a report expression, its addresses the manager's;
        /// nil when the text is no expression of the report's language.
        /// </summary>
        public TCyveviaReportExprEval CreateReportExpression(string aCondition)
        {
            TCyveviaReportExprEval Result;
            try
            {
                Result = new TCyveviaReportExprEval(aCondition, null);
            }
            catch (Borland.Vcl.EConvertError)
            {
                return null;
            }
            foreach (TXMLAddress Address in FAddresses)
                Result.Addresses.Add(Address.CaAddress);
            return Result;
        }

        /// <summary>
        /// The expression as a condition is stored: each "[n]" outside its texts replaced by its n-th address in full (as
        /// CompressCondition reads it back).
        /// </summary>
        public static string ConvertFromReportExpression(TCyveviaReportExprEval aExpression)
        {
            string Text = aExpression.Expr;
            StringBuilder Result = new StringBuilder();
            bool InText = false;
            for (int I = 0; I < Text.Length; I++)
            {
                int Close = Text.IndexOf(']', I);
                int Index;
                if (Text[I] == '\'')
                    InText = !InText;
                else if (!InText && Text[I] == '[' && Close > I && int.TryParse(Text.Substring(I + 1, Close - I - 1), out Index) && Index >= 0 && Index < aExpression.Addresses.Count)
                {
                    TXMLAddress Address = new TXMLAddress();
                    Address.Kind = TXMLAddressKind.akCA;
                    Address.CaAddress = aExpression.Addresses[Index];
                    Result.Append(Address.ToString());
                    I = Close;
                    continue;
                }
                Result.Append(Text[I]);
            }
            return Result.ToString();
        }
    }
}
