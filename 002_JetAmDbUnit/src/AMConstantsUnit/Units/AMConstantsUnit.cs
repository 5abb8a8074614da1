namespace AMConstantsUnit.Units
{
    /// <summary>
    /// Unit class of AMConstantsUnit: the names of the Balances table's 18 period columns of each
    /// kind (Credit1..Credit18, Debit1..Debit18, Unknown1..Unknown18), index 0 for period 1.
    /// </summary>
    public sealed class AMConstantsUnit
    {
        public static readonly string[] CreditFieldArray = FieldArray("Credit");
        public static readonly string[] DebitFieldArray = FieldArray("Debit");
        public static readonly string[] UnknownFieldArray = FieldArray("Unknown");

        static string[] FieldArray(string Prefix)
        {
            string[] Result = new string[18];
            for (int I = 0; I < 18; I++)
                Result[I] = Prefix + (I + 1).ToString();
            return Result;
        }
    }
}
