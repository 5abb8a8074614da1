using System;
using System.Collections;
using System.Drawing;

namespace Cyvevia.Engines.ReportCompiler.AjReport
{
	///<summary>
	/// Table class. Can contain a table header and a table body.
	///</summary>
	public class AjTable : AjPrintObjectInterface
	{
		public virtual bool HardPageBreakBeforeObject
		{
			get
			{
				return hardPageBreakBeforeObject;
			}
			set
			{
				this.hardPageBreakBeforeObject = value;
			}
		}

		public virtual double LeftMargin
		{
			get
			{
				return leftMargin;
			}
			set
			{
				this.leftMargin = value;
			}
		}

		public virtual bool BreakBetweenRows
		{
			get
			{
				return breakBetweenRows;
			}
			set
			{
				this.breakBetweenRows = value;
			}
		}

		public virtual string MasterPageStyle
		{
			get
			{
				return masterPageStyle;
			}
			set
			{
				this.masterPageStyle = value;
			}
		}


		public virtual ArrayList RowColumnsDefinition
		{
			get
			{
				return rowColumnsDefinition;
			}
		}

		public ArrayList HeaderRowData
		{
			get
			{
				return headerRowData;
			}
		}

		public virtual ArrayList BodyRowData
		{
			get
			{
				return bodyRowData;
			}
		}

		private const double tableBorderSpacing = 0.0; // Extra spacing inside cell border.
		private const double cellBorderWidthCm = 0.0;  // Drawing width of cell border
		internal bool breakBetweenRows = true;         // Table may be broken between rows, if whole table does not fit into page.
		internal ArrayList rowColumnsDefinition;       // List of AjRowDefinition by specific index, accesible by AjRowData.indexOfRowDefinition
		internal ArrayList headerRowData;              // List of table header row data
		internal ArrayList bodyRowData;                // List of table body row data
		internal bool hardPageBreakBeforeObject;       // True if page break should be inserted before this table
		internal bool keepWithNext;                    // Keep table together with following object on next page.
		internal double leftMargin;                    // Table left margin. Determines table position from left margin of page.
		internal double totalWidth;                    // Total width of table.
		internal double tableHeightDpi;                // Total height of table.
		internal string masterPageStyle;               // Name of master page on which to insert table. 

		/// <summary>
		/// Constructor.
		/// </summary>
		public AjTable()
		{
			rowColumnsDefinition = new ArrayList();
			headerRowData        = new ArrayList();
			bodyRowData          = new ArrayList();
		}

		/// <summary>
		/// Gets the keep with next indicator.
		/// </summary>
		public virtual bool getKeepWithNext()
		{
			return keepWithNext;
		}

		/// <summary>
		/// Sets the keep with next indicator.
		/// </summary>
		public virtual void setKeepWithNext(bool on)
		{
			keepWithNext = on;
		}

		/// <summary>
		/// Sets the total width.
		/// </summary>
		public void setTotalWidth(double value)
		{
			totalWidth = value;
		}

		/// <summary>
		/// Starts a new row in the defintion.
		/// </summary>
		public virtual void addRowDefinition()
		{
			rowColumnsDefinition.Add(new AjRowDefinition());
		}
		
		/// <summary>
		/// Adds a column definition to the last (current) row definition.
		/// </summary>
		public virtual void addColumnDefinition(AjCellDefinition cellDefinition)
		{
			((AjRowDefinition)rowColumnsDefinition[rowColumnsDefinition.Count-1]).add(cellDefinition);
		}
		
		/// <summary>
		/// Adds row data to the table header
		/// </summary>
		/// <param name="rowData"> row data</param>
		public virtual void addHeaderRowData(AjRowData rowData)
		{
			headerRowData.Add(rowData);
		}

		/// <summary>
		/// Adds row data to the table body
		/// </summary>
		/// <param name="rowData"> row data</param>
		public virtual void addBodyRowData(AjRowData rowData)
		{
			bodyRowData.Add(rowData);
		}

