/*
 * Turns command-line arguments into an XML summary of which products are licensed. The constructor
 * parses the output path, product numbers, module numbers and an optional culture, then creates
 * and initialises the certificate reader mcr with the product numbers. GenerateLicenseData queries
 * mcr for each product and module and saves the result to the output path. It depends on the
 * constructor having already initialised mcr.
 */
using Cyvevia.Utils.Licence.LicenceManager;
using Cyvevia.Utils.Licence.MithrandirCertificateReader;
using Cyvevia.Utils.Mithrandir;
using System;
using System.Collections.Generic;
using System.Diagnostics;

using System.Xml;

namespace Cyvevia.Utils.Licence.LicenceManagerLauncher
{
    public class ProductLicensDataGenerator
    {
        private string resultFileName;
        private string[] productNumbers;
        private string[] moduleNumbers;
        private List<string> activatedProductNumbers = new List<string>();

        private IMithrandirCertificateReader mcr;

        /// <summary>
        /// Parsing must come first because productNumbers feeds mcr.Init at the end. A "-ci"
        /// argument picks the culture, e.g. "-ci en-US" becomes "en-US". If several are given, the
        /// last one wins, and a name CultureInfo rejects makes construction throw.
        /// </summary>
        public ProductLicensDataGenerator(string[] args)
        {
            Trace.TraceInformation("ProductLicensDataGenerator BEGIN");
            parseCommandLine(args);

            // default language
            var ciString = "sv-SE";
            foreach (string argument in args)
            {
                Trace.TraceInformation("Args: " + argument.ToString());
                if (argument.StartsWith("-ci")) { 
                    ciString = argument.Replace("-ci", string.Empty).Trim();
                } 
            }

            Trace.TraceInformation("ProductLicensDataGenerator - (language) ciString: " + ciString);
            var ci = new System.Globalization.CultureInfo(ciString);
            Trace.TraceInformation("ProductLicensDataGenerator - (after new CultureInfo)");

            mcr = new MithrandirCertificateReader.MithrandirCertificateReader(ci, DeployEnvironment.SERVICE, "");
            Trace.TraceInformation("ProductLicensDataGenerator - (after new MithrandirCertificateReader)");

            mcr.Init(productNumbers);
            Trace.TraceInformation("ProductLicensDataGenerator END");
        }

        /// <summary>
        /// Parses a command line argument for the syntax -getLicenseInformation:Result.xml, 99999 , 99722, 11
        /// </summary>
        /// <param name="args"></param>
        private void parseCommandLine(string[] args)
        {
            // With more than two arguments, args[2] and args[3] hold the -productNumbers: and
            // -moduleNumbers: lists and args[1] is not read, so at least four arguments are
            // needed. Otherwise args[1] is a single comma list whose first entry is the product
            // and whose remaining entries are modules.
            Trace.TraceInformation("parseCommandLine: Parsing the command line arguments...");
            resultFileName = args[0].Replace("-getLicenseInformation:", string.Empty);
            Trace.TraceInformation("parseCommandLine: Resulting file name: {0}", resultFileName);

            if (args.Length > 2)
            {
                Trace.TraceInformation("parseCommandLine: New cmd arg format detected.");
                // Split(',') keeps empty entries, so "-moduleNumbers:" with nothing after it
                // yields one empty string, not an empty array.
                productNumbers = args[2].Replace("-productNumbers:", string.Empty).Split(',');
                moduleNumbers = args[3].Replace("-moduleNumbers:", string.Empty).Split(',');
            }
            else
            {
                Trace.TraceInformation("parseCommandLine: Old cmd arg format detected.");
                // Example: "99999,99722,11" gives products ["99999"] and modules ["99722","11"],
                // while "99999" alone gives an empty module array. Empty entries are dropped, and
                // at least one entry must remain or indexing [0] throws.
                var productAndModuleNumbers = args[1].Split(new string[] { ","}, StringSplitOptions.RemoveEmptyEntries);
                productNumbers = new string[] { productAndModuleNumbers[0] };
                moduleNumbers = new string[productAndModuleNumbers.Length - 1];
                if (productAndModuleNumbers.Length > 1) Array.Copy(productAndModuleNumbers, 1, moduleNumbers, 0, productAndModuleNumbers.Length - 1);
            }

            Trace.TraceInformation("parseCommandLine: Product numbers: {0}", string.Join(",", productNumbers));
            Trace.TraceInformation("parseCommandLine: Module numbers: {0}", string.Join(",", moduleNumbers));

            Trace.TraceInformation("parseCommandLine: Parsing the command line arguments done.");
        }

