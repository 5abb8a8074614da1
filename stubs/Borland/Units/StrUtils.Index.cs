// Stand-in for Borland.Vcl.Units.StrUtils (part): RightStr and IndexText.
namespace Borland.Vcl.Units
{
    public sealed partial class StrUtils
    {
        /// <summary>The last Count characters of AText (all of it when shorter).</summary>
        public static string RightStr(string AText, int ACount)
        {
            if (AText == null)
                return "";
            return ACount >= AText.Length ? AText : AText.Substring(AText.Length - ACount);
        }

        /// <summary>The index of the first of AValues equal to AText without regard to case; -1 for none.</summary>
        public static int IndexText(string AText, string[] AValues)
        {
            for (int I = 0; I < AValues.Length; I++)
                if (string.Compare(AText, AValues[I], global::System.StringComparison.CurrentCultureIgnoreCase) == 0)
                    return I;
            return -1;
        }
    }
}