		/// <summary>
		/// Fix row widths if remaining width of table is left. (Width of row/cell being auto, has width null)
		/// </summary>
		public void fixWidths()
		{
			double totalRowWidth = 0.0;
			// With no body rows there is no row definition to measure, so widths stay as they are.
			if(bodyRowData.Count == 0)return;

			AjRowData rowData = (AjRowData)bodyRowData[0];
			// Widths are summed from the row definition of the first body row only; other row
			// definitions are not adjusted here.
			AjRowDefinition rowDefinition = (AjRowDefinition)rowColumnsDefinition[rowData.indexOfRowDefinition];
			int nrOfCells = rowDefinition.getLength();
			for(int cell = 0; cell < nrOfCells; cell++)
			{		
				totalRowWidth += rowDefinition.get_Renamed(cell).WidthCm;
			}
	
			if(totalRowWidth < totalWidth)
			{  // widths less than remaining width of table? (if width of a cell is null/auto)
				double remainingWidth = totalWidth - totalRowWidth;

				int adjustCellWidthCellCount = 0;  // cells with auto (null) width
				for(int cell = 0; cell < nrOfCells; cell++)
				{		
					AjCellDefinition cellDefinition = rowDefinition.get_Renamed(cell);
					int adjustWidthState = cellDefinition.AdjustWidthState;
					if(adjustWidthState == 1) // column for adjustment
					{
						adjustCellWidthCellCount++;
					}
				}
				
				if(adjustCellWidthCellCount > 0)
				{
					// Share is rounded to one decimal place, e.g. 5.0 cm over 3 cells gives 1.7
					// each; the last adjustable cell takes what is left, 1.6, so the total still
					// equals totalWidth.
					double widthOfOneCell = Math.Round(remainingWidth * 10 / adjustCellWidthCellCount) / 10;
					for(int cell = 0; cell < nrOfCells; cell++)
					{		
						AjCellDefinition cellDefinition = rowDefinition.get_Renamed(cell);
						int adjustWidthState = cellDefinition.AdjustWidthState;
						if(adjustWidthState == 1) // column for adjustment
						{
							adjustCellWidthCellCount--;
							// Last adjustable cell reached: it absorbs the rounding remainder
							// instead of a rounded share.
							if(adjustCellWidthCellCount == 0)
							{
								cellDefinition.WidthCm = cellDefinition.WidthCm + remainingWidth;
							}
							else
							{	// Share widthOfOneCell to all cells. 
								cellDefinition.WidthCm = cellDefinition.WidthCm + widthOfOneCell;
								remainingWidth -= widthOfOneCell;
							}

						}
					}
				}
			}
		}

		/// <summary>
		/// Calculates the max height of lines above/beneath cell borders.
		/// </summary>
		/// <param name="above">
		/// A <see cref="System.Boolean"/>
		/// </param>
		/// <param name="row">
		/// A <see cref="System.Int32"/>
		/// </param>
		/// <returns>Max height in dpi
		/// A <see cref="System.Double"/>
		/// </returns>
		private double maxHeightOfLinesAboveOrBeneathRowDpi(bool above, int row)
		{
			AjRowData rowData;
			// Row numbers run over header rows first, then body rows; index header.Count is body
			// row 0.
			if(row < headerRowData.Count)
			{
				rowData = (AjRowData)headerRowData[row];
			}
			else
			{
				rowData = (AjRowData)bodyRowData[row - headerRowData.Count];
			}
			
			int rowDefinitionIndex = rowData.indexOfRowDefinition;
			AjRowDefinition rowDefinition = (AjRowDefinition)rowColumnsDefinition[rowDefinitionIndex];

			double maxInDpi = 0.0;
			for(int cell = 0; cell < rowDefinition.ColumnDefinitionList.Count; cell++)  // For each cell
			{
				AjCellData cellData = rowData.getCellData(cell);
				AjCellFormat cellFormat = cellData.CellFormat;
				if(cellFormat == null)
				{
					// A cell without its own format falls back to the cell definition of its row
					// definition.
					cellFormat = ((AjRowDefinition)rowColumnsDefinition[rowDefinitionIndex]).get_Renamed(cell);
				}
			    if(above)
				{
					// Line index 1 is read for the space above a row and 3 for the space below.
					maxInDpi = Math.Max(maxInDpi, AjPaperSize.getDpiFromPt(cellFormat.getLineWidthPt(AjCellFormat.TOP_LINE)));
				}
				else
				{
					maxInDpi = Math.Max(maxInDpi, AjPaperSize.getDpiFromPt(cellFormat.getLineWidthPt(AjCellFormat.BOTTOM_LINE)));
				}
			}
			return maxInDpi;
		}

