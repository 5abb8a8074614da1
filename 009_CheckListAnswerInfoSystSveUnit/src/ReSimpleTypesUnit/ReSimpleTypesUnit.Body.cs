namespace ReSimpleTypesUnit
{
    /// <summary>
    /// The kinds of template archives a list takes: the template types named (as the templates' attribute and an
    /// archive's metadata name them, as text), or every type when none is named (AllTemplateTypes).
    /// </summary>
    [Borland.Delphi.TUnitName("ReSimpleTypesUnit")]
    public struct TTemplateTypes
    {
        /// <summary>The template types taken; nil takes every type.</summary>
        public string[] Types;
    }

    /// <summary>Set membership of template types for the C# side (Delphi's "in").</summary>
    public partial class TTemplateTypesHelper
    {
        public partial class fc
        {
            public static fc brr;
        }

        /// <summary>Whether the set takes the template type (case ignored).</summary>
        public static bool InSet(string aTemplateType, ref TTemplateTypes aTemplateTypes)
        {
            if (aTemplateTypes.Types == null)
                return true;
            foreach (string TemplateType in aTemplateTypes.Types)
                if (string.Equals(TemplateType, aTemplateType, System.StringComparison.OrdinalIgnoreCase))
                    return true;
            return false;
        }
    }

    /// <summary>
    /// Sets of numbers 0 to 255 (Delphi's set of Byte: 32 bytes, a bit a number) for the C# side: the extension numbers
    /// the template archive files take.
    /// </summary>
    public partial class TNumbersHelper
    {
        public partial class fd
        {
            public static fd brs;
        }

        /// <summary>Puts the number into the set (an empty set is made when there is none).</summary>
        public static void IncludeInSet(byte aNumber, ref byte[] aNumbers)
        {
            if (aNumbers == null)
                aNumbers = new byte[32];
            aNumbers[aNumber >> 3] |= (byte)(1 << (aNumber & 7));
        }

        public static bool InSet(byte aNumber, ref byte[] aNumbers)
        {
            return aNumbers != null && (aNumbers[aNumber >> 3] & (1 << (aNumber & 7))) != 0;
        }
    }
}
