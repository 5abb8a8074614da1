/*
 * Describes one table row's layout: a cell spacing in centimetres, 0.3 by default, and an ordered
 * list of AjCellDefinition objects, one per column, appended with add and read by zero-based
 * index. The copy constructor fills a new list with new AjCellDefinition objects, each made from
 * the matching source entry.
 */
namespace Cyvevia.Engines.ReportCompiler.AjReport
{
	using System.Collections;
	using System.Drawing;
	using RectangleF = System.Drawing.RectangleF;
	
	public class AjRowDefinition
	{
		internal double cellSpacingCm;
		internal ArrayList columnDefinitionList;

		public virtual double CellSpacingCm
		{
			get
			{
				return cellSpacingCm;
			}
			
		}
		public virtual System.Collections.IEnumerator ColumnDefinitionListIterator
		{
			get
			{
				return columnDefinitionList.GetEnumerator();
			}
			
		}
		public virtual ArrayList ColumnDefinitionList
		{
			get
			{
				// Returns the live list, not a copy, so changes made through it alter this row.
				return columnDefinitionList;
			}
			
		}
		public AjRowDefinition()
		{
			cellSpacingCm = 0.3;
			columnDefinitionList = new ArrayList();
		}
		public AjRowDefinition(AjRowDefinition source)
		{
			cellSpacingCm = source.cellSpacingCm;
			columnDefinitionList = new ArrayList();
			for (int icnt = 0; icnt < source.columnDefinitionList.Count; icnt++)
			{
				columnDefinitionList.Add(new AjCellDefinition((AjCellDefinition) source.columnDefinitionList[icnt]));
			}
		}
		public virtual void  add(AjCellDefinition cellDefinition)
		{
			columnDefinitionList.Add(cellDefinition);
		}
		public virtual AjCellDefinition get_Renamed(int col)
		{
			return (AjCellDefinition) columnDefinitionList[col];
		}
		public int getLength()
		{
			return columnDefinitionList.Count;
		}
	}
}