		/// <summary>
		/// Gets number of cells in a row
		/// </summary>
		private int getCellsInRow(int row)
		{
			if(row < headerRowData.Count)
			{
				return ((AjRowData)headerRowData[row]).size();
			}
			else
			{
				return ((AjRowData)bodyRowData[row - headerRowData.Count]).size();
			}
		}
		
		/// <summary>
		/// Gets row data by row number
		/// </summary>
		private AjRowData getRowData(int row)
		{
			if(row < headerRowData.Count)
			{
				return (AjRowData) headerRowData[row];
			}
			else
			{
				return (AjRowData)bodyRowData[row - headerRowData.Count];
			}
		}
		
		/// <summary>
		/// Gets the total printable width for one or more cells
		/// </summary>
		private double getPrintableWidthForCellCm(int row, int cell, int coveredCells)
		{
			AjRowData rowData;
			if(row < headerRowData.Count)
			{
				rowData = (AjRowData)headerRowData[row];
			}
			else
			{
				rowData = (AjRowData)bodyRowData[row - headerRowData.Count];
			}
			
			int rowDefinitionIndex = rowData.indexOfRowDefinition;
			double cellDefinitionWidth = ((AjRowDefinition)rowColumnsDefinition[rowDefinitionIndex]).CellSpacingCm + tableBorderSpacing;
			double printableWidthForCell = 0.0;
			// Sums the definition widths of the spanned cells, then subtracts cell spacing once
			// for the whole span.
			for(int i = cell; i <= ((cell + coveredCells) -1); i++)
			{
				printableWidthForCell += ((AjRowDefinition)rowColumnsDefinition[rowDefinitionIndex]).get_Renamed(i).WidthCm;
			}

			return(printableWidthForCell - cellDefinitionWidth);
		}

		/// <summary>
		/// Gets the maximum height in dpi of a printable row object
		/// </summary>
		private double getCellHeightDpi_withoutBorders(Graphics g, int row, int cell, double cellWidthCm, int page, int noOfPages)
		{
			AjRowData rowData;
			if(row < headerRowData.Count)
			{
				rowData = (AjRowData)headerRowData[row];
			}
			else
			{
				rowData = (AjRowData)bodyRowData[row - headerRowData.Count];
			}
				
			AjCellData cellData = rowData.getCellData(cell);
			double cellHeightWithoutBordersDpi = 0.0;
			for(int m = 0; m < cellData.size(); m++)
			{
				AjPrintObjectInterface printableObject = cellData.get_Renamed(m);
				if(printableObject != null)
				{
					cellHeightWithoutBordersDpi += printableObject.getHeightDpi(g, 0.0, cellWidthCm, page, noOfPages);
				}
			}			
			// Cached on the cell so later layout can reuse the measured height and width.
			cellData.CellHeightWithoutBordersDpi = cellHeightWithoutBordersDpi;
			cellData.CellPrintableWidthCm = cellWidthCm;
			
			return cellHeightWithoutBordersDpi;
		}

		/// <summary>
		/// Gets the height in dpi.
		/// </summary>
		public virtual double getHeightDpi(System.Drawing.Graphics g, double leftCm, double widthCm, int page, int noOfPages)
		{
			tableHeightDpi = 0.0;
			// Only the first row gets top-line space; after it is used the previous-row value is
			// reset to zero, so later rows add only their bottom space.
			double maxBottomSpaceInPreviousRowDpi = maxHeightOfLinesAboveOrBeneathRowDpi(true, 0);

			for(int row = 0; row < (headerRowData.Count + bodyRowData.Count); row++)    // compute height of table row
			{
				double maxCellHeightInRowDpi = 0.0;

				double maxTopSpaceInRowDpi = maxBottomSpaceInPreviousRowDpi;
				double maxBottomSpaceInRowDpi = maxHeightOfLinesAboveOrBeneathRowDpi(false, row);

				for(int cell = 0; cell < getCellsInRow(row); cell++)  // compute height of each cell in row
				{
					int coveredCells = getRowData(row).getCellData(cell).CoveredCells; 
					double printableWidthForCellCm = getPrintableWidthForCellCm(row, cell, coveredCells);
					
					double cellHeightDpi_withoutBorders = getCellHeightDpi_withoutBorders(g, row, cell, printableWidthForCellCm, page, noOfPages);
					maxCellHeightInRowDpi = Math.Max(maxCellHeightInRowDpi, cellHeightDpi_withoutBorders);
					// Skips the cells covered by a spanning cell; the loop's own increment adds
					// the last one.
					cell += (coveredCells - 1);
				}				
				AjRowData rowData = getRowData(row);
				
				rowData.MaxCellHeightInRowDpi = maxCellHeightInRowDpi;
				rowData.MaxTopSpaceInRowDpi = maxTopSpaceInRowDpi;
				rowData.MaxBottomSpaceInRowDpi = maxBottomSpaceInRowDpi;
				
				// Row height is top line space plus tallest cell plus bottom line space;
				// getHeightDpi must run before canSplitVert or splitVert, which read these cached
				// values.
				tableHeightDpi += maxTopSpaceInRowDpi + maxCellHeightInRowDpi + maxBottomSpaceInRowDpi;
				
				tableHeightDpi += tableBorderSpacing; // space between row
				
				maxBottomSpaceInPreviousRowDpi = 0.0;
			}

			tableHeightDpi += tableBorderSpacing;
			
			return tableHeightDpi;
		}

