using System;

namespace CyveviaHelpersUnit.Units
{
    /// <summary>Unit class of CyveviaHelpersUnit: small helpers of the database units.</summary>
    public sealed class CyveviaHelpersUnit
    {
        /// <summary>
        /// S as a database text of AMinLength..AMaxLength characters: a longer one is cut to
        /// AMaxLength, a shorter one is refused.
        /// </summary>
        public static string GetValidString(string S, int AMinLength, int AMaxLength)
        {
            S = S ?? "";
            if (S.Length < AMinLength)
                throw new ArgumentException("The text must have at least " + AMinLength.ToString() + " characters.", "S");
            return S.Length > AMaxLength ? S.Substring(0, AMaxLength) : S;
        }
    }
}
