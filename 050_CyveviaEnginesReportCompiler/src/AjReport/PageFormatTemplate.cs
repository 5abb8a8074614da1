/*
 * Holds a named page layout in centimetres: page size, the four page margins, header and footer
 * minimum heights and their spacing, plus a first page number. It only stores values; every
 * property except Name can be changed after construction, and nothing here checks the values.
 */
using System;

namespace Cyvevia.Engines.ReportCompiler.AjReport
{
	/// <summary> Sample design for java template creation
	/// A java template contain header, body and footer.
	/// 
	/// This is a template that make same result for all
	/// pages. This template create for an very simple report.
	/// </summary>
	/// <version>  $Revision: 1.3 $
	/// </version>
	public class PageFormatTemplate
	{
        /// <summary>
        /// Stays at -1 until a caller sets a first page number.
        /// </summary>
        private int firstPageNumber = -1;

		public virtual System.String Name
		{
			get
			{
				return name;
			}
			
		}
		public virtual double PageLeftMarginCm
		{
			get
			{
				return pageLeftMarginCm;
			}
			
			set
			{
				pageLeftMarginCm = value;
			}
			
		}
		public virtual double PageTopMarginCm
		{
			get
			{
				return pageTopMarginCm;
			}
			
			set
			{
				pageTopMarginCm = value;
			}
			
		}
		public virtual double PageRightMarginCm
		{
			get
			{
				return pageRightMarginCm;
			}
			
			set
			{
				pageRightMarginCm = value;
			}
			
		}
		public virtual double PageBottomMarginCm
		{
			get
			{
				return pageBottomMarginCm;
			}
			
			set
			{
				pageBottomMarginCm = value;
			}
			
		}
		public virtual double HeaderMinHeightCm
		{
			get
			{
				return headerMinHeightCm;
			}
			
			set
			{
				headerMinHeightCm = value;
			}
			
		}
		public virtual double HeaderMarginBottomCm
		{
			get
			{
				return headerMarginBottomCm;
			}
			
			set
			{
				headerMarginBottomCm = value;
			}
			
		}
		public virtual double FooterMinHeightCm
		{
			get
			{
				return footerMinHeightCm;
			}
			
			set
			{
				footerMinHeightCm = value;
			}
			
		}
		public virtual double FooterMarginTopCm
		{
			get
			{
				return footerMarginTopCm;
			}
			
			set
			{
				footerMarginTopCm = value;
			}
			
		}
		public virtual double PageHeightCm
		{
			get
			{
				return pageHeightCm;
			}
			
			set
			{
				pageHeightCm = value;
			}
			
		}
		public virtual double PageWidthCm
		{
			get
			{
				return pageWidthCm;
			}
			
			set
			{
				pageWidthCm = value;
			}
			
		}

        public virtual int FirstPagenumber
        {
            get
            {
                return firstPageNumber;
            }

            set
            {
                firstPageNumber = value;
            }
        }

		/// <summary>
		/// Fixed at construction; Name has no setter.
		/// </summary>
		private System.String name;
		/// <summary>
		/// Page size and the header and footer sizes stay at 0 unless they are set through their
		/// properties.
		/// </summary>
		private double pageWidthCm;
		private double pageHeightCm;
		private double pageLeftMarginCm;
		private double pageTopMarginCm;
		private double pageRightMarginCm;
		private double pageBottomMarginCm;
		private double headerMinHeightCm;
		private double headerMarginBottomCm;
		private double footerMinHeightCm;
		private double footerMarginTopCm;
		
		/// <summary>
		/// Margins are set to 0 here, which matches the default of the other double fields, so a
		/// new template describes a zero-sized page until it is configured.
		/// </summary>
		public PageFormatTemplate(System.String name)
		{
			this.name = name;
			pageLeftMarginCm = 0;
			pageTopMarginCm = 0;
			pageRightMarginCm = 0;
			pageBottomMarginCm = 0;
		}
	}
}
