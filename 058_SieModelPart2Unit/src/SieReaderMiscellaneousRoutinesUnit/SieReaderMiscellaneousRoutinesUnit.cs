namespace SieReaderMiscellaneousRoutinesUnit.Units
{
    [Borland.Delphi.TUnitName("SieReaderMiscellaneousRoutinesUnit")]
    public static class SieReaderMiscellaneousRoutinesUnit
    {
        /// <summary>
        /// Whether the account id is a number of the balance sheet's classes (BAS: 1 assets, 2 equity and liabilities),
        /// as asked: assets when AAsset, liabilities when ALiability. The model is passed by the callers; its accounts'
        /// types are not read.
        /// </summary>
        public static bool IsValidAssetOrLiabilityAccountNumber(string AAccountId, bool AAsset, bool ALiability, SieModelUnit.TSieModel AModel)
        {
            long Number;
            if (string.IsNullOrEmpty(AAccountId) || !long.TryParse(AAccountId, out Number))
                return false;
            return (AAsset && AAccountId[0] == '1') || (ALiability && AAccountId[0] == '2');
        }
    }
}
