namespace Cyvevia.Engines.ReportCompiler.AjReport
{
	using System;

	/// <summary>
	/// Internal class to store data for one row of cells in a (@link ajxreports.AjTable}.<p>
	/// 
	/// This class is used by the {@link ajxreports.AjTable} and is normally not required by
	/// other classes to be used.
	/// Everyrow in a table is represented with a AjRowData instance.
	/// The loop printing the rows in the table just uses get methods in this class.
	/// </summary>
	/// <seealso cref= ajxreports.AjTable </seealso>
	/// <seealso cref= ajxreports.AjTable.AjTableRowDefinition </seealso>
	/// <seealso cref= ajxreports.AjTable.AjTableColumnDefinition </seealso>
	public class AjRowData
	{
		/// <summary>
		/// List of AjCellData
		/// </summary>
		internal System.Collections.ArrayList cellDataList; // Contains AjCellData

		/// <summary>
		/// The index of the table row definition internally in the AjTable class.
		/// </summary>
		internal int indexOfRowDefinition;

		/// <summary>
		/// Used to force a softpagebreak before printing the row
		/// </summary>
		internal bool pagebreak;

		/// <summary>
		/// Row measurement values in points, copied by the copy constructor.
		/// </summary>
		internal double maxCellHeightInRowDpi;
		internal double maxTopSpaceInRowDpi;
		internal double maxBottomSpaceInRowDpi;

		/// <summary>
		/// Handle max cell height in row
		/// @param maxCellHeightInRowDpi
		/// </summary>
		internal virtual double MaxCellHeightInRowDpi
		{
			get
			{
				return this.maxCellHeightInRowDpi;
			}
			set
			{
				this.maxCellHeightInRowDpi = value;
			}
		}

		/// <summary>
		/// Handle max top space in row
		/// @param maxTopSpaceInRowDpi
		/// </summary>
		internal virtual double MaxTopSpaceInRowDpi
		{
			get
			{
				return maxTopSpaceInRowDpi;
			}
			set
			{
				this.maxTopSpaceInRowDpi = value;
			}
		}

		/// <summary>
		/// Handle max bottom space in row
		/// @param maxBottomSpaceInRowDpi
		/// </summary>
		internal virtual double MaxBottomSpaceInRowDpi
		{
			get
			{
				return maxBottomSpaceInRowDpi;
			}
			set
			{
				this.maxBottomSpaceInRowDpi = value;
			}
		}

		/// <summary>
		/// Setter/Getter for pagebreak
		/// </summary>
		/// <param name="pagebreak">
		/// The pagebreak to set. </param>
		/// <returns> Returns the pagebreak. </returns>
		internal virtual bool PageBreak
		{
			get
			{
				return pagebreak;
			}
			set
			{
				this.pagebreak = value;
			}
		}
		/// <summary>
		/// Get an enumerator over the cell data.
		/// </summary>
		/// <returns> enumerator. </returns>
		public virtual System.Collections.IEnumerator CellDataListIterator
		{
			get
			{
				return cellDataList.GetEnumerator();
			}
		}
		/// <summary>
		/// Getter for index of row definition.
		/// </summary>
		/// <returns>
		/// Returns the indexOfRowDefinition. </returns>
		public virtual int IndexOfRowDefinition
		{
			get
			{
				return indexOfRowDefinition;
			}
		}

		/// <summary>
		/// AjRowData constructor
		/// </summary>
		/// <param name="indexRowDef">
		///  - Index in list of row definitions </param>
		public AjRowData(int indexRowDef)
		{
			cellDataList = new System.Collections.ArrayList();
			indexOfRowDefinition = indexRowDef;
		}

		/// <summary>
		/// AjRowData copy constructor
		/// 
		/// @param ajRowData
		/// </summary>
		public AjRowData(AjRowData ajRowData)
		{
			// copy each element
			cellDataList = new System.Collections.ArrayList();

			for (int i = 0; i < ajRowData.cellDataList.Count; i++)
			{
				cellDataList.Add(new AjCellData((AjCellData) ajRowData.cellDataList[i]));
			}

			indexOfRowDefinition = ajRowData.indexOfRowDefinition;
			pagebreak = ajRowData.pagebreak;
			maxCellHeightInRowDpi = ajRowData.maxCellHeightInRowDpi;
			maxTopSpaceInRowDpi = ajRowData.maxTopSpaceInRowDpi;
			maxBottomSpaceInRowDpi = ajRowData.maxBottomSpaceInRowDpi;
		}

		/// <summary>
		/// Insert {@link AjCellData} in this {@link AjRowData} object
		/// @param cellData  (The cell data to place in cellDataList)
		/// </summary>
		public virtual void addCellData(AjCellData cellData)
		{
			cellDataList.Add(cellData);
		}

		/// <summary>
		/// Fetch cell data at index
		/// @param index (Where to fetch data)
		/// @return AjCellData (returns the AjCellData)
		/// </summary>
		public virtual AjCellData getCellData(int index)
		{
			// The index must be below size(); ArrayList throws otherwise.
			return (AjCellData) cellDataList[index];
		}

		/// <summary>
		/// Get size of the cell data.
		/// @return size
		/// </summary>
		public virtual int size()
		{
			return cellDataList.Count;
		}
	}

}
