using System.Drawing;
using System.Collections;
using System;
using Cyvevia.Engines.ReportCompiler.AjReport;
namespace Cyvevia.Engines.ReportCompiler.AjReport
{
	
	/// <summary>
	/// A run of text and images placed at one tab; width grows as objects are added and the current
	/// font follows the last text added.
	/// </summary>
	internal class AjHtmlTabContent
	{
		private int width;
		private int position;
		private int alignment;
		private bool lineBreak;
		private System.String currentFontName;
		private int currentFontSize;
		private FontStyle currentFontStyle;
        /// <summary>
        /// Starts the font state from the paragraph so content holding only images still reports
        /// the paragraph font.
        /// </summary>
        private void SetFont(AjParagraph paragraph)
        {
            // Pick current font
            this.currentFontName = paragraph.FontName;
            this.currentFontSize = paragraph.FontSize;
            this.currentFontStyle = FontStyle.Regular;
            if (paragraph.Bold.Value)
            {
                this.currentFontStyle |= FontStyle.Bold;
            }
            if (paragraph.Italic.Value)
            {
                this.currentFontStyle |= FontStyle.Italic;
            }
        }
        private ArrayList content = new System.Collections.ArrayList();
		
		/// <summary> Creates a tab content.
		/// 
		/// </summary>
		/// <param name="owner">The ArrayList that owns this tab content.
		/// </param>
		public AjHtmlTabContent(System.Collections.ArrayList owner, AjParagraph paragraph)
		{
			// Appends itself to the owner, so the constructor alone places the content in the
			// list.
			owner.Add(this);
            SetFont(paragraph);
		}
        public AjHtmlTabContent(System.Collections.ArrayList owner, int index, AjParagraph paragraph)
        {
            // Inserts at the given index instead of appending, shifting later entries; the index
            // must be within 0 and the owner count.
            owner.Insert(index, this);
            SetFont(paragraph);
        }
		
		
		/// <summary> Adds an object to this tab content.
		/// 
		/// </summary>
		/// <param name="obj">The object to add.  It must be an AjText or an AjImageChar.
		/// </param>
		public void  add(System.Object obj)
		{
			// Stored before width is updated, so objects of any type are kept even when they add
			// no width.
			content.Add(obj);
            if (obj is AjImageChar)
            {
                AjImageChar image = (AjImageChar)obj;
                // Only real images add width; bullet, square and diamond symbols add none here.
                if (image.ImageType == AjImageChar.IMAGE_IMAGE)
                {
                    // Each width is truncated to int before summing, so 10.7 and 10.7 give 20, not
                    // 21.
                    width += (int)image.WidthDpi;
                }
            }
            else if (obj is AjText)
            {
                AjText t = (AjText)obj;
                // Update current font status
                this.currentFontName = t.FontName;
                this.currentFontSize = t.FontSize;
                this.currentFontStyle = FontStyle.Regular;
                if (t.Bold.Value)
                {
                    this.currentFontStyle |= FontStyle.Bold;
                }
                if (t.Italic.Value)
                {
                    this.currentFontStyle |= FontStyle.Italic;
                }
                // Update width
                width += (int)t.getWidthDpi();
            }
		}
		
		/// <summary> Get the tab alignment</summary>
		/// <returns>The tab alignment.
		/// </returns>
		public int getAlignment()
		{
			return (alignment);
		}
		
		/// <summary> Get the line break option.</summary>
		/// <returns>true if the next tab position is on a new line.
		/// </returns>
		public bool getLineBreak()
		{
			return (lineBreak);
		}
		
		/// <summary> Get the position to tab</summary>
		/// <returns>The position to tab (measured in dpi).
		/// </returns>
		public int getPosition()
		{
			return (position);
		}
		
		/// <summary> Get the width of the content</summary>
		/// <returns>The width of the content (measured in dpi).
		/// </returns>
		public int getWidth()
		{
			return (width);
		}
		
		/// <summary> Get the objects in this tab content</summary>
		/// <returns>An iterator of objects.
		/// </returns>
		public System.Collections.IEnumerator iterator()
		{
			return (content.GetEnumerator());
		}
		
		/// <summary> Set the tab alignment</summary>
		/// <param name="value">The new alignment value (0 = left, 1 = right or 2 = center).
		/// 
		/// </param>
		public void  setAlignment(int value)
		{
			alignment = value;
		}
		
		/// <summary> Set the line break option.</summary>
		/// <param name="value">true if the next tab position is on a new line.
		/// 
		/// </param>
		public void  setLineBreak(bool value)
		{
			this.lineBreak = value;
		}
		
		/// <summary> Set the position to tab</summary>
		/// <param name="value">The position to tab (measured in dpi).
		/// 
		/// </param>
		public void  setPosition(int value)
		{
			position = value;
		}
	}
}