        /// <summary>
        /// The root's activated attribute is bool.ToString, so it reads True or False. Customer,
        /// user and application details are added only when some product is activated, but the file
        /// is written in both cases. Exceptions from the reader or from Save propagate; otherwise
        /// the result is true.
        /// </summary>
        public bool GenerateLicenseData()
        {
            Trace.TraceInformation("Start generating license data...");

            XmlDocument doc = new XmlDocument();
            XmlElement productLicenseData = doc.AppendChild(doc.CreateElement("productLicenseData")) as XmlElement;

            bool isActivated = false;
            foreach (string productNumber in productNumbers)
            {
                Trace.TraceInformation("Checking product number: {0}", productNumber);
                // Every product is checked. activatedProductNumbers keeps input order, and its
                // first entry supplies the customer and user attributes.
                if (mcr.IsApplicationActivated(productNumber))
                {
                    isActivated = true;
                    activatedProductNumbers.Add(productNumber);
                    Trace.TraceInformation("Product number {0} is activated.", productNumber);
                }
                else
                {
                    Trace.TraceInformation("Product number {0} NOT activated.", productNumber);
                }
            }
            productLicenseData.SetAttribute("activated", isActivated.ToString());
            Trace.TraceInformation("Activated: {0}", isActivated);

            if (isActivated)
            {
                productLicenseData.SetAttribute("customerNumber", mcr.GetCustomerNumber(activatedProductNumbers[0]));

                productLicenseData.SetAttribute("userEmail", mcr.GetUserEmail(activatedProductNumbers[0]));
                productLicenseData.SetAttribute("userFirstName", mcr.GetUserFirstName(activatedProductNumbers[0]));
                productLicenseData.SetAttribute("userLastName", mcr.GetUserLastName(activatedProductNumbers[0]));


                XmlElement application = productLicenseData.AppendChild(doc.CreateElement("application")) as XmlElement;
                Trace.TraceInformation("Number of active products: {0}", activatedProductNumbers.Count);
                // With one activated product, its own licence entry is copied. With several, the
                // application name is empty, both limits are written as 1, and the expiry is the
                // latest among them.
                if (activatedProductNumbers.Count == 1)
                {
                    application.SetAttribute("applicationName", mcr.GetLicenceEntryName(activatedProductNumbers[0]));
                    application.SetAttribute("experiationDate", mcr.GetLicenceEntryExpiryDate(activatedProductNumbers[0]));
                    application.SetAttribute("maxUserCount", mcr.GetLicenceEntryMaxUserCount(activatedProductNumbers[0]).ToString());
                    application.SetAttribute("maxCasesCount", mcr.GetLicenceEntryMaxCasesCount(activatedProductNumbers[0]).ToString());
                }
                else
                {
                    application.SetAttribute("applicationName", "");
                    DateTime lastExpiryDate = DateTime.MinValue;
                    foreach (var actPN in activatedProductNumbers)
                    {
                        // Each expiry string must match yyyy-MM-dd exactly or ParseExact throws.
                        // Starting from DateTime.MinValue means the first real date always
                        // replaces it, and the loop keeps the maximum.
                        DateTime thisExpiryDate = DateTime.ParseExact(mcr.GetLicenceEntryExpiryDate(actPN), "yyyy-MM-dd", null);
                        Trace.TraceInformation("Product {0} expires {1}", actPN, thisExpiryDate.ToString());
                        if (thisExpiryDate > lastExpiryDate)
                        {
                            Trace.TraceInformation("Selecting experation date: {0}.", thisExpiryDate);
                            lastExpiryDate = thisExpiryDate;
                        }
                    }
                    application.SetAttribute("experiationDate", lastExpiryDate.ToString("yyyy-MM-dd"));
                    application.SetAttribute("maxUserCount", "1");
                    application.SetAttribute("maxCasesCount", "1");
                }
                if(moduleNumbers.Length != 0) // same as moduleNumbers.Length > 0
                {
                    // Modules are looked up by module number alone, not per product, and only
                    // those HasModule accepts get an element; an empty modules element is still
                    // written if none qualify.
                    XmlElement modules = application.AppendChild(doc.CreateElement("modules")) as XmlElement;
                    foreach (string moduleNumber in moduleNumbers)
                    {
                        if (mcr.HasModule(moduleNumber))
                        {
                            Trace.TraceInformation("Active module: {0}", moduleNumber);
                            XmlElement module = modules.AppendChild(doc.CreateElement("module")) as XmlElement;
                            module.SetAttribute("moduleCode", moduleNumber);
                            module.SetAttribute("moduleName", mcr.GetLicenceEntryName(moduleNumber));
                            module.SetAttribute("experiationDate", mcr.GetLicenceEntryExpiryDate(moduleNumber));
                            module.SetAttribute("maxUserCount", mcr.GetLicenceEntryMaxUserCount(moduleNumber).ToString());
                            module.SetAttribute("maxCasesCount", mcr.GetLicenceEntryMaxCasesCount(moduleNumber).ToString());
                        }
                    }
                }
            }

            // Save the result
            doc.Save(resultFileName);

            Trace.TraceInformation("Done generating license data.");

            return true;
        }
    }
}
