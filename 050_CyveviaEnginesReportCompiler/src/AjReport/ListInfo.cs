/*
 * Holds numbering state for one AjList: an id starting at 0, a list number starting at 1, and an
 * item number starting at 1 that incListItemNo raises by one per call.
 */
namespace Cyvevia.Engines.ReportCompiler.AjReport
{
	class ListInfo
	{
		private int listid;
		virtual internal int Listid
		{
			set
			{
				listid = value;
			}
			
			get
			{
				return listid;
			}
			
		}
		private int listNumber;
		virtual internal int ListNumber
		{
			set
			{
				listNumber = value;
			}
			
			get
			{
				return listNumber;
			}
			
		}
		private int listItemNo;
		virtual public int ListItemNo
		{
			get
			{
				return listItemNo;
			}
			
		}
		private AjList list;
		virtual internal AjList List
		{
			get
			{
				return list;
			}
			
		}

		public ListInfo(AjList list)
		{
			listid = 0;
			listNumber = 1;
			listItemNo = 1;
			this.list = list;
		}
		/// <summary>
		/// After two calls ListItemNo reads 3; no member here resets it.
		/// </summary>
		internal virtual void  incListItemNo()
		{
			listItemNo++;
		}
	}
}
