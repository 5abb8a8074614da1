// Stand-in for the licence certificate reader's interface: the queries the launcher makes.
namespace Cyvevia.Utils.Licence.MithrandirCertificateReader
{
    public interface IMithrandirCertificateReader
    {
        void Init(string[] productNumbers);

        bool IsApplicationActivated(string productNumber);

        bool HasModule(string moduleNumber);

        string GetCustomerNumber(string productNumber);

        string GetUserEmail(string productNumber);

        string GetUserFirstName(string productNumber);

        string GetUserLastName(string productNumber);

        string GetLicenceEntryName(string entryNumber);

        string GetLicenceEntryExpiryDate(string entryNumber);

        int GetLicenceEntryMaxUserCount(string entryNumber);

        int GetLicenceEntryMaxCasesCount(string entryNumber);
    }
}
