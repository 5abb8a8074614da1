using Cyvevia.Engines.ReportCompiler.AjReport;
namespace Cyvevia.Engines.ReportCompiler.AjReport
{
	
	/// <summary>
	/// A tab stop registers itself in its owner list on construction, so creating one is enough to
	/// add it; positions are in dpi and alignment is 0 left, 1 right, 2 center.
	/// </summary>
	internal class AjHtmlTabStop
	{
		private int position;
		private int alignment;
		
		/// <summary> Creates a tab stop.
		/// 
		/// </summary>
		/// <param name="owner">The ArrayList that owns this tab stop.
		/// </param>
		/// <param name="position">The position to tab.
		/// </param>
		/// <param name="alignment">The tab alignment (0 = left, 1 = right or 2 = center).
		/// </param>
		public AjHtmlTabStop(System.Collections.ArrayList owner, int position, int alignment)
		{
			// Added before the fields are set, so the owner list holds this object even if later
			// steps change.
			owner.Add(this);
			this.position = position;
			this.alignment = alignment;
		}
		
		/// <summary> Get the position to tab. </summary>
		/// <returns>The position to tab (measured in dpi).
		/// </returns>
		public int getPosition()
		{
			return (position);
		}
		
		/// <summary> Get the tab alignment.  Values can be:  0 = left, 1 = right and 2 = center.</summary>
		/// <returns>The tab alignment.
		/// </returns>
		public int getAlignment()
		{
			return (alignment);
		}
	}
}
