/*
 * Exercises the report compiler end to end on small packages built in code. Each compiling test
 * zips a content.xml and a styles.xml into its own temporary directory, fills a DcData and hands
 * it to the static DcCompileAddress.DataAPI. It then compiles without export and reads the
 * paragraphs back with XPath. Other tests drive the condition evaluator, the RTF bookmark
 * stripper, the compile-file entry point and the export filter directly. xUnit builds a new
 * instance per test, so the constructor and Dispose give each test a fresh directory and remove it
 * with everything inside.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using Cyvevia.Engines.ReportCompiler;
using Ionic.Zip;
using Xunit;

namespace Cyvevia.Engines.ReportCompiler.Tests
{
    public class ReportCompilerTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public ReportCompilerTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// A minimal styles part with one paragraph style and one page master, reused by every
        /// package in this class.
        /// </summary>
        private const string Styles =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
            "<office:document-styles xmlns:office=\"http://openoffice.org/2000/office\" xmlns:style=\"http://openoffice.org/2000/style\" xmlns:text=\"http://openoffice.org/2000/text\" xmlns:fo=\"http://www.w3.org/1999/XSL/Format\">" +
            "<office:styles><style:style style:name=\"Standard\" style:family=\"paragraph\"><style:properties style:font-name=\"Arial\" fo:font-size=\"12pt\"/></style:style></office:styles>" +
            "<office:automatic-styles><style:page-master style:name=\"pm1\"><style:properties fo:page-width=\"20.999cm\" fo:page-height=\"29.699cm\" fo:margin-top=\"2cm\" fo:margin-bottom=\"2cm\" fo:margin-left=\"2cm\" fo:margin-right=\"2cm\"/></style:page-master></office:automatic-styles>" +
            "<office:master-styles><style:master-page style:name=\"Standard\" style:page-master-name=\"pm1\"/></office:master-styles>" +
            "</office:document-styles>";

        private const string Content =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
            "<office:document-content xmlns:office=\"http://openoffice.org/2000/office\" xmlns:style=\"http://openoffice.org/2000/style\" xmlns:text=\"http://openoffice.org/2000/text\" xmlns:fo=\"http://www.w3.org/1999/XSL/Format\">" +
            "<office:automatic-styles/>" +
            "<office:body><text:p text:style-name=\"Standard\">Hello report</text:p><text:p text:style-name=\"Standard\">Second {line}</text:p></office:body>" +
            "</office:document-content>";

        /// <summary>
        /// Writes a plain package with no compiler markup, for tests that only need a readable
        /// template.
        /// </summary>
        private string Template()
        {
            string path = Path.Combine(dir, "template.sxw");
            using (ZipFile zip = new ZipFile())
            {
                zip.AddEntry("content.xml", Content);
                zip.AddEntry("styles.xml", Styles);
                zip.Save(path);
            }
            return path;
        }

        /// <summary>
        /// Content with compiler markup in the c namespace: a name field, two sections gated on the
        /// sign of profit, a section that loops over every B2 instance and sums field 3 under ref
        /// s, a hide-empty section over field 9, and a total of s.
        /// </summary>
        private const string Fields =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
            "<office:document-content xmlns:office=\"http://openoffice.org/2000/office\" xmlns:text=\"http://openoffice.org/2000/text\" xmlns:c=\"urn:compiler\">" +
            "<office:body>" +
            "<text:p>Name: <c:field><c:address id=\"name\" kind=\"DC\" form=\"B1\" instance=\"0\" row=\"-1\" field=\"1\"/></c:field></text:p>" +
            "<c:section condition=\"[profit] &gt; 0\"><c:content><text:p>Profit <c:field><c:address id=\"profit\" kind=\"DC\" form=\"B1\" instance=\"0\" row=\"-1\" field=\"2\"/><c:format min-dec=\"0\" max-dec=\"0\"/></c:field></text:p></c:content></c:section>" +
            "<c:section condition=\"[profit] &lt; 0\"><c:content><text:p>Loss</text:p></c:content></c:section>" +
            "<c:section><c:loop><c:address kind=\"DC\" form=\"B2\" instance=\"-1\" row=\"-1\" field=\"-1\"/></c:loop>" +
            "<c:content><text:p>Row <c:field sum-ref=\"s\"><c:address kind=\"DC\" form=\"B2\" instance=\"-1\" row=\"-1\" field=\"3\"/><c:format min-dec=\"0\" max-dec=\"0\"/></c:field></text:p></c:content></c:section>" +
            "<c:section hide-empty=\"on\"><c:content><text:p>Note <c:field><c:address kind=\"DC\" form=\"B1\" instance=\"0\" row=\"-1\" field=\"9\"/></c:field></text:p></c:content></c:section>" +
            "<text:p>Total <c:sum ref=\"s\"><c:format min-dec=\"0\" max-dec=\"0\"/></c:sum></text:p>" +
            "</office:body></office:document-content>";

        [Fact]
        public void CompileWithNoExport_FillsFieldsSectionsLoopsAndSums()
        {
            string path = Path.Combine(dir, "fields.sxw");
            using (ZipFile zip = new ZipFile())
            {
                zip.AddEntry("content.xml", Fields);
                zip.AddEntry("styles.xml", Styles);
                zip.Save(path);
            }
            DcData data = new DcData();
            // A profit of 1500 makes the first condition true and the second false. B2 instances 0
            // and 1 give rows 10 and 32, so the sum is 42. Field 9 is never set, so the note
            // section is hidden.
            data.Set("B1", 0, "1", "Exempel AB");
            data.Set("B1", 0, "2", 1500.0);
            data.Set("B2", 0, "3", 10.0);
            data.Set("B2", 1, "3", 32.0);
            // DataAPI is static, so the compiler reads whatever was assigned last; each compiling
            // test sets it again right before compiling.
            DcCompileAddress.DataAPI = data;

            OpenOfficeCompiledDocuments docs;
            using (ReportCompiler compiler = new ReportCompiler { XmlZipFile = new FileInfo(path) })
            {
                compiler.SetAddressInterface(new DcCompileAddress(1, "B1", 0, 7));
                docs = compiler.CompileWithNoExport();
            }

            XmlNamespaceManager ns = new XmlNamespaceManager(docs.Content.NameTable);
            ns.AddNamespace("text", "http://openoffice.org/2000/text");
            string[] paragraphs = docs.Content.SelectNodes("//text:p", ns).Cast<XmlNode>().Select(n => n.InnerText).ToArray();
            // The Loss and Note paragraphs are absent: Loss fails its condition and Note's only
            // field is empty.
            Assert.Equal(new[] { "Name: Exempel AB", "Profit 1500", "Row 10", "Row 32", "Total 42" }, paragraphs);
        }

        [Fact]
        public void CompileWithNoExport_AFieldWithAnExplicitRowReadsThatRow()
        {
            string path = Path.Combine(dir, "row.sxw");
            using (ZipFile zip = new ZipFile())
            {
                // Prepends a paragraph whose address names row 2 explicitly; the rest of the
                // Fields markup stays, so this paragraph comes first.
                zip.AddEntry("content.xml", Fields.Replace("<office:body>", "<office:body><text:p>Second <c:field><c:address kind=\"DC\" form=\"B3\" instance=\"0\" row=\"2\" field=\"4\"/></c:field></text:p>"));
                zip.AddEntry("styles.xml", Styles);
                zip.Save(path);
            }
            DcData data = new DcData();
            // The value is stored under 0-based row 1 while the template names row 2, and the test
            // expects the compiler to find it there.
            data.Set("B3", 0, "4", 1, "second row");
            DcCompileAddress.DataAPI = data;

            OpenOfficeCompiledDocuments docs;
            using (ReportCompiler compiler = new ReportCompiler { XmlZipFile = new FileInfo(path) })
            {
                compiler.SetAddressInterface(new DcCompileAddress(1, "B1", 0, 7));
                docs = compiler.CompileWithNoExport();
            }

            XmlNamespaceManager ns = new XmlNamespaceManager(docs.Content.NameTable);
            ns.AddNamespace("text", "http://openoffice.org/2000/text");
            // SelectSingleNode returns the first paragraph in document order, which is the one
            // prepended above.
            Assert.Equal("Second second row", docs.Content.SelectSingleNode("//text:p", ns).InnerText);
        }

        [Fact]
        public void CompileFile_WithoutTheCaInterfaceBit_Throws()
        {
            // Assert.Throws demands exactly Exception, not a subclass; the interface argument
            // passed here is iuDC alone.
            Assert.Throws<Exception>(() => ReportCompilerManager.INSTANCE.CompileFile(Template(), Path.Combine(dir, "out.rtf"),
                ReportCompilerManager.iuDC, 1, "B1", 0, "", 7, 0, "", false, "<Options/>"));
        }

        [Fact]
        public void RemoveBookmarksParser_StripsBookmarkGroups()
        {
            string rtf = Path.Combine(dir, "b.rtf");
            // A single bookmark start group and end group surround the word Text.
            File.WriteAllText(rtf, "{\\rtf1 {\\*\\bkmkstart mark1}Text{\\*\\bkmkend mark1}\\par}");

            ReportCompilerManager.RemoveBookmarksParser(rtf);

            // The bookmark control words and names are removed, but their enclosing braces remain
            // as empty groups.
            Assert.Equal("{\\rtf1 {}Text{}\\par}", File.ReadAllText(rtf));
        }

        [Fact]
        public void ConditionLanguage_EvaluatesComparisonsAndArithmetic()
        {
            CompilerExpressionEvaluator evaluator = new CompilerExpressionEvaluator();
            using (ReportCompiler compiler = new ReportCompiler())
            {
                CompilerEnvironmentList env = new CompilerEnvironmentList();
                // Covers precedence with parentheses, string equality, a unary minus after an
                // operator, and a plain Exception when a number is added to a string.
                Assert.True(evaluator.parseExpression(compiler, env, "(1 + 2) * 3 = 9"));
                Assert.False(evaluator.parseExpression(compiler, env, "'abc' = 'abd'"));
                Assert.True(evaluator.parseExpression(compiler, env, "3 * -2 < 0"));
                Assert.Throws<Exception>(() => evaluator.parseExpression(compiler, env, "1 + 'a'"));
            }
        }

        [Fact]
        public void ConditionLanguage_ReadsADotDecimalWhereTheCultureUsesAComma()
        {
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Swedish culture writes decimals with a comma, so a culture-bound parse would misread
            // 1.5; the literal must still mean one and a half.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("sv-SE");
            try
            {
                using (ReportCompiler compiler = new ReportCompiler())
                {
                    Assert.True(new CompilerExpressionEvaluator().parseExpression(compiler, new CompilerEnvironmentList(), "1.5 * 2 = 3"));
                }
            }
            finally
            {
                // Restored in finally, so a failed assertion cannot leave the thread on the other
                // culture for later tests.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ConditionLanguage_RefusesAConditionEndingInAComparison()
        {
            using (ReportCompiler compiler = new ReportCompiler())
            {
                // Runs on a pool thread, so a parser that loops on the dangling operator fails the
                // ten-second wait instead of hanging the run. Record.Exception returns the thrown
                // exception or null.
                System.Threading.Tasks.Task<Exception> run = System.Threading.Tasks.Task.Run(() => Record.Exception(() => new CompilerExpressionEvaluator().parseExpression(compiler, new CompilerEnvironmentList(), "1 <")));
                Assert.True(run.Wait(10000));
                // An exception of any type passes; only a normal return fails.
                Assert.NotNull(run.Result);
            }
        }

        [Fact]
        public void OpenOfficeExportFilter_WritesBothDocumentsIntoTheZip()
        {
            // The documents as the compiler gives them: read from a template package, whose pictures go along.
            string template = Template();
            // Arbitrary bytes that only need to come back byte for byte.
            byte[] logo = { 0x89, 0x50, 0x4E, 0x47, 1, 2, 3 };
            using (ZipFile zip = ZipFile.Read(template))
            {
                zip.AddEntry("Pictures/logo.png", logo);
                // Save with no path writes back into the file that Read opened, so the template
                // now carries the picture.
                zip.Save();
            }
            OpenOfficeCompiledDocuments docs = new OpenOfficeCompiledDocuments(template);
            // The marker attribute proves the exported content is the edited document and not a
            // fresh copy of the template.
            docs.Content.DocumentElement.SetAttribute("marker", "changed");
            // Text outside ASCII reads back as written (the documents declare UTF-8).
            docs.Content.GetElementsByTagName("text:p")[0].InnerText = "Årsredovisning för Bolaget, Göteborg";
            string path = Path.Combine(dir, "exported.sxw");

            // The exported package is read back with the same class that loaded the template.
            new OpenOfficeExportFilter(new FileInfo(path)).export(docs);

            OpenOfficeCompiledDocuments read = new OpenOfficeCompiledDocuments(path);
            Assert.Equal("changed", read.Content.DocumentElement.GetAttribute("marker"));
            Assert.Equal("Årsredovisning för Bolaget, Göteborg", read.Content.GetElementsByTagName("text:p")[0].InnerText);
            Assert.Equal("document-styles", read.Styles.DocumentElement.LocalName);
            using (ZipFile zip = ZipFile.Read(path))
            using (MemoryStream picture = new MemoryStream())
            {
                // The test never touches the picture after loading, so it must have been carried
                // over from the template package.
                zip["Pictures/logo.png"].Extract(picture);
                Assert.Equal(logo, picture.ToArray());
            }
        }

        [Fact]
        public void CompileWithNoExport_SecElementsLoopOverTheirAddressAndHideEmptyInstances()
        {
            string path = Path.Combine(dir, "sec.sxw");
            using (ZipFile zip = new ZipFile())
            {
                // Markup without the c namespace: an addresses list whose entry 0 covers all B2
                // instances, a sec that loops over it through the [0] reference and drops
                // instances whose fields are all empty, and a sec whose condition is false.
                zip.AddEntry("content.xml",
                    "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
                    "<office:document-content xmlns:office=\"http://openoffice.org/2000/office\" xmlns:text=\"http://openoffice.org/2000/text\">" +
                    "<office:body><addresses><address id=\"0\" kind=\"DC\" form=\"B2\" instance=\"-1\" row=\"-1\" field=\"-1\"/></addresses>" +
                    "<sec loop-addr-ref=\"[0]\" condition=\"\" anything-in-fields=\"on\"><text:p>Row <field><address kind=\"DC\" form=\"B2\" instance=\"-1\" row=\"-1\" field=\"3\"/><format min-dec=\"0\" max-dec=\"0\"/></field></text:p></sec>" +
                    "<sec condition=\"1 &gt; 2\"><text:p>Never</text:p></sec>" +
                    "</office:body></office:document-content>");
                zip.AddEntry("styles.xml", Styles);
                zip.Save(path);
            }
            DcData data = new DcData();
            data.Set("B2", 0, "3", 10.0);
            // Instance 1 has only field 4, so its field 3 is empty and anything-in-fields drops
            // it; instances 0 and 2 print 10 and 32.
            data.Set("B2", 1, "4", "other field only");
            data.Set("B2", 2, "3", 32.0);
            DcCompileAddress.DataAPI = data;

            OpenOfficeCompiledDocuments docs;
            using (ReportCompiler compiler = new ReportCompiler { XmlZipFile = new FileInfo(path) })
            {
                compiler.SetAddressInterface(new DcCompileAddress(1, "B1", 0, 7));
                docs = compiler.CompileWithNoExport();
            }

            XmlNamespaceManager ns = new XmlNamespaceManager(docs.Content.NameTable);
            ns.AddNamespace("text", "http://openoffice.org/2000/text");
            Assert.Equal(new[] { "Row 10", "Row 32" }, docs.Content.SelectNodes("//text:p", ns).Cast<XmlNode>().Select(n => n.InnerText).ToArray());
            // All sec wrappers are gone from the output, not only the false one.
            Assert.Empty(docs.Content.GetElementsByTagName("sec"));
        }
    }
}
