using Borland.Delphi;

namespace SSNNumberUnit.Units
{
    /// <summary>
    /// Checks Swedish organisation and personal numbers: their length and their check digit (the last of the ten digits
    /// after the century, by the Luhn rule: the nine before it weighted 2, 1, 2 ..., digit sums added).
    /// </summary>
    [TUnitName("SSNNumberUnit")]
    public sealed class SSNNumberUnit
    {
        /// <summary>
        /// Whether aSsn (digits only, surrounding blanks trimmed off) is a number of the kind; aShowMessage shows the error
        /// when it is not.
        /// </summary>
        public static bool CheckSsn(ref string aSsn, bool aShowMessage, TValidationType aValidationType = TValidationType.vtOrganisationOrPersonNumber)
        {
            aSsn = (aSsn ?? "").Trim();
            bool Result = IsValid(aSsn, aValidationType);
            if (!Result && aShowMessage)
                CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.emsgError, 0, (aValidationType == TValidationType.vtOrganisationOrPersonNumber ? "Felaktigt organisations- eller personnummer: " : "Felaktigt personnummer: ") + aSsn, "", "");
            return Result;
        }

        internal static bool IsValid(string aSsn, TValidationType aValidationType)
        {
            foreach (char C in aSsn)
                if (C < '0' || C > '9')
                    return false;
            if (aSsn.Length != 10 && (aSsn.Length != 12 || aValidationType == TValidationType.ValidatePersonns10))
                return false;
            string Number = aSsn.Substring(aSsn.Length - 10);
            if (aValidationType != TValidationType.vtOrganisationOrPersonNumber)
            {
                int Month = int.Parse(Number.Substring(2, 2));
                if (Month < 1 || Month > 12)
                    return false;
            }
            int Sum = 0;
            for (int I = 0; I < 9; I++)
            {
                int Digit = (Number[I] - '0') * (I % 2 == 0 ? 2 : 1);
                Sum += Digit > 9 ? Digit - 9 : Digit;
            }
            return (10 - Sum % 10) % 10 == Number[9] - '0';
        }
    }
}
