/*
 * Lays out one report page from header, body and footer lists of printable objects, plus optional
 * first-page header and footer lists. print has the parent report draw borders and background,
 * then moves the graphics origin for each section in turn: the top bound for the header, below the
 * header size for the body, and above the bottom bound for the footer. Each object draws itself
 * and returns the height it used, so the next object is placed below it.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;

using Graphics = System.Drawing.Graphics;
using Rectangle = System.Drawing.Rectangle;
using PageSettings = System.Drawing.Printing.PageSettings;
using Matrix = System.Drawing.Drawing2D.Matrix;
using Image = System.Drawing.Image;

namespace Cyvevia.Engines.ReportCompiler.AjReport
{
	public class AjPage : AjPrintable {
		/// <summary>
		/// Added to any nonzero header or footer size, which pushes the body and footer origins 2
		/// units further from the header and footer.
		/// </summary>
		private static readonly double additionalHeadFootHeightDPI = 2;
		private ArrayList header;
		private ArrayList body;

		private ArrayList footer;
		private bool useDifferentHeaderFooterOnFirstPage = false;
		private ArrayList headerFirstPage = null;
		private ArrayList footerFirstPage = null;
		private double headerBottomMarginCm = 0.5;
		private double footerTopMarginCm = 0.5;
		private double headerMinHeightCm = 1;
		private double footerMinHeightCm = 1;
		/// <summary>
		/// Set from outside through its property; while it stays 0, the default minimum plus margin
		/// is larger, so the size getters use that sum.
		/// </summary>
		private double footerCalculatedHeightCm;
		private double headerCalculatedHeightCm;
		public int pageNo;
		public int noOfPages;
		protected internal AjReport parentReport;
		public int FirstPagenumber = -1;

		public virtual double HeaderBottomMarginCm
		{
			get
			{
				return headerBottomMarginCm;
			}
		
			set
			{
				headerBottomMarginCm = value;
			}
		
		}
		
		public virtual double HeaderBottomMarginDpi
		{
			get
			{
				return AjPaperSize.getDpiFromCm(headerBottomMarginCm);
			}
		
		}
		
		public virtual double FooterTopMarginCm
		{
			get
			{
				return footerTopMarginCm;
			}
		
			set
			{
				footerTopMarginCm = value;
			}
		
		}
		
		public virtual double FooterTopMarginDpi
		{
			get
			{
				return AjPaperSize.getDpiFromCm(footerTopMarginCm);
			}
		
		}
		
		public virtual double HeaderSizeWithMarginDpi
		{
			get
			{
				// Only the main header list is checked. Example: the defaults 1 cm + 0.5 cm = 1.5
				// cm beat a calculated 1.2 cm, giving 1.5 / 2.54 * 72 ≈ 42.52 + 2 = 44.52. A
				// calculated 2 cm wins instead and gives 56.69 + 2 = 58.69, with no margin added
				// again.
				if (header != null && header.Count > 0)
				{
					if (headerMinHeightCm + headerBottomMarginCm > headerCalculatedHeightCm)
					{
						return AjPaperSize.getDpiFromCm(headerMinHeightCm + headerBottomMarginCm) + additionalHeadFootHeightDPI;
					}
					else
					{
						//adding 2 dpi seems to be the optimal solution for preventing a page break between head, margin and body
						return AjPaperSize.getDpiFromCm(headerCalculatedHeightCm) + additionalHeadFootHeightDPI;
					}
				}
				return 0;
			}
		
		}
		
		public virtual double FooterSizeWithMarginDpi
		{
			get
			{
				// Same rule as the header size; print subtracts this value from the bottom bound
				// to place the footer.
				if (footer != null && footer.Count > 0)
				{
					if (footerMinHeightCm + footerTopMarginCm > footerCalculatedHeightCm)
					{
						return AjPaperSize.getDpiFromCm(footerMinHeightCm + footerTopMarginCm) + additionalHeadFootHeightDPI;
					}
					else
					{
						//adding 2 dpi seems to be the optimal solution for preventing a page break between head, margin and body
						return AjPaperSize.getDpiFromCm(footerCalculatedHeightCm) + additionalHeadFootHeightDPI;
					}
				}
				return 0;
			}
		
		}
		
		public virtual bool UseDifferentHeaderFooterOnFirstPage
		{
			get
			{
				return useDifferentHeaderFooterOnFirstPage;
			}

			set
			{
				useDifferentHeaderFooterOnFirstPage = value;
				// Turning the flag on always swaps in new empty first-page lists and drops earlier
				// items. Turning it off makes HeaderFirstPage and FooterFirstPage return null.
				if (value == true)
				{
					headerFirstPage = new ArrayList();
					footerFirstPage = new ArrayList();
				}
				else
				{
					headerFirstPage = null;
					footerFirstPage = null;
				}
			}
		}
		
		public virtual System.Collections.ArrayList Header 
		{
			get
			{
				return this.header;
			}
		}
		
		public virtual System.Collections.ArrayList HeaderFirstPage 
		{
			get
			{
				return this.headerFirstPage;
			}
		}
		
		public virtual System.Collections.ArrayList Footer 
		{
			get
			{
				return this.footer;
			}
		}
		
		public virtual System.Collections.ArrayList FooterFirstPage 
		{
			get
			{
				return this.footerFirstPage;
			}
		}
		
		public virtual System.Collections.ArrayList Body 
		{
			get
			{
				return this.body;
			}
		}
		
		public virtual AjReport ParentReport 
		{
			get
			{
				return this.parentReport;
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

		public double FooterCalculatedHeightCm
		{
			get
			{
				return footerCalculatedHeightCm;
			}

			set
			{
				this.footerCalculatedHeightCm = value;
			}
		}

		public double HeaderCalculatedHeightCm
		{
			get
			{
				return headerCalculatedHeightCm;
			}

			set
			{
				this.headerCalculatedHeightCm = value;
			}
		}

		/// <summary>
		/// The parent report is stored because print calls it for device setup, borders and
		/// background.
		/// </summary>
		public AjPage(AjReport parentReport)
		{
			header = new System.Collections.ArrayList();
			body = new System.Collections.ArrayList();
			footer = new System.Collections.ArrayList();

            this.parentReport = parentReport;
		}
		
		/**
		* Prints header, body and footer of this page.
		*
		* @return PAGE_EXISTS
		*/
		public virtual AjPrintableConstants print(Graphics graphics, PageSettings pageFormat, int pageIndex)
		{
			Graphics g = graphics;
			parentReport.initGraphicDevice(g);
			
			IEnumerator enm;
			double yPos;
			// Saved so each section can return to the untranslated origin before its own
			// translation.
			Matrix trans = g.Transform;
            // PaperSize is in hundredths of an inch and is scaled to points with integer division;
            // for example, 827 * 72 / 100 = 595.
            g.SetClip(new Rectangle(0, 0, pageFormat.PaperSize.Width * 72 / 100, pageFormat.PaperSize.Height * 72/100));
			parentReport.drawBorders(g, pageFormat, this);
			parentReport.background(graphics, pageFormat, this.pageNo, this.noOfPages);
			
			//draw Header
            g.TranslateTransform((float)AjPaperSize.getDpiFromPt(pageFormat.Bounds.X), 
                (float)AjPaperSize.getDpiFromPt(pageFormat.Bounds.Y));
			yPos = 0.0;
			// The first-page list is used whenever the flag is on and the list exists. Widths go
			// out in cm, so bounds of 827 give 595 pt, which is about 20.99 cm.
			enm = (useDifferentHeaderFooterOnFirstPage && headerFirstPage != null ? headerFirstPage : header).GetEnumerator();
			while (enm.MoveNext())
			{
				yPos += ((AjPrintObjectInterface) enm.Current).printToReport(g, 0, yPos, AjPaperSize.getCmFromPt(pageFormat.Bounds.Width * 72 / 100), pageNo, noOfPages);
			}
			// Without this reset, the body offset would be added on top of the header offset.
			g.Transform = trans;
			
			//end draw Header
			//draw Body
            g.TranslateTransform((float)AjPaperSize.getDpiFromPt(pageFormat.Bounds.X),
                (float)(AjPaperSize.getDpiFromPt(pageFormat.Bounds.Y) + HeaderSizeWithMarginDpi));
			// The body origin sits HeaderSizeWithMarginDpi below the top bound, and yPos counts
			// from there.
			yPos = 0;
			enm = body.GetEnumerator();
			
			while (enm.MoveNext())
			{
				yPos += ((AjPrintObjectInterface) enm.Current).printToReport(g, 0, yPos, AjPaperSize.getCmFromPt(pageFormat.Bounds.Width * 72/100), pageNo, noOfPages);
			}
			g.Transform = trans;
			
			//end draw Body
			//draw Footer
            g.TranslateTransform((float)AjPaperSize.getDpiFromPt(pageFormat.Bounds.X),
                (float)(AjPaperSize.getDpiFromPt(pageFormat.Bounds.Y + (pageFormat.Bounds.Height * 72/100))
                - FooterSizeWithMarginDpi + AjPaperSize.getDpiFromCm(footerTopMarginCm)));
			// The footer origin is FooterSizeWithMarginDpi above the bottom bound, moved back down
			// by the top margin, so footer content starts below that margin.
			yPos = 0;
			enm = (useDifferentHeaderFooterOnFirstPage && footerFirstPage != null ? footerFirstPage : footer).GetEnumerator();
			while (enm.MoveNext())
			{
				yPos += ((AjPrintObjectInterface) enm.Current).printToReport(g, 0, yPos, AjPaperSize.getCmFromPt(pageFormat.Bounds.Width * 72/100), pageNo, noOfPages);
			}
			
			//end draw Footer
			return AjPrintableConstants.PAGE_EXISTS;
		}

		/// <summary>
		/// Only body items count here; the header and footer do not.
		/// </summary>
		public virtual bool anythingInBody()
		{
			return this.body.Count > 0;
		}

		/// <summary>
		/// Stores the values that print passes to the background and to every object it draws.
		/// </summary>
		public virtual void  setPages(int page, int maxPage)
		{
			this.pageNo = page;
			this.noOfPages = maxPage;
		}
	}
}
