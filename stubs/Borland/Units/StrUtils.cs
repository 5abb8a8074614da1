// Stand-in for Borland.Vcl.Units.StrUtils: the Delphi StrUtils routines the units call.
using System;

namespace Borland.Vcl.Units
{
    public sealed partial class StrUtils
    {
        /// <summary>All occurrences of AFromText in AText replaced, case-sensitively.</summary>
        public static string ReplaceStr(string AText, string AFromText, string AToText)
        {
            if (string.IsNullOrEmpty(AText) || string.IsNullOrEmpty(AFromText))
                return AText ?? "";
            return AText.Replace(AFromText, AToText ?? "");
        }

        /// <summary>The 1-based position of SubStr in S at or after Offset (1-based); 0 when not found or Offset is out of range.</summary>
        public static int PosEx(string SubStr, string S, int Offset = 1)
        {
            if (string.IsNullOrEmpty(SubStr) || S == null || Offset < 1 || Offset > S.Length)
                return 0;
            return S.IndexOf(SubStr, Offset - 1, StringComparison.Ordinal) + 1;
        }

        /// <summary>Whether AText holds ASubText (case-sensitive).</summary>
        public static bool AnsiContainsStr(string AText, string ASubText)
        {
            return (AText ?? "").IndexOf(ASubText ?? "", StringComparison.Ordinal) >= 0;
        }

        public static string IfThen(bool AValue, string ATrue, string AFalse)
        {
            return AValue ? ATrue : AFalse;
        }

        /// <summary>The first ACount characters of AText (all of it when shorter, "" when ACount is 0 or less).</summary>
        public static string LeftStr(string AText, int ACount)
        {
            AText = AText ?? "";
            if (ACount <= 0)
                return "";
            return ACount >= AText.Length ? AText : AText.Substring(0, ACount);
        }
    }
}