		/// <summary>
		/// Returns true if the header rows and the first body row fit into heightDpi.
		/// </summary>
		public virtual bool canSplitVert(double heightDpi)
		{
			double totalHeaderHeightDpi = 0.0;
			foreach(AjRowData rowData in headerRowData)
			{
				totalHeaderHeightDpi += rowData.MaxTopSpaceInRowDpi + rowData.MaxCellHeightInRowDpi + rowData.MaxBottomSpaceInRowDpi + tableBorderSpacing;   // space between row
				}
			if(bodyRowData.Count > 0)
			{
				// if the header leaves some space at least, the first body row must fit , otherwise split fails.
				AjRowData rowData = (AjRowData) bodyRowData[0]; // we need at least one row.
				totalHeaderHeightDpi += rowData.MaxTopSpaceInRowDpi + rowData.MaxCellHeightInRowDpi + rowData.MaxBottomSpaceInRowDpi + tableBorderSpacing;   // space between row
				// Fails when header plus first body row exactly equals heightDpi, since the test
				// is strict.
				return totalHeaderHeightDpi < heightDpi;
			}
			// if no body rows, no need to split.
			return false;
		}

		/// <summary>
		/// Gets cell definition given a cell number and row data
		/// </summary>
		private AjCellDefinition getCellDefinition(AjRowData rowData, int Cell)
		{
			return ((AjRowDefinition)rowColumnsDefinition[rowData.indexOfRowDefinition]).get_Renamed(Cell);
		}

		/// <summary>
		/// Paints background color for each cell in a row
		/// </summary>
		private void drawBackgroundOfCells(System.Drawing.Graphics g, AjRowData rowData, double posX_Cm, double posY_Dpi)
		{
			throw new NotImplementedException("AjReport has no rendering support in .Net.");
		}

		/// <summary>
		/// Paints lines for each cell in a row (excluding background), if no other cell seems interested in the area
		/// </summary>
		private void drawLinesAroundCells(System.Drawing.Graphics g, bool drawTopLine, AjRowData rowData, double posX_Cm, double posY_Dpi)
		{
			throw new NotImplementedException("AjReport has no rendering support in .Net.");
		}

		/// <summary>
		/// Paints cell data for one or more cells on a row
		/// </summary>
		private void drawCellData(System.Drawing.Graphics g, AjRowData rowData, double posX_Cm, double posY_Dpi, int page, int noOfPages)
		{
			throw new NotImplementedException("AjReport has no rendering support in .Net.");
		}
		
		/// <summary>
		/// Paints contents of this table into report.
		/// </summary>
		public virtual double printToReport(System.Drawing.Graphics g, double leftCm, double topDpi, double widthCm, int page, int noOfPages)
		{
			throw new NotImplementedException("AjReport has no rendering support in .Net.");
		}
		

