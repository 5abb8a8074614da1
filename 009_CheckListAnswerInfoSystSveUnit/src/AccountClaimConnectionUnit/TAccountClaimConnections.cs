using Borland.Vcl;

namespace AccountClaimConnectionUnit
{
    /// <summary>The account claims a risk is connected to.</summary>
    [Borland.Delphi.TUnitName("AccountClaimConnectionUnit")]
    public interface IAccountClaimConnections
    {
        string MakeShortValueCommaList();
    }

    /// <summary>
    /// The account claims a risk is connected to, as a risk grid keeps them ("accountclaimconnection-str"): a comma
    /// text of the claims, each its short value or a name=value pair of the claim and its short value.
    /// </summary>
    [Borland.Delphi.TUnitName("AccountClaimConnectionUnit")]
    public class TAccountClaimConnections : IAccountClaimConnections
    {
        internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
        internal TStringList FConnections = new TStringList();

        public TAccountClaimConnections(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Connections)
        {
            FAppStorageUnit = AppStorageUnit;
            FConnections.CommaText = Connections ?? "";
        }

        /// <summary>The short values of the claims, joined by commas ("1910,1920").</summary>
        public string MakeShortValueCommaList()
        {
            string Result = "";
            for (int I = 0; I < FConnections.Count; I++)
            {
                string Claim = FConnections.get_Strings(I).Trim();
                int Equals = Claim.IndexOf('=');
                if (Equals >= 0)
                    Claim = Claim.Substring(Equals + 1).Trim();
                if (Claim != "")
                    Result = Result == "" ? Claim : Result + "," + Claim;
            }
            return Result;
        }
    }
}
