// Stand-in for Borland.Delphi.Units.System (part): string equality, AnsiString bytes and characters, FloatToStr and Val, Insert and Delete as the decompiled units call them.
using System.Globalization;

namespace Borland.Delphi.Units
{
    public sealed partial class System
    {
        /// <summary>An AnsiString's code page: one byte a character, each byte kept as it is (Latin-1).</summary>
        static readonly global::System.Text.Encoding AnsiEncoding = global::System.Text.Encoding.GetEncoding(28591);

        /// <summary>Delphi's string equality: nil and '' are equal.</summary>
        public static bool __op_Equality(string A, string B) { return (A ?? "") == (B ?? ""); }

        public static byte[] StringToByteArray(string S) { return AnsiEncoding.GetBytes(S ?? ""); }

        public static string ByteArrayToString(byte[] Bytes) { return Bytes == null ? "" : AnsiEncoding.GetString(Bytes); }

        /// <summary>An AnsiChar as a string of one character.</summary>
        public static string __op_Implicit(AnsiChar C) { return ByteArrayToString(new[] { C.Value }); }

        /// <summary>The System unit's FloatToStr: 15 significant digits with a point for decimals, whatever the locale (as Val reads it).</summary>
        public static string FloatToStr(double Value) { return Value.ToString("G15", CultureInfo.InvariantCulture); }

        /// <summary>
        /// Val of a float: leading blanks skipped, a point for decimals. Code is 0, or the position (from 1) of the first
        /// character that does not belong to the number, which is then 0.
        /// </summary>
        public static double _ValExt(string S, ref int Code)
        {
            S = S ?? "";
            string T = S.TrimStart(' ');
            const NumberStyles Styles = NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent;
            double Value = 0;
            int Good = T.Length;
            while (Good > 0 && !double.TryParse(T.Substring(0, Good), Styles, CultureInfo.InvariantCulture, out Value))
                Good--;
            Code = Good == T.Length && Good > 0 ? 0 : S.Length - T.Length + Good + 1;
            return Code == 0 ? Value : 0;
        }

        /// <summary>Insert: Source put into S before position Index (from 1; before the first or after the last when out of range).</summary>
        public static void Insert(string Source, ref string S, int Index)
        {
            S = S ?? "";
            S = S.Insert(global::System.Math.Min(global::System.Math.Max(Index, 1), S.Length + 1) - 1, Source ?? "");
        }

        /// <summary>Delete: Count characters of S taken out from position Index (from 1); nothing when Index is out of range.</summary>
        public static void Delete(ref string S, int Index, int Count)
        {
            S = S ?? "";
            if (Index >= 1 && Index <= S.Length && Count > 0)
                S = S.Remove(Index - 1, global::System.Math.Min(Count, S.Length - Index + 1));
        }
    }
}
