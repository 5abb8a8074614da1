/*
 * Report implementation that hands header, footer and body rendering to an XmlToAjReport transform
 * built around this report and the compiled documents; each override passes its argument on
 * unchanged.
 */
using System;

namespace Cyvevia.Engines.ReportCompiler.AjReport
{
	public class AjXmlReport:AjReport
	{
        /// <summary>
        /// Write-only; the owner is passed straight to the transform.
        /// </summary>
        public virtual ResourceOwnerInterface ResourceOwner
        {
            set
            {
                this.transform.ResourceOwner = value;
            }
        }

        internal XmlToAjReport transform;

        public AjXmlReport(OpenOfficeCompiledDocuments compiledDocs)
        {
            this.transform = new XmlToAjReport(this, compiledDocs);
        }

        public override void  header(bool firstPage)
        {
            transform.header(firstPage);
        }

        public override void  header(System.String sectionId)
        {
            transform.header(sectionId);
        }

        public override void  footer(bool firstPage)
        {
            transform.footer(firstPage);
        }

        public override void  footer(System.String sectionId)
        {
            transform.footer(sectionId);
        }

        public override void  body()
        {
            transform.body();
        }
	}
}
