// Stand-in for the licence certificate reader: it holds no licence certificate, so no product or module is activated.
using System;
using System.Globalization;
using Cyvevia.Utils.Mithrandir;

namespace Cyvevia.Utils.Licence.MithrandirCertificateReader
{
    public class MithrandirCertificateReader : IMithrandirCertificateReader
    {
        public MithrandirCertificateReader(CultureInfo culture, DeployEnvironment environment, string path)
        {
        }

        /// <summary>There is no certificate store to read.</summary>
        public void Init(string[] productNumbers)
        {
        }

        public bool IsApplicationActivated(string productNumber)
        {
            return false;
        }

        public bool HasModule(string moduleNumber)
        {
            return false;
        }

        public string GetCustomerNumber(string productNumber)
        {
            throw NoCertificate(productNumber);
        }

        public string GetUserEmail(string productNumber)
        {
            throw NoCertificate(productNumber);
        }

        public string GetUserFirstName(string productNumber)
        {
            throw NoCertificate(productNumber);
        }

        public string GetUserLastName(string productNumber)
        {
            throw NoCertificate(productNumber);
        }

        public string GetLicenceEntryName(string entryNumber)
        {
            throw NoCertificate(entryNumber);
        }

        public string GetLicenceEntryExpiryDate(string entryNumber)
        {
            throw NoCertificate(entryNumber);
        }

        public int GetLicenceEntryMaxUserCount(string entryNumber)
        {
            throw NoCertificate(entryNumber);
        }

        public int GetLicenceEntryMaxCasesCount(string entryNumber)
        {
            throw NoCertificate(entryNumber);
        }

        private static InvalidOperationException NoCertificate(string number)
        {
            return new InvalidOperationException("No licence certificate for " + number + ".");
        }
    }
}