		/// <summary>
		/// The table may be split into two pieces, if the heightDpi parameter is less than the total tableHeightDpi.
		/// The body rows that do not fit are moved to a new table with the same header, which is returned.
		/// Returns null if no split is needed.
		/// </summary>
		public virtual AjPrintObjectInterface splitVert(double heightDpi)
		{
			int bodyCellRow = 0;
			double splitframeHeightDpi = 0.0;
			if(tableHeightDpi > heightDpi)
			{ 
			// The new table shares the row definition objects and header row data objects with
			// this one, so changing them affects both tables.
			AjTable head = new AjTable();
			head.breakBetweenRows = breakBetweenRows;
			head.keepWithNext = keepWithNext;
			head.leftMargin = leftMargin;
			head.totalWidth = totalWidth;
				foreach(AjRowDefinition rowDef in rowColumnsDefinition)
				{
					head.rowColumnsDefinition.Add(rowDef); // rows are same
				}

				foreach(AjRowData rowData in headerRowData)
				{
					splitframeHeightDpi += rowData.MaxTopSpaceInRowDpi + rowData.MaxCellHeightInRowDpi + rowData.MaxBottomSpaceInRowDpi + tableBorderSpacing;   // space between row
					head.headerRowData.Add(rowData);
				}
			   
				for(bodyCellRow = 0; bodyCellRow < bodyRowData.Count && splitframeHeightDpi < heightDpi; bodyCellRow++)
				{
					AjRowData rowData = (AjRowData) bodyRowData[bodyCellRow];
					// Holds the height before the current row is added, so after the loop it is
					// the height of the rows kept on this page.
					tableHeightDpi = splitframeHeightDpi;
					splitframeHeightDpi += rowData.MaxTopSpaceInRowDpi + rowData.MaxCellHeightInRowDpi + rowData.MaxBottomSpaceInRowDpi + tableBorderSpacing;   // space between row
				}
			
				if(splitframeHeightDpi > heightDpi) 
				{  // if split row must be moved
					// The last row counted overflowed the page, so it and all later body rows move
					// to the returned table.
					bodyCellRow--;
					while(bodyRowData.Count > bodyCellRow) 
					{
						object e = bodyRowData[bodyCellRow];
						bodyRowData.RemoveAt(bodyCellRow);
						head.bodyRowData.Add(e);
					}
				}
				else 
				{
					// All body rows fit despite tableHeightDpi exceeding heightDpi, so no split
					// table is returned.
					head = null;
				}
				return head;
			}
			return null;
		}

		/// <summary>
		/// Method splitTableOnHardPagebreak - splits the table into multiple tables by the hard pagebreaks,
		/// default there is only one table listed
		/// </summary>
		public void SplitTableOnHardPagebreak(AjReport report)
		{
			int row = 0;
			while (bodyRowData.Count > row) 
			{
				if (((AjRowData)(bodyRowData[row])).PageBreak) 
				{
					// Rows before the break row go to a copy added to the report first; this table
					// keeps the break row and the rest.
					AjTable rows = CloneToRow(row - 1);
					rows.fixWidths();
					if (rows.bodyRowData.Count > 0) report.addTable(rows);
					// A break on the first body row gives a copy with no body rows.
					this.bodyRowData = new ArrayList(this.bodyRowData.GetRange(row, this.bodyRowData.Count - row));
					this.hardPageBreakBeforeObject = true;
					// The break row is now at index 0 and has already been handled, so scanning
					// resumes at 1.
					row = 1;
				}
				else 
				{
					row++;
				}
			}
			if (bodyRowData.Count > 0) 
			{
				// If at least one row in the table is to be printed, print it. Otherwise only the
				// header would be printed even if the table is empty.
				this.fixWidths();
				report.addTable(this);
			}
		}
		
		private AjTable CloneToRow(int toRow) 
		{
			AjTable rows = new AjTable();
			for (int i = 0; i < this.rowColumnsDefinition.Count; i++) 
			{
				rows.rowColumnsDefinition.Add(new AjRowDefinition((AjRowDefinition) rowColumnsDefinition[i]));
			}
			for (int i = 0; i < this.headerRowData.Count; i++) 
			{
				rows.headerRowData.Add(new AjRowData((AjRowData) headerRowData[i]));
			}
			// Body rows are shared with this table, while row definitions and header rows are
			// copied.
			rows.bodyRowData = new ArrayList(this.bodyRowData.GetRange(0, toRow + 1));
			rows.hardPageBreakBeforeObject = this.hardPageBreakBeforeObject;
			rows.keepWithNext = this.keepWithNext;
			rows.breakBetweenRows = this.breakBetweenRows;
			rows.leftMargin = this.leftMargin;
			rows.totalWidth = this.totalWidth;
			rows.tableHeightDpi = this.tableHeightDpi;
			rows.masterPageStyle = this.masterPageStyle;
			return rows;
		}
	}
}
