/*
 * Groups one named page's content: a format template plus header and footer XML elements, which
 * callers assign after construction through the properties.
 */
using System.Xml;
using System.Windows.Forms;

namespace Cyvevia.Engines.ReportCompiler.AjReport
{
	internal class PageContent
	{
		string name;
		PageFormatTemplate pageFormatTemplate;
		XmlElement header;
		XmlElement footer;
		
		public virtual string Name {
			get { return name; }
		}
		
		public virtual PageFormatTemplate PageFormatTemplate {
			get { return pageFormatTemplate; }
			set { pageFormatTemplate = value; }
		}
		
		public virtual XmlElement Header {
			get { return header; }
			set { header = value; }
		}
		
		public virtual XmlElement Footer {
			get { return footer; }
			set { footer = value; }
		}
		
		/// <summary>
		/// The name is set only here; template, header and footer stay null until their setters are
		/// called.
		/// </summary>
		public PageContent (string name)
		{
			this.name = name;
		}
	}
}
