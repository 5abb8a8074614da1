// Stand-in for Borland.Vcl's OleVariantHelper: converts a variant (a boxed value) to a string as Delphi's implicit conversion does.
namespace Borland.Vcl
{
    public static class OleVariantHelper
    {
        public static string op_Implicit(object Value)
        {
            return TXMLNode.VarToStr(Value);
        }
    }

    public enum TLocaleOptions { loInvariantLocale, loUserLocale }
}
