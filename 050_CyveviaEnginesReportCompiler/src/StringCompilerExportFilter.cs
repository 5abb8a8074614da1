/*
 * Export filter that keeps a target file; export returns without writing anything, because the
 * exception it raises is caught inside it.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Ionic.Zip;

namespace Cyvevia.Engines.ReportCompiler
{
    class StringCompilerExportFilter : CompilerExportFilterInterface
    {

        internal System.IO.FileInfo outFile;

        /// <summary>
        /// Stores the target file supplied by the caller.
        /// </summary>
        public StringCompilerExportFilter(System.IO.FileInfo f)
        {
            outFile = f;
        }

        virtual public void export(OpenOfficeCompiledDocuments compiledDocs)
        {


            try
            {

                throw new Exception("StringCompilerExportFilter.export: Metod not implemented.");


            }
            catch (Exception)
            {

            }
        }
    }
}
