/*
 * Contract for filters that export a set of compiled documents.
 */
using System.Windows.Forms;

namespace Cyvevia.Engines.ReportCompiler
{
    interface CompilerExportFilterInterface
    {
        void export(OpenOfficeCompiledDocuments compiledDocs);
    }
}
