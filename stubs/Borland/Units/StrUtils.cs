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
    }
}
