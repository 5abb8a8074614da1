/*
 * Runs a report compile from one entry point. It reads options from an XML parameter string,
 * configures a compiler with the CA and DC address interfaces, compiles without exporting, and
 * then writes RTF or HTML from the compiled documents. Bookmark groups can then be stripped from
 * RTF output when the static flag is set. Option readers fall back to their defaults when a tag is
 * missing, repeated or unparsable.
 */
using System;
using System.IO;
using System.Xml;
using System.Text.RegularExpressions;

namespace Cyvevia.Engines.ReportCompiler
{
    public class ReportCompilerManager
    {

        /// <summary>
        /// Bit flags for interfaceUsed that can be combined with OR, e.g. 17 is iuDC and iuCA
        /// together.
        /// </summary>
        public const int iuDC = 1;
        public const int iuDCLong = 2;
        public const int iuQ = 4;
        public const int iuFE = 8;
        public const int iuCA = 16;

        /// <summary>
        /// Output targets chosen through the CompileTarget element of the extra parameters.
        /// </summary>
        public const int etRTF = 1;
        public const int etHTML = 2;

        /// <summary>
        /// Single shared instance; the constructor is private.
        /// </summary>
        public static ReportCompilerManager INSTANCE = new ReportCompilerManager();
        /// <summary>
        /// When true, bookmark groups are stripped from RTF output after it is written.
        /// </summary>
        public static bool RemoveBookmarks = false;


        public bool CompileFile(String inFile, String outFile, int interfaceUsed, long defRoot,
          String defFormID, long defInstance, String defFieldFormat, long wpDataId, int defaultDivider, string dividerIds, bool useSumFieldAddress,
          string additionlXmlParameters)
        {

            XmlDocument doc = new XmlDocument();
            // With no resolver, external resources referenced by the parameter XML are not
            // fetched.
            doc.XmlResolver = null;
            // The parameter string must be well-formed XML; LoadXml throws otherwise, before
            // anything is compiled.
            doc.LoadXml(additionlXmlParameters);
            bool addXbrl = GetXmlBoolValue(doc, "AddXbrl", false);
            bool highLightXBRL = GetXmlBoolValue(doc, "HighLightXBRL", false);
            int pageNoOffset = GetXmlIntValue(doc, "PageNoOffset", 0);
            int target = GetXmlTargetValue(doc, "CompileTarget", etRTF);

            using (ReportCompiler compiler = new ReportCompiler
            {
              AddXBRL = addXbrl,
              TargetOutput = target,
              WpDataId = wpDataId,
              XmlZipFile = new FileInfo(inFile),
              UseSumFieldAddress = useSumFieldAddress
            })
            {

                compiler.SetDefaultFieldFormat(defFieldFormat, new NumericDivider(defaultDivider, dividerIds));

                // The CA bit must be set, e.g. 17 passes and 1 throws; the DC interface is set
                // below whether or not iuDC is given.
                if ((interfaceUsed & ReportCompilerManager.iuCA) != ReportCompilerManager.iuCA)
                {
                    throw new Exception("Unknown address interface.");
                }
                compiler.SetAddressInterface(new CaCompilerAddress(wpDataId));

                compiler.SetAddressInterface(new DcCompileAddress((int)defRoot, defFormID, (int)defInstance, wpDataId));
                OpenOfficeCompiledDocuments compiledDocs = compiler.CompileWithNoExport();

                AjReport.AjReport m = new AjReport.AjXmlReport(compiledDocs);
                // target is always etRTF or etHTML here, because GetXmlTargetValue maps any other
                // value to the default.
                if (target == etRTF)
                    m.generateOutput(new AjReport.AjRtfOutputer(outFile));
                else if (target == etHTML)
                    m.generateOutput(new AjReport.AjHtmlOutputer(outFile, wpDataId, highLightXBRL, pageNoOffset));
                m = null;

                // Runs after the output file has been written, still inside the using block.
                if (RemoveBookmarks && target == etRTF)
                    RemoveBookmarksParser(outFile);

            }
            return true;
        }

        public static void RemoveBookmarksParser(string rtfFile)
        {
            if(File.Exists(rtfFile))
            {
                // Errors while reading, matching or writing are swallowed, so the file stays as it
                // was written.
                try
                {
                    string filetext = File.ReadAllText(rtfFile);
                    // The non-greedy match stops at the first closing brace, so {\*\bkmkstart
                    // name} becomes {}.
                    string filetextAfter = Regex.Replace(filetext, Regex.Escape("{\\*\\bkmkstart") + "(.*?)" + Regex.Escape("}"), "{}");//this replaces all text between '{\*\bkmkstart' + something(non greedy) + '}' to '{}' empty string.
                    filetextAfter = Regex.Replace(filetextAfter, Regex.Escape("{\\*\\bkmkend") + "(.*?)" + Regex.Escape("}"), "{}");//this replaces all text between '{\*\bkmkend' + something(non greedy) + '}' to '{}' empty string.
                    // The file is rewritten only when at least one group was replaced.
                    if (!filetext.Equals(filetextAfter))
                        File.WriteAllText(rtfFile, filetextAfter);
                }
                catch
                {

                }

            }
        }

        private ReportCompilerManager() { }

        private bool GetXmlBoolValue(XmlDocument xmlDoc, string name, bool defaultValue)
        {
            if (xmlDoc != null)
            {
                XmlNodeList elements = xmlDoc.GetElementsByTagName(name);
                // Exactly one matching element is required; zero or several, or text other than
                // true or false in any case, give the default.
                if (elements.Count == 1)
                {
                    if (elements[0].InnerText.Equals("true", StringComparison.InvariantCultureIgnoreCase))
                    {
                        return true;
                    }
                    else if (elements[0].InnerText.Equals("false", StringComparison.InvariantCultureIgnoreCase))
                    {
                        return false;
                    }
                }
            }
            return defaultValue;
        }

        private int GetXmlIntValue(XmlDocument xmlDoc, string name, int defaultValue)
        {
            if (xmlDoc != null)
            {
                XmlNodeList elements = xmlDoc.GetElementsByTagName(name);
                int value;
                // Negative values fall back to the default, e.g. -1 for PageNoOffset yields 0.
                if (elements.Count == 1 && int.TryParse(elements[0].InnerText, out value) && value >= 0)
                {
                    return value;
                }
            }
            return defaultValue;
        }

        private int GetXmlTargetValue(XmlDocument xmlDoc, string name, int defaultValue)
        {
            // Any integer other than 1 or 2 becomes the default, e.g. 3 yields etRTF.
            int value = GetXmlIntValue(xmlDoc, name, defaultValue);
            if (value == etHTML)
            {
                return etHTML;
            }
            else if (value == etRTF)
            {
                return etRTF;
            }
            return defaultValue;
        }

    }
}
