/*
 * Keeps the settings of a table (row count, header flags, per-column type, width, header text and
 * styles, and rows of grouped "advanced" header cells) in a tree of value models rooted at "base",
 * reached by slash-separated address strings. BuildModel must run first: it creates the tree,
 * seeds one column and one advanced header row, and registers three observers. Callers then read
 * and write values through the public properties and accessor methods, each of which formats an
 * address and casts the model it finds. The observers keep derived values in step after edits:
 * column numbers, display headers, total widths, advanced-header cell counts and numbering, and
 * the two header flags that exclude each other.
 */
using Borland.Delphi;
using Borland.Vcl.Units;
using MvModelUnit;
using NjXMLStyleManagerUnit;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace DGDTableSettingsMvModelManagerUnit
{
  
  /// <summary>
  /// Model manager whose whole state lives in the tree under this.Model; it has no cached copies of
  /// values, so each getter reads the current model and each setter writes straight into it. Each
  /// method that uses an address needs the tree that BuildModel creates.
  /// </summary>
  [TUnitName("DGDTableSettingsMvModelManagerUnit")]
  public class TDGDTableSettingsMvModelManager : TModelManager
  {
    /// <summary>
    /// Per-column addresses. The %d is filled by SysUtils.Format with the zero-based column index
    /// plus one, so column 0 is addressed as "base/columns/width[1]".
    /// </summary>
    public const string DetailTypeAddress = "base/columns/type[%d]";
    public const string DetailWidthAddress = "base/columns/width[%d]";
    public const string DetailHeaderAddress = "base/columns/header[%d]";
    public const string DetailHeaderStyleAddress = "base/columns/headerFontStyle[%d]";
    public const string DetailHeaderCellStyleAddress = "base/columns/headerCellStyle[%d]";
    public const string DetailHeaderRightAlignedAddress = "base/columns/headerRightAligned[%d]";
    public const string DetailColumnFontStyleAddress = "base/columns/columnFontStyle[%d]";
    public const string DetailColumnCellStyleAddress = "base/columns/columnCellStyle[%d]";
    public const string DetailColumnRightAlignedAddress = "base/columns/columnRightAligned[%d]";
    /// <summary>
    /// Addresses inside one advanced header row's entry in "base/rowColumns"; %d is the header row
    /// index plus one. Without a second index these name a whole column of the columnData grid, as
    /// SumAdvancedHeaderColumnWidth and UpdateAdvancedHeaderColumn use them.
    /// </summary>
    public const string AHDetailColumnCount = "base/rowColumns[%d]/columnCount";
    public const string AHDetailGridAddress = "base/rowColumns[%d]/columnData";
    public const string AHDetailColumnAddress = "base/rowColumns[%d]/columnData/col";
    public const string AHDetailWidthAddress = "base/rowColumns[%d]/columnData/width";
    public const string AHDetailTextAddress = "base/rowColumns[%d]/columnData/text";
    public const string AHDetailFontStyleAddress = "base/rowColumns[%d]/columnData/fontStyle";
    public const string AHDetailCellStyleAddress = "base/rowColumns[%d]/columnData/cellStyle";
    public const string AHDetailRightAlignedAddress = "base/rowColumns[%d]/columnData/rightAligned";
    
    /// <summary>
    /// Supplies the default paragraph and cell style names written into every new column and every
    /// new advanced header row.
    /// </summary>
    internal TNjXMLStyleManager
      FStyleManager;
    /// <summary>
    /// The three observers are created once in the constructor and reused, so every register and
    /// unregister call refers to the same instance.
    /// </summary>
    internal IObserver
      FColumnsObserver;
    internal IObserver
      FAdvancedHeaderObserver;
    internal IObserver
      FHeaderCheckBoxObserver;
    
    /// <summary>
    /// Passes a null owner component to the base manager. No model exists after construction;
    /// BuildModel has to be called before any property or accessor is used.
    /// </summary>
    public
      TDGDTableSettingsMvModelManager(TNjXMLStyleManager aStyleManager) : base((Component) null)
    {
      // Creating the observers only stores this manager in them; nothing calls them until
      // AddObservers or InsertAdvancedHeader registers them.
      this.FAdvancedHeaderObserver = (IObserver) new TDGDTableSettingsMvModelManager.TAdvancedHeaderObserver(this);
      this.FColumnsObserver = (IObserver) new TDGDTableSettingsMvModelManager.TColumnsObserver(this);
      this.FHeaderCheckBoxObserver = (IObserver) new TDGDTableSettingsMvModelManager.THeaderCheckBoxObserver(this);
      this.FStyleManager = aStyleManager;
    }
    
    /// <summary>
    /// Adds the "columns" grid with eleven typed columns under aOwner and then one data row. aOwner
    /// has to be the root already assigned to this.Model, because AddColumn finds the grid by the
    /// absolute address "base/columns".
    /// </summary>
    internal void
      BuildColumnMd(TMd aOwner)
    {
      // Each TColMd sets the value type and default for one field of every row, such as integer
      // colNo, float width and boolean right alignment.
      TGridMd tgridMd = (TGridMd) aOwner.AddModel((TMd) new TGridMd("columns"), true);
      tgridMd.AddModel((TMd) new TColMd("colNo", (TFldMd) new TIntMd("", 1)), true);
      tgridMd.AddModel((TMd) new TColMd("displayHeader", (TFldMd) new TStrMd("", "")), true);
      tgridMd.AddModel((TMd) new TColMd("type", (TFldMd) new TStrMd("", "")), true);
      tgridMd.AddModel((TMd) new TColMd("width", (TFldMd) new TFloatMd("", 0.0)), true);
      tgridMd.AddModel((TMd) new TColMd("header", (TFldMd) new TStrMd("", "")), true);
      tgridMd.AddModel((TMd) new TColMd("headerFontStyle", (TFldMd) new TStrMd("", "")), true);
      tgridMd.AddModel((TMd) new TColMd("headerCellStyle", (TFldMd) new TStrMd("", "")), true);
      tgridMd.AddModel((TMd) new TColMd("headerRightAligned", (TFldMd) new TBoolMd("", false, true)), true);
      tgridMd.AddModel((TMd) new TColMd("columnFontStyle", (TFldMd) new TStrMd("", "")), true);
      tgridMd.AddModel((TMd) new TColMd("columnCellStyle", (TFldMd) new TStrMd("", "")), true);
      tgridMd.AddModel((TMd) new TColMd("columnRightAligned", (TFldMd) new TBoolMd("", false, true)), true);
      // Seeds the table with a single column filled with the defaults from InsertColumn, so
      // ColumnCount is 1 after BuildModel.
      this.AddColumn();
    }
    
    /// <summary>
    /// Adds the "advancedRows" summary grid (row number, cell count, summed width) and the
    /// "rowColumns" list that holds one detail entry per header row, then creates the first header
    /// row.
    /// </summary>
    internal void
      BuildAdvancedHeaderMd(TMd aOwner)
    {
      TGridMd tgridMd = (TGridMd) aOwner.AddModel((TMd) new TGridMd("advancedRows"), true);
      tgridMd.AddModel((TMd) new TColMd("row", (TFldMd) new TIntMd("", 0)), true);
      tgridMd.AddModel((TMd) new TColMd("columns", (TFldMd) new TIntMd("", 0)), true);
      tgridMd.AddModel((TMd) new TColMd("width", (TFldMd) new TFloatMd("", 0.0)), true);
      // The rowColumns list has to exist before InsertAdvancedHeader runs, since that method
      // inserts the new row's detail entry into it.
      aOwner.AddModel((TMd) new TIndLstMd("rowColumns"), true);
      this.InsertAdvancedHeader(0);
    }
    
    /// <summary>
    /// Fills an empty entry of rowColumns with a columnCount of 1 and a columnData grid holding
    /// exactly one row, so the stored count and the grid size agree from the start.
    /// </summary>
    internal void
      BuildAdvancedHeaderColumns(TMd aOwner)
    {
      aOwner.AddModel((TMd) new TIntMd("columnCount", 1), true);
      TGridMd tgridMd = (TGridMd) aOwner.AddModel((TMd) new TGridMd("columnData"), true);
      tgridMd.AddModel((TMd) new TColMd("col", (TFldMd) new TIntMd("", 0)), true);
      tgridMd.AddModel((TMd) new TColMd("width", (TFldMd) new TFloatMd("", 0.0)), true);
      tgridMd.AddModel((TMd) new TColMd("text", (TFldMd) new TStrMd("", "")), true);
      tgridMd.AddModel((TMd) new TColMd("fontStyle", (TFldMd) new TStrMd("", "")), true);
      tgridMd.AddModel((TMd) new TColMd("cellStyle", (TFldMd) new TStrMd("", "")), true);
      tgridMd.AddModel((TMd) new TColMd("rightAligned", (TFldMd) new TBoolMd("", false, true)), true);
      tgridMd.AddRow();
    }
    
    /// <summary>
    /// Brings one header row's columnData grid to the size stored in its columnCount and copies
    /// that count into the summary column "base/advancedRows/columns". Extra rows are removed from
    /// the end. Each added row after the first gets empty text and copies font style, cell style
    /// and width from the row before it. Example: count 3 with one row of width 5.0 adds rows 2 and
    /// 3, both with width 5.0. A count of 0 deletes every row.
    /// </summary>
    internal void
      AdjustAdvancedHeaderColumnCount(int aHeaderRow)
    {
      string address1 = TDGDTableSettingsMvModelManager.AHDetailColumnCount;
      object[] objArray1 = new object[1];
      int index1 = 0;
      int num1 = aHeaderRow + 1;
      objArray1[index1] = (object) num1;
      TIntMd modelWithAddress1 = (TIntMd) this.GetModelWithAddress(SysUtils.Format(address1, objArray1));
      int count = modelWithAddress1.Value;
      string address2 = "base/advancedRows/columns[%d]";
      object[] objArray2 = new object[1];
      int index2 = 0;
      int num2 = aHeaderRow + 1;
      objArray2[index2] = (object) num2;
      TIntMd modelWithAddress2 = (TIntMd) this.GetModelWithAddress(SysUtils.Format(address2, objArray2));
      // The summary grid mirrors the count so that advancedRows shows the number of cells per
      // header row without opening the detail entry.
      modelWithAddress2.Value = count;
      string address3 = TDGDTableSettingsMvModelManager.AHDetailGridAddress;
      object[] objArray3 = new object[1];
      int index3 = 0;
      int num3 = aHeaderRow + 1;
      objArray3[index3] = (object) num3;
      TGridMd modelWithAddress3 = (TGridMd) this.GetModelWithAddress(SysUtils.Format(address3, objArray3));
      // Trimming always takes the last row, so cells at lower positions keep their text and
      // styles.
      while (modelWithAddress3.RowCount() > count)
        modelWithAddress3.DeleteRow(modelWithAddress3.RowCount() - 1);
      while (modelWithAddress3.RowCount() < count)
      {
        modelWithAddress3.AddRow();
        // A row added to an empty grid has no row before it to copy from, so it is left with the
        // grid's column defaults.
        if (modelWithAddress3.RowCount() > 1)
          this.InitAdvancedHeaderData(aHeaderRow, modelWithAddress3.RowCount() - 1, "", this.get_AdvancedHeaderFontStyle(aHeaderRow, modelWithAddress3.RowCount() - 2), this.get_AdvancedHeaderCellStyle(aHeaderRow, modelWithAddress3.RowCount() - 2), this.get_AdvancedHeaderColumnWidth(aHeaderRow, modelWithAddress3.RowCount() - 2));
      }
    }
    
    /// <summary>
    /// Adds up every width cell of one header row's columnData grid and stores the sum in
    /// "base/advancedRows/width" for that row. Example: widths 5.0 and 7.5 store 12.5; an empty
    /// grid stores 0.0.
    /// </summary>
    internal void
      SumAdvancedHeaderColumnWidth(int aHeaderRow)
    {
      double num1 = 0.0;
      string str = TDGDTableSettingsMvModelManager.AHDetailWidthAddress;
      object[] objArray1 = new object[1];
      int index1 = 0;
      int num2 = aHeaderRow + 1;
      objArray1[index1] = (object) num2;
      TColMd modelWithAddress1 = (TColMd) this.GetModelWithAddress(SysUtils.Format(str, objArray1));
      // The address without a row index returns the whole width column, whose child models are the
      // per-row cells counted here.
      int num4 = ((TMd) modelWithAddress1).ModelCount();
      for (int index2 = 0; index2 < num4; ++index2)
      {
        num1 += ((TFloatMd) ((TMd) modelWithAddress1).GetModel(index2)).Value;
        // A NaN or infinite partial sum raises OverflowException before anything is stored, so the
        // previous summary width stays in place.
        if (double.IsNaN(num1) || double.IsInfinity(num1))
          throw new OverflowException();
      }
      string address = "base/advancedRows/width[%d]";
      object[] objArray2 = new object[1];
      int index3 = 0;
      int num8 = aHeaderRow + 1;
      objArray2[index3] = (object) num8;
      TFloatMd modelWithAddress2 = (TFloatMd) this.GetModelWithAddress(SysUtils.Format(address, objArray2));
      modelWithAddress2.Value = num1;
    }
    
    /// <summary>
    /// Renumbers the "col" cells of one header row to 1, 2, 3 and so on by position. The early
    /// return covers an empty grid, where the last index is -1; after inserts or deletes the
    /// numbers again match each cell's position.
    /// </summary>
    internal void
      UpdateAdvancedHeaderColumn(int aHeaderRow)
    {
      string address = TDGDTableSettingsMvModelManager.AHDetailColumnAddress;
      object[] objArray = new object[1];
      int index1 = 0;
      int num1 = aHeaderRow + 1;
      objArray[index1] = (object) num1;
      TColMd modelWithAddress = (TColMd) this.GetModelWithAddress(SysUtils.Format(address, objArray));
      int num2 = 0;
      int num3 = ((TMd) modelWithAddress).ModelCount() - 1;
      int index2 = num2;
      if (num3 < index2)
        return;
      int num4 = num3 + 1;
      do
      {
        ((TIntMd) ((TMd) modelWithAddress).GetModel(index2)).Value = index2 + 1;
        ++index2;
      }
      while (index2 != num4);
    }
    
    /// <summary>
    /// Renumbers the "row" column of advancedRows to 1..n by position, so the numbers stay
    /// continuous after a header row is inserted or deleted in the middle.
    /// </summary>
    internal void
      UpdateAdvancedHeaderRow()
    {
      TColMd modelWithAddress = (TColMd) this.GetModelWithAddress("base/advancedRows/row");
      int num1 = 0;
      int num2 = ((TMd) modelWithAddress).ModelCount() - 1;
      int index = num1;
      if (num2 < index)
        return;
      int num3 = num2 + 1;
      do
      {
        ((TIntMd) ((TMd) modelWithAddress).GetModel(index)).Value = index + 1;
        ++index;
      }
      while (index != num3);
    }
    
    /// <summary>
    /// Renumbers colNo to 1..n by position over the columns grid, in the same way as the two
    /// methods above.
    /// </summary>
    internal void
      UpdateColumnNo()
    {
      TColMd modelWithAddress = (TColMd) this.GetModelWithAddress("base/columns/colNo");
      int num1 = 0;
      int num2 = ((TMd) modelWithAddress).ModelCount() - 1;
      int index = num1;
      if (num2 < index)
        return;
      int num3 = num2 + 1;
      do
      {
        ((TIntMd) ((TMd) modelWithAddress).GetModel(index)).Value = index + 1;
        ++index;
      }
      while (index != num3);
    }
    
    /// <summary>
    /// Copies a column's header text into displayHeader with every character below code 32 removed,
    /// so tabs and line breaks vanish. Example: "Total" followed by a line break and "Sum" becomes
    /// "TotalSum". A null header gives an empty display header.
    /// </summary>
    internal void
      UpdateDisplayHeader(int aColumn)
    {
      string address1 = TDGDTableSettingsMvModelManager.DetailHeaderAddress;
      object[] objArray = new object[1];
      int index1 = 0;
      int num1 = aColumn + 1;
      objArray[index1] = (object) num1;
      string str = ((TStrMd) this.GetModelWithAddress(SysUtils.Format(address1, objArray))).Value;
      string address2 = "";
      // A null value gives a length of 0, so the loop is skipped and an empty string is stored.
      int num3 = str != null ? str.Length : 0;
      for (int index2 = 1; index2 <= num3; ++index2)
      {
        // The loop runs 1..length and reads index - 1; characters are compared by their UTF-16
        // code.
        if ((int) str[index2 - 1] >= 32)
          address2 += str[index2 - 1].ToString();
      }
      string address3 = "base/columns/displayHeader[%d]";
      object[] objArray2 = new object[1];
      int index3 = 0;
      int num5 = aColumn + 1;
      objArray2[index3] = (object) num5;
      TStrMd modelWithAddress = (TStrMd) this.GetModelWithAddress(SysUtils.Format(address3, objArray2));
      modelWithAddress.Value = address2;
    }
    
    /// <summary>
    /// Stores the sum of all column widths in "base/totalWidth", the value TableWidth returns.
    /// Example: columns of 5.0, 5.0 and 10.0 give 20.0. As in SumAdvancedHeaderColumnWidth, a NaN
    /// or infinite sum throws OverflowException and totalWidth is left unchanged.
    /// </summary>
    internal void
      SumColumnsWidth()
    {
      double num1 = 0.0;
      TColMd modelWithAddress = (TColMd) this.GetModelWithAddress("base/columns/width");
      int num3 = ((TMd) modelWithAddress).ModelCount();
      for (int index = 0; index < num3; ++index)
      {
        num1 += ((TFloatMd) ((TMd) modelWithAddress).GetModel(index)).Value;
        if (double.IsNaN(num1) || double.IsInfinity(num1))
          throw new OverflowException();
      }
      ((TFloatMd) this.GetModelWithAddress("base/totalWidth")).Value = num1;
    }
    
    /// <summary>
    /// Writes nine fields of one column row, which has to exist already. colNo and displayHeader
    /// are not written here; they are derived by UpdateColumnNo and UpdateDisplayHeader.
    /// </summary>
    internal void
      InitColumnData(int aColIndex, string aType, string aHeader, string aHeaderFont, string aHeaderCellStyle, string aColumnFont, string aColumnCellStyle, double aWidth, bool aHeaderRightAligned, bool aColumnRightAligned)
    {
      string address1 = TDGDTableSettingsMvModelManager.DetailTypeAddress;
      object[] objArray1 = new object[1];
      int index1 = 0;
      int num1 = aColIndex + 1;
      objArray1[index1] = (object) num1;
      TStrMd modelWithAddress1 = (TStrMd) this.GetModelWithAddress(SysUtils.Format(address1, objArray1));
      modelWithAddress1.Value = aType;
      string address2 = TDGDTableSettingsMvModelManager.DetailHeaderAddress;
      object[] objArray2 = new object[1];
      int index2 = 0;
      int num2 = aColIndex + 1;
      objArray2[index2] = (object) num2;
      TStrMd modelWithAddress2 = (TStrMd) this.GetModelWithAddress(SysUtils.Format(address2, objArray2));
      modelWithAddress2.Value = aHeader;
      string address3 = TDGDTableSettingsMvModelManager.DetailHeaderStyleAddress;
      object[] objArray3 = new object[1];
      int index3 = 0;
      int num3 = aColIndex + 1;
      objArray3[index3] = (object) num3;
      TStrMd modelWithAddress3 = (TStrMd) this.GetModelWithAddress(SysUtils.Format(address3, objArray3));
      modelWithAddress3.Value = aHeaderFont;
      string address4 = TDGDTableSettingsMvModelManager.DetailHeaderCellStyleAddress;
      object[] objArray4 = new object[1];
      int index4 = 0;
      int num4 = aColIndex + 1;
      objArray4[index4] = (object) num4;
      TStrMd modelWithAddress4 = (TStrMd) this.GetModelWithAddress(SysUtils.Format(address4, objArray4));
      modelWithAddress4.Value = aHeaderCellStyle;
      string address5 = TDGDTableSettingsMvModelManager.DetailHeaderRightAlignedAddress;
      object[] objArray5 = new object[1];
      int index5 = 0;
      int num5 = aColIndex + 1;
      objArray5[index5] = (object) num5;
      TBoolMd modelWithAddress5 = (TBoolMd) this.GetModelWithAddress(SysUtils.Format(address5, objArray5));
      modelWithAddress5.Value = aHeaderRightAligned;
      string address6 = TDGDTableSettingsMvModelManager.DetailColumnFontStyleAddress;
      object[] objArray6 = new object[1];
      int index6 = 0;
      int num6 = aColIndex + 1;
      objArray6[index6] = (object) num6;
      TStrMd modelWithAddress6 = (TStrMd) this.GetModelWithAddress(SysUtils.Format(address6, objArray6));
      modelWithAddress6.Value = aColumnFont;
      string address7 = TDGDTableSettingsMvModelManager.DetailColumnCellStyleAddress;
      object[] objArray7 = new object[1];
      int index7 = 0;
      int num7 = aColIndex + 1;
      objArray7[index7] = (object) num7;
      TStrMd modelWithAddress7 = (TStrMd) this.GetModelWithAddress(SysUtils.Format(address7, objArray7));
      modelWithAddress7.Value = aColumnCellStyle;
      string address8 = TDGDTableSettingsMvModelManager.DetailColumnRightAlignedAddress;
      object[] objArray8 = new object[1];
      int index8 = 0;
      int num8 = aColIndex + 1;
      objArray8[index8] = (object) num8;
      TBoolMd modelWithAddress8 = (TBoolMd) this.GetModelWithAddress(SysUtils.Format(address8, objArray8));
      modelWithAddress8.Value = aColumnRightAligned;
      string address9 = TDGDTableSettingsMvModelManager.DetailWidthAddress;
      object[] objArray9 = new object[1];
      int index9 = 0;
      int num9 = aColIndex + 1;
      objArray9[index9] = (object) num9;
      TFloatMd modelWithAddress9 = (TFloatMd) this.GetModelWithAddress(SysUtils.Format(address9, objArray9));
      modelWithAddress9.Value = aWidth;
    }
    
    /// <summary>
    /// Writes text, font style, cell style and width of one cell in one header row's columnData
    /// grid; the address takes two one-based positions, header row then cell. Right alignment is
    /// not written and keeps its current value.
    /// </summary>
    internal void
      InitAdvancedHeaderData(int aHeaderRow, int aColIndex, string aText, string aFont, string aCellStyle, double aWidth)
    {
      string address1 = "base/rowColumns[%d]/columnData/text[%d]";
      object[] objArray1 = new object[2];
      int index1 = 0;
      int num1 = aHeaderRow + 1;
      objArray1[index1] = (object) num1;
      int index2 = 1;
      int num2 = aColIndex + 1;
      objArray1[index2] = (object) num2;
      TStrMd modelWithAddress1 = (TStrMd) this.GetModelWithAddress(SysUtils.Format(address1, objArray1));
      modelWithAddress1.Value = aText;
      string address2 = "base/rowColumns[%d]/columnData/fontStyle[%d]";
      object[] objArray2 = new object[2];
      int index3 = 0;
      int num3 = aHeaderRow + 1;
      objArray2[index3] = (object) num3;
      int index4 = 1;
      int num4 = aColIndex + 1;
      objArray2[index4] = (object) num4;
      TStrMd modelWithAddress2 = (TStrMd) this.GetModelWithAddress(SysUtils.Format(address2, objArray2));
      modelWithAddress2.Value = aFont;
      string address3 = "base/rowColumns[%d]/columnData/cellStyle[%d]";
      object[] objArray3 = new object[2];
      int index5 = 0;
      int num5 = aHeaderRow + 1;
      objArray3[index5] = (object) num5;
      int index6 = 1;
      int num6 = aColIndex + 1;
      objArray3[index6] = (object) num6;
      TStrMd modelWithAddress3 = (TStrMd) this.GetModelWithAddress(SysUtils.Format(address3, objArray3));
      modelWithAddress3.Value = aCellStyle;
      string address4 = "base/rowColumns[%d]/columnData/width[%d]";
      object[] objArray4 = new object[2];
      int index7 = 0;
      int num7 = aHeaderRow + 1;
      objArray4[index7] = (object) num7;
      int index8 = 1;
      int num8 = aColIndex + 1;
      objArray4[index8] = (object) num8;
      TFloatMd modelWithAddress4 = (TFloatMd) this.GetModelWithAddress(SysUtils.Format(address4, objArray4));
      modelWithAddress4.Value = aWidth;
    }
    
    /// <summary>
    /// Column and header-row counts come from the grids' real row counts, not from a stored number.
    /// </summary>
    internal int
      GetColumnCount()
    {
      return ((TGridMd) this.GetModelWithAddress("base/columns")).RowCount();
    }
    
    internal int
      GetAdvancedHeaderCount()
    {
      return ((TGridMd) this.GetModelWithAddress("base/advancedRows")).RowCount();
    }
    
    /// <summary>
    /// rowCount is a plain stored integer (default 5 from BuildModel); nothing in this class ties
    /// it to any grid size.
    /// </summary>
    internal int
      GetRowCount()
    {
      return ((TIntMd) this.GetModelWithAddress("base/rowCount")).Value;
    }
    
    internal double
      GetTableWidth()
    {
      return ((TFloatMd) this.GetModelWithAddress("base/totalWidth")).Value;
    }
    
    /// <summary>
    /// Like every indexed getter below, an index that has no row yields an address with no model,
    /// and the cast result is then used directly.
    /// </summary>
    internal double
      GetColumnWidth(int Index)
    {
      string address = TDGDTableSettingsMvModelManager.DetailWidthAddress;
      object[] objArray = new object[1];
      int index = 0;
      int num = Index + 1;
      objArray[index] = (object) num;
      return ((TFloatMd) this.GetModelWithAddress(SysUtils.Format(address, objArray))).Value;
    }
    
    internal string
      GetColumnCellStyle(int Index)
    {
      string address = TDGDTableSettingsMvModelManager.DetailColumnCellStyleAddress;
      object[] objArray = new object[1];
      int index = 0;
      int num = Index + 1;
      objArray[index] = (object) num;
      return ((TStrMd) this.GetModelWithAddress(SysUtils.Format(address, objArray))).Value;
    }
    
    internal string
      GetColumnFontStyle(int Index)
    {
      string address = TDGDTableSettingsMvModelManager.DetailColumnFontStyleAddress;
      object[] objArray = new object[1];
      int index = 0;
      int num = Index + 1;
      objArray[index] = (object) num;
      return ((TStrMd) this.GetModelWithAddress(SysUtils.Format(address, objArray))).Value;
    }
    
    internal bool
      GetColumnRightAligned(int Index)
    {
      string address = TDGDTableSettingsMvModelManager.DetailColumnRightAlignedAddress;
      object[] objArray = new object[1];
      int index = 0;
      int num = Index + 1;
      objArray[index] = (object) num;
      return ((TBoolMd) this.GetModelWithAddress(SysUtils.Format(address, objArray))).Value;
    }
    
    internal string
      GetColumnType(int Index)
    {
      string address = TDGDTableSettingsMvModelManager.DetailTypeAddress;
      object[] objArray = new object[1];
      int index = 0;
      int num = Index + 1;
      objArray[index] = (object) num;
      return ((TStrMd) this.GetModelWithAddress(SysUtils.Format(address, objArray))).Value;
    }
    
    internal bool
      GetUseHeader()
    {
      return ((TBoolMd) this.GetModelWithAddress("base/useHeader")).Value;
    }
    
    internal string
      GetHeaderCellStyle(int Index)
    {
      string address = TDGDTableSettingsMvModelManager.DetailHeaderCellStyleAddress;
      object[] objArray = new object[1];
      int index = 0;
      int num = Index + 1;
      objArray[index] = (object) num;
      return ((TStrMd) this.GetModelWithAddress(SysUtils.Format(address, objArray))).Value;
    }
    
    internal string
      GetHeaderFontStyle(int Index)
    {
      string address = TDGDTableSettingsMvModelManager.DetailHeaderStyleAddress;
      object[] objArray = new object[1];
      int index = 0;
      int num = Index + 1;
      objArray[index] = (object) num;
      return ((TStrMd) this.GetModelWithAddress(SysUtils.Format(address, objArray))).Value;
    }
    
    internal string
      GetHeaderText(int Index)
    {
      string address = TDGDTableSettingsMvModelManager.DetailHeaderAddress;
      object[] objArray = new object[1];
      int index = 0;
      int num = Index + 1;
      objArray[index] = (object) num;
      return ((TStrMd) this.GetModelWithAddress(SysUtils.Format(address, objArray))).Value;
    }
    
    internal bool
      GetHeaderRightAligned(int Index)
    {
      string address = TDGDTableSettingsMvModelManager.DetailHeaderRightAlignedAddress;
      object[] objArray = new object[1];
      int index = 0;
      int num = Index + 1;
      objArray[index] = (object) num;
      return ((TBoolMd) this.GetModelWithAddress(SysUtils.Format(address, objArray))).Value;
    }
    
    internal bool
      GetUseUseAdvancedHeader()
    {
      return ((TBoolMd) this.GetModelWithAddress("base/useAdvancedHeader")).Value;
    }
    
    /// <summary>
    /// Returns the stored columnCount of a header row, which AdjustAdvancedHeaderColumnCount keeps
    /// equal to the size of that row's columnData grid.
    /// </summary>
    internal int
      GetAdvancedHeaderColumnCount(int Index)
    {
      string address = TDGDTableSettingsMvModelManager.AHDetailColumnCount;
      object[] objArray = new object[1];
      int index = 0;
      int num = Index + 1;
      objArray[index] = (object) num;
      return ((TIntMd) this.GetModelWithAddress(SysUtils.Format(address, objArray))).Value;
    }
    
    /// <summary>
    /// Reads one cell of a header row: Index picks the rowColumns entry, Column the row of its
    /// columnData grid, both zero-based.
    /// </summary>
    internal double
      GetAdvancedHeaderColumnWidth(int Index, int Column)
    {
      string address = "base/rowColumns[%d]/columnData/width[%d]";
      object[] objArray = new object[2];
      int index1 = 0;
      int num1 = Index + 1;
      objArray[index1] = (object) num1;
      int index2 = 1;
      int num2 = Column + 1;
      objArray[index2] = (object) num2;
      return ((TFloatMd) this.GetModelWithAddress(SysUtils.Format(address, objArray))).Value;
    }
    
    internal string
      GetAdvancedHeaderCellStyle(int Index, int Column)
    {
      string address = "base/rowColumns[%d]/columnData/cellStyle[%d]";
      object[] objArray = new object[2];
      int index1 = 0;
      int num1 = Index + 1;
      objArray[index1] = (object) num1;
      int index2 = 1;
      int num2 = Column + 1;
      objArray[index2] = (object) num2;
      return ((TStrMd) this.GetModelWithAddress(SysUtils.Format(address, objArray))).Value;
    }
    
    internal string
      GetAdvancedHeaderFontStyle(int Index, int Column)
    {
      string address = "base/rowColumns[%d]/columnData/fontStyle[%d]";
      object[] objArray = new object[2];
      int index1 = 0;
      int num1 = Index + 1;
      objArray[index1] = (object) num1;
      int index2 = 1;
      int num2 = Column + 1;
      objArray[index2] = (object) num2;
      return ((TStrMd) this.GetModelWithAddress(SysUtils.Format(address, objArray))).Value;
    }
    
    internal bool
      GetAdvancedHeaderRightAligned(int Index, int Column)
    {
      string address = "base/rowColumns[%d]/columnData/rightAligned[%d]";
      object[] objArray = new object[2];
      int index1 = 0;
      int num1 = Index + 1;
      objArray[index1] = (object) num1;
      int index2 = 1;
      int num2 = Column + 1;
      objArray[index2] = (object) num2;
      return ((TBoolMd) this.GetModelWithAddress(SysUtils.Format(address, objArray))).Value;
    }
    
    internal string
      GetAdvancedHeaderText(int Index, int Column)
    {
      string address = "base/rowColumns[%d]/columnData/text[%d]";
      object[] objArray = new object[2];
      int index1 = 0;
      int num1 = Index + 1;
      objArray[index1] = (object) num1;
      int index2 = 1;
      int num2 = Column + 1;
      objArray[index2] = (object) num2;
      return ((TStrMd) this.GetModelWithAddress(SysUtils.Format(address, objArray))).Value;
    }
    
    /// <summary>
    /// Stores a new cell count for a header row and resizes its grid at once.
    /// AdjustAdvancedHeaderColumnCount does nothing once sizes agree, so a second run triggered by
    /// the observer on columnCount leaves the grid as it is.
    /// </summary>
    internal void
      SetAdvancedHeaderColumnCount(int aHeaderRow, [In] int Value)
    {
      string address = TDGDTableSettingsMvModelManager.AHDetailColumnCount;
      object[] objArray = new object[1];
      int index = 0;
      int num = aHeaderRow + 1;
      objArray[index] = (object) num;
      TIntMd modelWithAddress = (TIntMd) this.GetModelWithAddress(SysUtils.Format(address, objArray));
      modelWithAddress.Value = Value;
      this.AdjustAdvancedHeaderColumnCount(aHeaderRow);
    }
    
    /// <summary>
    /// Grows the table by appending default columns or shrinks it by deleting from the end.
    /// Example: from 2 to 4 appends two columns; from 4 to 1 deletes indexes 3, 2 and 1, so the
    /// first column keeps its settings. Equal counts change nothing.
    /// </summary>
    internal void
      SetColumnCount([In] int Value)
    {
      int num1 = this.ColumnCount;
      if (num1 < Value)
      {
        do
        {
          this.AddColumn();
          ++num1;
        }
        while (num1 < Value);
      }
      // After growing, num1 equals Value and this return is taken; only a shrink continues.
      if (num1 <= Value)
        return;
      do
      {
        this.DeleteColumn(num1 - 1);
        --num1;
      }
      while (num1 > Value);
    }
    
    internal void
      SetAdvancedHeaderColumnWidth(int Index, int Column, [In] double Value)
    {
      string address = "base/rowColumns[%d]/columnData/width[%d]";
      object[] objArray = new object[2];
      int index1 = 0;
      int num1 = Index + 1;
      objArray[index1] = (object) num1;
      int index2 = 1;
      int num2 = Column + 1;
      objArray[index2] = (object) num2;
      TFloatMd modelWithAddress = (TFloatMd) this.GetModelWithAddress(SysUtils.Format(address, objArray));
      modelWithAddress.Value = Value;
    }
    
    internal void
      SetAdvancedHeaderCellStyle(int Index, int Column, [In] string Value)
    {
      string address = "base/rowColumns[%d]/columnData/cellStyle[%d]";
      object[] objArray = new object[2];
      int index1 = 0;
      int num1 = Index + 1;
      objArray[index1] = (object) num1;
      int index2 = 1;
      int num2 = Column + 1;
      objArray[index2] = (object) num2;
      TStrMd modelWithAddress = (TStrMd) this.GetModelWithAddress(SysUtils.Format(address, objArray));
      modelWithAddress.Value = Value;
    }
    
    internal void
      SetAdvancedHeaderFontStyle(int Index, int Column, [In] string Value)
    {
      string address = "base/rowColumns[%d]/columnData/fontStyle[%d]";
      object[] objArray = new object[2];
      int index1 = 0;
      int num1 = Index + 1;
      objArray[index1] = (object) num1;
      int index2 = 1;
      int num2 = Column + 1;
      objArray[index2] = (object) num2;
      TStrMd modelWithAddress = (TStrMd) this.GetModelWithAddress(SysUtils.Format(address, objArray));
      modelWithAddress.Value = Value;
    }
    
    internal void
      SetAdvancedHeaderRightAligned(int Index, int Column, [In] bool Value)
    {
      string address = "base/rowColumns[%d]/columnData/rightAligned[%d]";
      object[] objArray = new object[2];
      int index1 = 0;
      int num1 = Index + 1;
      objArray[index1] = (object) num1;
      int index2 = 1;
      int num2 = Column + 1;
      objArray[index2] = (object) num2;
      TBoolMd modelWithAddress = (TBoolMd) this.GetModelWithAddress(SysUtils.Format(address, objArray));
      modelWithAddress.Value = Value;
    }
    
    internal void
      SetAdvancedHeaderText(int Index, int Column, [In] string Value)
    {
      string address = "base/rowColumns[%d]/columnData/text[%d]";
      object[] objArray = new object[2];
      int index1 = 0;
      int num1 = Index + 1;
      objArray[index1] = (object) num1;
      int index2 = 1;
      int num2 = Column + 1;
      objArray[index2] = (object) num2;
      TStrMd modelWithAddress = (TStrMd) this.GetModelWithAddress(SysUtils.Format(address, objArray));
      modelWithAddress.Value = Value;
    }
    
    internal void
      SetColumnWidth(int Index, [In] double Value)
    {
      string address = TDGDTableSettingsMvModelManager.DetailWidthAddress;
      object[] objArray = new object[1];
      int index = 0;
      int num = Index + 1;
      objArray[index] = (object) num;
      TFloatMd modelWithAddress = (TFloatMd) this.GetModelWithAddress(SysUtils.Format(address, objArray));
      modelWithAddress.Value = Value;
    }
    
    /// <summary>
    /// Sets only the stored rowCount value; no grid is resized.
    /// </summary>
    internal void
      SetRowCount([In] int Value)
    {
      ((TIntMd) this.GetModelWithAddress("base/rowCount")).Value = Value;
    }
    
    internal void
      SetUseUseAdvancedHeader([In] bool Value)
    {
      ((TBoolMd) this.GetModelWithAddress("base/useAdvancedHeader")).Value = Value;
    }
    
    /// <summary>
    /// Adds header rows at the end or deletes them from the end until the count matches, the same
    /// pattern as SetColumnCount. Each add creates a full detail entry and each delete removes one
    /// through DeleteAdvancedHeader.
    /// </summary>
    internal void
      SetAdvancedHeaderCount([In] int Value)
    {
      int num1 = this.AdvancedHeaderCount;
      if (num1 < Value)
      {
        do
        {
          this.AddAdvancedHeader();
          ++num1;
        }
        while (num1 < Value);
      }
      if (num1 <= Value)
        return;
      do
      {
        this.DeleteAdvancedHeader(num1 - 1);
        --num1;
      }
      while (num1 > Value);
    }
    
    internal void
      SetHeaderText(int Index, [In] string Value)
    {
      string address = TDGDTableSettingsMvModelManager.DetailHeaderAddress;
      object[] objArray = new object[1];
      int index = 0;
      int num = Index + 1;
      objArray[index] = (object) num;
      TStrMd modelWithAddress = (TStrMd) this.GetModelWithAddress(SysUtils.Format(address, objArray));
      modelWithAddress.Value = Value;
    }
    
    internal void
      SetHeaderFontStyle(int Index, [In] string Value)
    {
      string address = TDGDTableSettingsMvModelManager.DetailHeaderStyleAddress;
      object[] objArray = new object[1];
      int index = 0;
      int num = Index + 1;
      objArray[index] = (object) num;
      TStrMd modelWithAddress = (TStrMd) this.GetModelWithAddress(SysUtils.Format(address, objArray));
      modelWithAddress.Value = Value;
    }
    
    internal void
      SetHeaderCellStyle(int Index, [In] string Value)
    {
      string address = TDGDTableSettingsMvModelManager.DetailHeaderCellStyleAddress;
      object[] objArray = new object[1];
      int index = 0;
      int num = Index + 1;
      objArray[index] = (object) num;
      TStrMd modelWithAddress = (TStrMd) this.GetModelWithAddress(SysUtils.Format(address, objArray));
      modelWithAddress.Value = Value;
    }
    
    internal void
      SetHeaderRightAligned(int Index, [In] bool Value)
    {
      string address = TDGDTableSettingsMvModelManager.DetailHeaderRightAlignedAddress;
      object[] objArray = new object[1];
      int index = 0;
      int num = Index + 1;
      objArray[index] = (object) num;
      TBoolMd modelWithAddress = (TBoolMd) this.GetModelWithAddress(SysUtils.Format(address, objArray));
      modelWithAddress.Value = Value;
    }
    
    internal void
      SetColumnFontStyle(int Index, [In] string Value)
    {
      string address = TDGDTableSettingsMvModelManager.DetailColumnFontStyleAddress;
      object[] objArray = new object[1];
      int index = 0;
      int num = Index + 1;
      objArray[index] = (object) num;
      TStrMd modelWithAddress = (TStrMd) this.GetModelWithAddress(SysUtils.Format(address, objArray));
      modelWithAddress.Value = Value;
    }
    
    internal void
      SetColumnCellStyle(int Index, [In] string Value)
    {
      string address = TDGDTableSettingsMvModelManager.DetailColumnCellStyleAddress;
      object[] objArray = new object[1];
      int index = 0;
      int num = Index + 1;
      objArray[index] = (object) num;
      TStrMd modelWithAddress = (TStrMd) this.GetModelWithAddress(SysUtils.Format(address, objArray));
      modelWithAddress.Value = Value;
    }
    
    internal void
      SetColumnRightAligned(int Index, [In] bool Value)
    {
      string address = TDGDTableSettingsMvModelManager.DetailColumnRightAlignedAddress;
      object[] objArray = new object[1];
      int index = 0;
      int num = Index + 1;
      objArray[index] = (object) num;
      TBoolMd modelWithAddress = (TBoolMd) this.GetModelWithAddress(SysUtils.Format(address, objArray));
      modelWithAddress.Value = Value;
    }
    
    /// <summary>
    /// Stores a column type, with null or empty replaced by "Editing", the same type InsertColumn
    /// gives new columns, so a column never holds an empty type through this setter.
    /// </summary>
    internal void
      SetColumnType(int Index, string Value)
    {
      if (string.IsNullOrEmpty(Value))
      {
        Value = "Editing";
      }
      string address = TDGDTableSettingsMvModelManager.DetailTypeAddress;
      object[] objArray = new object[1];
      int index = 0;
      int num = Index + 1;
      objArray[index] = (object) num;
      TStrMd modelWithAddress = (TStrMd) this.GetModelWithAddress(SysUtils.Format(address, objArray));
      modelWithAddress.Value = Value;
    }
    
    internal void
      SetUseHeader([In] bool Value)
    {
      ((TBoolMd) this.GetModelWithAddress("base/useHeader")).Value = Value;
    }
    
    
    /// <summary>
    /// Registers the advanced-header observer on each rowColumns entry present now, the columns
    /// observer on the columns grid, and the checkbox observer on both header flags. The boolean
    /// argument differs between the grids and the two flags and is passed through to the base
    /// method.
    /// </summary>
    public void
      AddObservers()
    {
      TIndLstMd modelWithAddress = (TIndLstMd) this.GetModelWithAddress("base/rowColumns");
      int num1 = 0;
      int num2 = ((TMd) modelWithAddress).ModelCount() - 1;
      int index = num1;
      if (num2 >= index)
      {
        int num3 = num2 + 1;
        do
        {
          // Each header row's entry is registered by its own address; rows added later are
          // registered by InsertAdvancedHeader instead.
          this.RegisterObserverToModel(((TMd) modelWithAddress).GetModel(index).GetAddress(), this.FAdvancedHeaderObserver, true);
          ++index;
        }
        while (index != num3);
      }
      this.RegisterObserverToModel(this.GetModelWithAddress("base/columns").GetAddress(), this.FColumnsObserver, true);
      this.RegisterObserverToModel(this.GetModelWithAddress("base/useHeader").GetAddress(), this.FHeaderCheckBoxObserver, false);
      this.RegisterObserverToModel(this.GetModelWithAddress("base/useAdvancedHeader").GetAddress(), this.FHeaderCheckBoxObserver, false);
    }
    
    /// <summary>
    /// Unregisters the same set of observers and addresses that AddObservers registered, with the
    /// same observer instances.
    /// </summary>
    public void
      RemoveObservers()
    {
      this.UnregisterObserverInModel(this.GetModelWithAddress("base/columns").GetAddress(), this.FColumnsObserver);
      TIndLstMd modelWithAddress = (TIndLstMd) this.GetModelWithAddress("base/rowColumns");
      int num1 = 0;
      int num2 = ((TMd) modelWithAddress).ModelCount() - 1;
      int index = num1;
      if (num2 >= index)
      {
        int num3 = num2 + 1;
        do
        {
          this.UnregisterObserverInModel(((TMd) modelWithAddress).GetModel(index).GetAddress(), this.FAdvancedHeaderObserver);
          ++index;
        }
        while (index != num3);
      }
      this.UnregisterObserverInModel(this.GetModelWithAddress("base/useHeader").GetAddress(), this.FHeaderCheckBoxObserver);
      this.UnregisterObserverInModel(this.GetModelWithAddress("base/useAdvancedHeader").GetAddress(), this.FHeaderCheckBoxObserver);
    }
    
    /// <summary>
    /// Creates the full model: root "base" with four settings, the columns grid with one column and
    /// the advanced header structure with one header row, then sets up observers. this.Model is
    /// assigned before the builders run because they look models up by address from the root.
    /// </summary>
    public void
      BuildModel()
    {
      TMd aOwner = new TMd("base");
      this.Model = aOwner;
      // Defaults: 5 rows, both header flags off, total width 0.0 until SumColumnsWidth runs.
      aOwner.AddModel((TMd) new TIntMd("rowCount", 5), true);
      aOwner.AddModel((TMd) new TBoolMd("useHeader", false, true), true);
      aOwner.AddModel((TMd) new TBoolMd("useAdvancedHeader", false, true), true);
      aOwner.AddModel((TMd) new TFloatMd("totalWidth", 0.0), true);
      this.BuildColumnMd(aOwner);
      this.BuildAdvancedHeaderMd(aOwner);
      // InsertAdvancedHeader has already registered the advanced-header observer on the first
      // rowColumns entry during BuildAdvancedHeaderMd, and AddObservers registers it for every
      // entry again; RemoveAllObservers is called just before that.
      this.RemoveAllObservers();
      this.AddObservers();
    }
    
    /// <summary>
    /// Appends a column at the current row count and returns its zero-based index. Example: with 3
    /// columns it inserts at index 3 and returns 3.
    /// </summary>
    public int
      AddColumn()
    {
      int index = ((TGridMd) this.GetModelWithAddress("base/columns")).RowCount();
      this.InsertColumn(index);
      return index;
    }
    
    /// <summary>
    /// Inserts an empty row in the columns grid and fills it with defaults: type "Editing", empty
    /// header, the style manager's default paragraph and cell styles for header and body, width
    /// 5.0, both alignments off.
    /// </summary>
    public void
      InsertColumn(int aIndex)
    {
      ((TGridMd) this.GetModelWithAddress("base/columns")).InsertRow(aIndex);
      // colNo and displayHeader are left to TColumnsObserver, which renumbers colNo on insert
      // events from the columns grid and rebuilds displayHeader when a header value changes.
      this.InitColumnData(aIndex, "Editing", "", this.FStyleManager.DefaultParagraphStyle, this.FStyleManager.DefaultCellStyle, this.FStyleManager.DefaultParagraphStyle, this.FStyleManager.DefaultCellStyle, 5.0, false, false);
    }
    
    /// <summary>
    /// Deletes the row without a range check; renumbering of colNo is done by TColumnsObserver on
    /// the delete event.
    /// </summary>
    public void
      DeleteColumn(int aIndex)
    {
      ((TGridMd) this.GetModelWithAddress("base/columns")).DeleteRow(aIndex);
    }
    
    /// <summary>
    /// Appends a header row at the position equal to the current advancedRows row count.
    /// </summary>
    public void
      AddAdvancedHeader()
    {
      this.InsertAdvancedHeader(((TGridMd) this.GetModelWithAddress("base/advancedRows")).RowCount());
    }
    
    /// <summary>
    /// Inserts a header row at aIndex: a summary row in advancedRows plus a matching detail entry
    /// at the same position in rowColumns, so row i of the grid and entry i of the list describe
    /// the same header row. Neither catch rethrows: a failure while filling the entry removes that
    /// entry, and a failure in getting the list or inserting the entry deletes the summary row
    /// again.
    /// </summary>
    public void
      InsertAdvancedHeader(int aIndex)
    {
      TGridMd modelWithAddress = (TGridMd) this.GetModelWithAddress("base/advancedRows");
      modelWithAddress.InsertRow(aIndex);
      try
      {
        TIndLstMd tindLstMd = (TIndLstMd) this.GetModelWithAddress("base/rowColumns");
        // The entry is inserted with an empty name; later lookups address it by position through
        // "rowColumns[%d]".
        TMd tmd = ((TMd) tindLstMd).InsertModel(aIndex, new TMd(""), true);
        try
        {
          this.BuildAdvancedHeaderColumns(tmd);
          // Fills the one cell created by BuildAdvancedHeaderColumns with empty text, default
          // styles and width 5.0; the following steps derive from it count 1, summed width 5.0 and
          // cell number 1.
          this.InitAdvancedHeaderData(aIndex, 0, "", this.FStyleManager.DefaultParagraphStyle, this.FStyleManager.DefaultCellStyle, 5.0);
          this.AdjustAdvancedHeaderColumnCount(aIndex);
          this.SumAdvancedHeaderColumnWidth(aIndex);
          this.UpdateAdvancedHeaderColumn(aIndex);
          // All header rows are renumbered, since inserting in the middle shifts the ones after
          // it. Example: inserting at 0 before two rows gives numbers 1, 2, 3.
          this.UpdateAdvancedHeaderRow();
          // The observer is registered on the last entry's address, which is the new entry only
          // when aIndex is the end of the list, as with AddAdvancedHeader and
          // SetAdvancedHeaderCount.
          this.RegisterObserverToModel(((TMd) tindLstMd).GetModel(((TMd) tindLstMd).ModelCount() - 1).GetAddress(), this.FAdvancedHeaderObserver, true);
        }
        catch (Exception)
        {
          ((TMd) tindLstMd).RemoveModel(tmd);
        }
      }
      catch (Exception)
      {
        modelWithAddress.DeleteRow(aIndex);
      }
    }
    
    /// <summary>
    /// Deletes a header row's summary row and detail entry at the same position. An index outside
    /// 0..count-1 returns without any change.
    /// </summary>
    public void
      DeleteAdvancedHeader(int aIndex)
    {
      TGridMd modelWithAddress = (TGridMd) this.GetModelWithAddress("base/advancedRows");
      if (aIndex < 0 || aIndex >= modelWithAddress.RowCount())
        return;
      TIndLstMd tindLstMd = (TIndLstMd) this.GetModelWithAddress("base/rowColumns");
      // The address of the last entry is read before deleting, because the list becomes one
      // shorter and that last position is the one that no longer holds an entry afterwards.
      IAddress oldObserverAddress = ((TMd) tindLstMd).GetModel(((TMd) tindLstMd).ModelCount() - 1).GetAddress();
      modelWithAddress.DeleteRow(aIndex);
      ((TMd) tindLstMd).DeleteModel(aIndex, true);
      this.UnregisterObserverInModel(oldObserverAddress, this.FAdvancedHeaderObserver);
      // Renumbers the remaining header rows so they run 1..n again.
      this.UpdateAdvancedHeaderRow();
    }
    
    /// <summary>
    /// Setting this property adds or removes columns at the end through SetColumnCount.
    /// </summary>
    [Browsable(false)]
    public int
      ColumnCount
    {
      get
      {
        return this.GetColumnCount();
      }
      [param: In] set
      {
        this.SetColumnCount(value);
      }
    }
    
    /// <summary>
    /// Default indexer, exposed under the name ColumnWidth, reading and writing one column's width
    /// by zero-based index. Writing a width here triggers TColumnsObserver, which recomputes
    /// TableWidth.
    /// </summary>
    [IndexerName("ColumnWidth")]
    [Browsable(false)]
    public double
      this[int Index]
    {
      get
      {
        return this.GetColumnWidth(Index);
      }
      [param: In] set
      {
        this.SetColumnWidth(Index, value);
      }
    }
    
    /// <summary>
    /// This and the following get_/set_ methods are accessor pairs for indexed properties; each
    /// forwards to the matching internal Get or Set method without further checks.
    /// </summary>
    [SpecialName]
    public string
      get_ColumnFontStyle(int Index)
    {
      return this.GetColumnFontStyle(Index);
    }
    
    [SpecialName]
    public void
      set_ColumnFontStyle(int Index, [In] string Value)
    {
      this.SetColumnFontStyle(Index, Value);
    }
    
    [SpecialName]
    public string
      get_ColumnCellStyle(int Index)
    {
      return this.GetColumnCellStyle(Index);
    }
    
    [SpecialName]
    public void
      set_ColumnCellStyle(int Index, [In] string Value)
    {
      this.SetColumnCellStyle(Index, Value);
    }
    
    [SpecialName]
    public bool
      get_ColumnRightAligned(int Index)
    {
      return this.GetColumnRightAligned(Index);
    }
    
    [SpecialName]
    public void
      set_ColumnRightAligned(int Index, [In] bool Value)
    {
      this.SetColumnRightAligned(Index, Value);
    }
    
    [SpecialName]
    public string
      get_ColumnType(int Index)
    {
      return this.GetColumnType(Index);
    }
    
    [SpecialName]
    public void
      set_ColumnType(int Index, string Value)
    {
      this.SetColumnType(Index, Value);
    }
    
    [Browsable(false)]
    public bool
      UseHeader
    {
      get
      {
        return this.GetUseHeader();
      }
      [param: In] set
      {
        this.SetUseHeader(value);
      }
    }
    
    [SpecialName]
    public string
      get_HeaderText(int Index)
    {
      return this.GetHeaderText(Index);
    }
    
    [SpecialName]
    public void
      set_HeaderText(int Index, [In] string Value)
    {
      this.SetHeaderText(Index, Value);
    }
    
    [SpecialName]
    public string
      get_HeaderFontStyle(int Index)
    {
      return this.GetHeaderFontStyle(Index);
    }
    
    [SpecialName]
    public void
      set_HeaderFontStyle(int Index, [In] string Value)
    {
      this.SetHeaderFontStyle(Index, Value);
    }
    
    [SpecialName]
    public string
      get_HeaderCellStyle(int Index)
    {
      return this.GetHeaderCellStyle(Index);
    }
    
    [SpecialName]
    public void
      set_HeaderCellStyle(int Index, [In] string Value)
    {
      this.SetHeaderCellStyle(Index, Value);
    }
    
    [SpecialName]
    public bool
      get_HeaderRightAligned(int Index)
    {
      return this.GetHeaderRightAligned(Index);
    }
    
    [SpecialName]
    public void
      set_HeaderRightAligned(int Index, [In] bool Value)
    {
      this.SetHeaderRightAligned(Index, Value);
    }
    
    [Browsable(false)]
    public bool
      UseAdvancedHeader
    {
      get
      {
        return this.GetUseUseAdvancedHeader();
      }
      [param: In] set
      {
        this.SetUseUseAdvancedHeader(value);
      }
    }
    
    [Browsable(false)]
    public int
      AdvancedHeaderCount
    {
      get
      {
        return this.GetAdvancedHeaderCount();
      }
      [param: In] set
      {
        this.SetAdvancedHeaderCount(value);
      }
    }
    
    /// <summary>
    /// Reading the count returns the stored value; writing it through the setter below also resizes
    /// that header row's cell grid.
    /// </summary>
    [SpecialName]
    public int
      get_AdvancedHeaderColumnCount(int Index)
    {
      return this.GetAdvancedHeaderColumnCount(Index);
    }
    
    [SpecialName]
    public void
      set_AdvancedHeaderColumnCount(int aHeaderRow, [In] int Value)
    {
      this.SetAdvancedHeaderColumnCount(aHeaderRow, Value);
    }
    
    /// <summary>
    /// Two-index accessors take the header row first and the cell within the row second, both
    /// zero-based.
    /// </summary>
    [SpecialName]
    public double
      get_AdvancedHeaderColumnWidth(int Index, int Column)
    {
      return this.GetAdvancedHeaderColumnWidth(Index, Column);
    }
    
    [SpecialName]
    public void
      set_AdvancedHeaderColumnWidth(int Index, int Column, [In] double Value)
    {
      this.SetAdvancedHeaderColumnWidth(Index, Column, Value);
    }
    
    [SpecialName]
    public string
      get_AdvancedHeaderText(int Index, int Column)
    {
      return this.GetAdvancedHeaderText(Index, Column);
    }
    
    [SpecialName]
    public void
      set_AdvancedHeaderText(int Index, int Column, [In] string Value)
    {
      this.SetAdvancedHeaderText(Index, Column, Value);
    }
    
    [SpecialName]
    public string
      get_AdvancedHeaderFontStyle(int Index, int Column)
    {
      return this.GetAdvancedHeaderFontStyle(Index, Column);
    }
    
    [SpecialName]
    public void
      set_AdvancedHeaderFontStyle(int Index, int Column, [In] string Value)
    {
      this.SetAdvancedHeaderFontStyle(Index, Column, Value);
    }
    
    [SpecialName]
    public string
      get_AdvancedHeaderCellStyle(int Index, int Column)
    {
      return this.GetAdvancedHeaderCellStyle(Index, Column);
    }
    
    [SpecialName]
    public void
      set_AdvancedHeaderCellStyle(int Index, int Column, [In] string Value)
    {
      this.SetAdvancedHeaderCellStyle(Index, Column, Value);
    }
    
    [SpecialName]
    public bool
      get_AdvancedHeaderRightAligned(int Index, int Column)
    {
      return this.GetAdvancedHeaderRightAligned(Index, Column);
    }
    
    [SpecialName]
    public void
      set_AdvancedHeaderRightAligned(int Index, int Column, [In] bool Value)
    {
      this.SetAdvancedHeaderRightAligned(Index, Column, Value);
    }
    
    /// <summary>
    /// Exposes the stored rowCount; it is independent of ColumnCount and AdvancedHeaderCount.
    /// </summary>
    [Browsable(false)]
    public int
      RowCount
    {
      get
      {
        return this.GetRowCount();
      }
      [param: In] set
      {
        this.SetRowCount(value);
      }
    }
    
    /// <summary>
    /// Read-only: totalWidth is written only by SumColumnsWidth, so its value reflects the column
    /// widths as of the last recomputation.
    /// </summary>
    [Browsable(false)]
    public double
      TableWidth
    {
      get
      {
        return this.GetTableWidth();
      }
    }
    
    /// <summary>
    /// Reacts to changes inside one header row's rowColumns entry and runs the matching
    /// recomputation on the owning manager: resizing, width summing or renumbering.
    /// </summary>
    internal class TAdvancedHeaderObserver : IObserver
    {
      internal TDGDTableSettingsMvModelManager
        FOwner;
      
      public 
        TAdvancedHeaderObserver(TDGDTableSettingsMvModelManager aOwner)
      {
        this.FOwner = aOwner;
      }
      
      /// <summary>
      /// Picks the work from the last segment of the changed address and from the event type; clear
      /// events are ignored for columnCount and width.
      /// </summary>
      public void
        Changed(IObserverMessage Msg)
      {
        IAddress address1 = Msg.GetAddress();
        // The last segment may carry an index such as "width[2]"; the text before the first '[' is
        // kept, so it compares as "width". A segment without '[' is used unchanged.
        string startIndex = address1.GetAddressPathIndex(address1.PathIndexCount() - 1);
        int num1 = startIndex != null ? startIndex.IndexOf('[') + 1 : 0;
        if (num1 > 0)
          startIndex = startIndex.Substring(0, num1 - 1);
        // For a columnCount change the header row is read from the owner of the changed address;
        // for a width change it is read two levels up, since the cell lies inside the columnData
        // grid.
        if (startIndex == "columnCount" && Msg.GetEvent() != TObserverEvent.oeClear)
          this.FOwner.AdjustAdvancedHeaderColumnCount(address1.GetOwnerAddress().GetRow());
        else if (startIndex == "width" && Msg.GetEvent() != TObserverEvent.oeClear)
          this.FOwner.SumAdvancedHeaderColumnWidth(address1.GetOwnerAddress().GetOwnerAddress().GetRow());
        else
        {
          // Only row inserts, clears and deletes on the columnData grid itself lead to renumbering
          // the cells; other events and other segments are ignored.
          if (startIndex != "columnData")
            return;
          TObserverEvent tobserverEvent = Msg.GetEvent();
          if (tobserverEvent == TObserverEvent.oeInsert || tobserverEvent == TObserverEvent.oeClear || tobserverEvent == TObserverEvent.oeDelete)
            this.FOwner.UpdateAdvancedHeaderColumn(address1.GetOwnerAddress().GetRow());
        }
      }
      
      /// <summary>
      /// The remaining members fulfil the IObserver contract by forwarding to TObjectHelper; the
      /// other two observer classes repeat them.
      /// </summary>
      public string
        GetObserverName()
      {
        return TObjectHelper.ClassName(TObjectHelper.ClassType((object) this));
      }
      
      public void
        Free()
      {
        TObjectHelper.Free((object) this);
      }
      
      public object
        FieldAddress([In] string AName)
      {
        return TObjectHelper.FieldAddress((object) this, AName);
      }
      
      public void
        Dispatch(ref object Message)
      {
        TObjectHelper.Dispatch((object) this, ref Message);
      }
    }

    /// <summary>
    /// Reacts to changes in the columns grid: rebuilds a display header, renumbers colNo or
    /// recomputes the total width.
    /// </summary>
    internal class TColumnsObserver : IObserver
    {
      internal TDGDTableSettingsMvModelManager
        FOwner;
      
      public 
        TColumnsObserver(TDGDTableSettingsMvModelManager aOwner)
      {
        this.FOwner = aOwner;
      }
      
      /// <summary>
      /// Uses the same segment parsing as TAdvancedHeaderObserver, so "header[3]" compares as
      /// "header" and "width[1]" as "width".
      /// </summary>
      public void
        Changed(IObserverMessage Msg)
      {
        IAddress address1 = Msg.GetAddress();
        string startIndex = address1.GetAddressPathIndex(address1.PathIndexCount() - 1);
        int num = startIndex != null ? startIndex.IndexOf('[') + 1 : 0;
        if (num > 0)
          startIndex = startIndex.Substring(0, num - 1);
        // The row of the changed header cell picks the column whose displayHeader is rebuilt;
        // clear events are skipped.
        if (startIndex == "header" && Msg.GetEvent() != TObserverEvent.oeClear)
        {
          this.FOwner.UpdateDisplayHeader(address1.GetRow());
        }
        else if (startIndex == "columns")
        {
          // A "columns" segment means the grid itself changed; only row inserts, clears and
          // deletes renumber colNo. Width changes of any kind, clears included, recompute
          // totalWidth.
          TObserverEvent tobserverEvent = Msg.GetEvent();
          if (tobserverEvent == TObserverEvent.oeInsert || tobserverEvent == TObserverEvent.oeClear || tobserverEvent == TObserverEvent.oeDelete)
            this.FOwner.UpdateColumnNo();
        }
        else if (startIndex == "width")
          this.FOwner.SumColumnsWidth();
      }
      
      public string
        GetObserverName()
      {
        return TObjectHelper.ClassName(TObjectHelper.ClassType((object) this));
      }
      
      public void
        Free()
      {
        TObjectHelper.Free((object) this);
      }
      
      public object
        FieldAddress([In] string AName)
      {
        return TObjectHelper.FieldAddress((object) this, AName);
      }
      
      public void
        Dispatch(ref object Message)
      {
        TObjectHelper.Dispatch((object) this, ref Message);
      }
    }

    /// <summary>
    /// Keeps useHeader and useAdvancedHeader from both being true: turning one on turns the other
    /// off.
    /// </summary>
    internal class THeaderCheckBoxObserver : IObserver
    {
      internal TDGDTableSettingsMvModelManager
        FOwner;
      
      public 
        THeaderCheckBoxObserver(TDGDTableSettingsMvModelManager aOwner)
      {
        this.FOwner = aOwner;
      }
      
      /// <summary>
      /// Reads the flag that changed; when it is now false nothing has to happen.
      /// </summary>
      public void
        Changed(IObserverMessage Msg)
      {
        TBoolMd modelWithAddress = (TBoolMd) this.FOwner.GetModelWithAddress(Msg.GetAddress());
        // Returning early here also ends the chain started below: switching the other flag off
        // notifies this observer again, but that flag reads false and no further change follows.
        if (!modelWithAddress.Value)
          return;
        IAddress address1 = Msg.GetAddress();
        string address2 = address1.GetAddressPathIndex(address1.PathIndexCount() - 1);
        // The last segment names the flag that changed; for "useHeader" the other flag is
        // useAdvancedHeader, for any other name it is useHeader. Example: useAdvancedHeader on,
        // then useHeader set on, leads to useAdvancedHeader set off.
        modelWithAddress = address2 != "useHeader" ? (TBoolMd) this.FOwner.GetModelWithAddress("base/useHeader") : (TBoolMd) this.FOwner.GetModelWithAddress("base/useAdvancedHeader");
        if (!modelWithAddress.Value)
          return;
        // Written only when the other flag is on, so a flag that is already off is not set again
        // and raises no further change.
        modelWithAddress.Value = false;
      }
      
      public string
        GetObserverName()
      {
        return TObjectHelper.ClassName(TObjectHelper.ClassType((object) this));
      }
      
      public void
        Free()
      {
        TObjectHelper.Free((object) this);
      }
      
      public object
        FieldAddress([In] string AName)
      {
        return TObjectHelper.FieldAddress((object) this, AName);
      }
      
      public void
        Dispatch(ref object Message)
      {
        TObjectHelper.Dispatch((object) this, ref Message);
      }
    }
  }
}
