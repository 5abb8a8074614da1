namespace Cyvevia.Engines.ReportCompiler.AjReport
{
    using System;
	
	/// <summary> A specialized text object that pulls out the current page
	/// number and displays it
	/// </summary>
	public class AjPageNo:AjText, System.ICloneable
	{
		/// <summary> The current page number of the current page
		/// 
		/// </summary>
		virtual public int Page
		{
			set
			{
				// Set before getText is called; it is not checked against maxPage.
				page = value;
			}
			
		}
		/// <summary> The current page number of the maximum page number
		/// </summary>
		virtual public int MaxPage
		{
			set
			{
				maxPage = value;
			}
			
		}
		/// <summary> Returns the current format of the page number.  %P is replaced with the
		/// current page number and %T is replaces with the max page number
		/// 
		/// </summary>
        /// <returns>the current format of the page number</returns>
		virtual public string Format
		{
			get
			{
				return text;
			}
			
		}
		/// <summary> The current page number</summary>
		internal int page;
		/// <summary> The maximum page number</summary>
		internal int maxPage;
		
		
		/// <summary> Constructor that creates a new page object with the format of
		/// %P(%T).
		/// 
		/// </summary>
        /// <param name="parent">the parent page object</param>
		public AjPageNo(AjParagraph parent):base(parent, "%P(%T)")
		{
		}
		
		
		/// <summary> Constructor that creates a new page object with a custom
		/// format.  The format must must either be blank or contain
		/// the format notation %P which is replaced with the current
		/// page number and %T which is replaced with the max page
		/// number.
		/// 
		/// </summary>
		/// <param name="parent">the parent paragraph object
		/// </param>
		/// <param name="f">the format of the page number object
		/// </param>
		public AjPageNo(AjParagraph parent, string f):base(parent, f)
		{
		}
		
		
		/// <summary> Constructor that creates a new page object with a custom
		/// format.  The format must must either be blank or contain
		/// the format notation %P which is replaced with the current
		/// page number and %T which is replaced with the max page
		/// number.  Additionally, this constructor gives the page
		/// object a font template.
		/// 
		/// </summary>
		/// <param name="parent">the parent paragraph object
		/// </param>
		/// <param name="f">the format of the page number object
		/// </param>
		/// <param name="parentFontTemplate">the font template
		/// </param>
		public AjPageNo(AjParagraph parent, string f, AjFontTemplate parentFontTemplate):base(parent, f, parentFontTemplate)
		{
		}
		
		
		/// <summary> Constructor that creates a new page object with a custom
		/// format.  The format must must either be blank or contain
		/// the format notation %P which is replaced with the current
		/// page number and %T which is replaced with the max page
		/// number.  Additionally, this constructor gives the page
		/// object a paragraph font template, so that this page
		/// object's font template will change to match the
		/// paragraph, as well as the paragraph font template, so
		/// that if using {@link #resetFontTemplates()} the
		/// template will restore itself to the original.
		/// 
		/// </summary>
		/// <param name="parent">the parent paragraph object
		/// </param>
		/// <param name="f">the format of the page number object
		/// </param>
		/// <param name="parentFontTemplate">the parent font template
		/// </param>
		/// <param name="linkedFontTemplate">a second font template that corresponds
		/// to the document's paragraph template
		/// </param>
		public AjPageNo(AjParagraph parent, string f, AjFontTemplate parentFontTemplate, AjFontTemplate linkedFontTemplate):base(parent, f, parentFontTemplate, linkedFontTemplate)
		{
		}
		
		
		/// <summary> Gets the current page number format with %P replaced with the
		/// current page number and %T replaced with the max page
		/// number.
		/// 
		/// </summary>
		/// <returns> the page number string
		/// </returns>
		public  override System.String getText()
		{
			// Assumes text is non-null; a null pattern throws here rather than returning an empty
			// string.
			System.String value_Renamed = text;
			int index;
			
			// Only the first %P is replaced; a later %P in the same pattern stays as literal text.
			// Example: "%P of %T" with page 3 and maxPage 10 gives "3 of 10".
			index = value_Renamed.IndexOf("%P");
			if (index >= 0)
				value_Renamed = value_Renamed.Substring(0, (index) - (0)) + System.Convert.ToString(page) + value_Renamed.Substring(index + 2);
			// The %T search runs on the string after %P was substituted, so it can only match a %T
			// from the pattern, because the inserted page number is digits and possibly a minus
			// sign.
			index = value_Renamed.IndexOf("%T");
			if (index >= 0)
				value_Renamed = value_Renamed.Substring(0, (index) - (0)) + System.Convert.ToString(maxPage) + value_Renamed.Substring(index + 2);
			return value_Renamed;
		}
		
		
		/// <summary> Gets the part of the format string starting at a given index
		/// that is bounded by itself or by either %P or %T
		/// 
		/// </summary>
        /// <param name="index">the current index to grab from</param>
        /// <returns> the next part of the format string</returns>
		virtual public System.String getNextPartOfFormat(int index)
		{
			int nextP;	// index of next %P
			int nextT;	// index of next %T
			int nextDelim;	// the first index of either %P or %T
			
			// An index at or past the end yields "", which lets a caller walk the pattern until it
			// gets an empty part.
			if (index >= text.Length)
				return "";
			
			nextP = text.IndexOf("%P", index);
			nextT = text.IndexOf("%T", index);
			// A placeholder starting exactly at index is returned as its own two-character part,
			// so the caller advances by 2.
			if (index == nextP)
				return "%P";
			else if (index == nextT)
				return "%T";
			
			// With neither placeholder ahead, the literal runs to the end of the pattern. Example:
			// "Page %P of %T" at index 0 gives "Page ", at 5 gives "%P", at 7 gives " of ".
			nextDelim = text.Length;
			// Both searches start at index, so a result of -1 means not found and is skipped by
			// the >= index test.
			if (nextP >= index && nextP < nextDelim)
				nextDelim = nextP;
			if (nextT >= index && nextT < nextDelim)
				nextDelim = nextT;
			
			return text.Substring(index, (nextDelim) - (index));
		}
		
		
		/// <summary> Returns a clone of the current page number object
		/// 
		/// </summary>
		/// <returns> A clone of the current page number object
		/// </returns>
		public override System.Object Clone()
		{
			// Only the pattern and font template are carried over; page and maxPage start at 0 in
			// the copy and must be set again.
			AjPageNo pTemp = new AjPageNo(parentParagraph, Format);
			// The font template is cloned so that font changes on the copy do not affect this
			// object.
			pTemp.fontTemplate = (AjFontTemplate) (fontTemplate.Clone());
			return pTemp;
		}
	}
}
