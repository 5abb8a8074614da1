/*
 * Builds a tree grid of visual rows that carry one attribute, and lets rows be dragged between
 * nodes in it. TAttributeTreeGridMd declares three columns (caption, closing, opening), walks its
 * row manager's rows, and hands each row whose attribute list holds AttributeId to the subclass's
 * AddRowInTree. Every node the grid creates is a TAttributeTreeGridNode, which reads and writes
 * those three cells by index. During a drag, TAttributeTreeGridNodeDragObject carries either one
 * node or a TAttributeTreeGridNodeDragList. The target node's DragOver and DragDrop use Kind to
 * choose a handler, and the single-node handlers pass the decision back to the source node.
 */
namespace AttributeTreeGridMdUnit
{
	using System;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using Borland.Delphi;
	[Borland.Delphi.TUnitName("AttributeTreeGridMdUnit")]
	public class TAttributeTreeGridNodeDragList : Borland.Vcl.TList, Borland.Delphi.IFreeNotify
	{
		/// <summary>
		/// Set by BeforeFree. Once true, Notify stops recomputing FSameRowClass and only forwards
		/// to the base class.
		/// </summary>
		internal bool FDestroying = false;
		/// <summary>
		/// True when every item has the same class name as item 0. An empty list also counts as
		/// true.
		/// </summary>
		internal bool FSameRowClass;
		internal TAttributeTreeGridNode GetNode(int Index)
		{
			TAttributeTreeGridNode result;
			result = (TAttributeTreeGridNode)base.get_Items(Index);
			return result;
		}
		internal void SetNode(int Index, [In] TAttributeTreeGridNode Value)
		{
			base.set_Items(Index, (Object)Value);
		}
		/// <summary>
		/// Recomputes FSameRowClass from scratch over all current items on every reported change,
		/// so each add or remove costs one pass over the list.
		/// </summary>
		protected override void Notify(Object Ptr, Borland.Vcl.TListNotification Action)
		{
			int I;
			ShortString RowClassName = new ShortString();
			RowClassName.Data = new byte[256];
			if (!FDestroying)
			{
				// With no items the list counts as uniform and FSameRowClass is set true.
				if (Count > 0)
				{
					FSameRowClass = true;
					{
						// The class name of item 0 goes into RowClassName's buffer once, and every
						// later item is checked against that one copy.
						ref byte[] Target = ref RowClassName.Data;
						byte[] NameBuffer = new byte[256];
						Borland.Delphi.Units.System.__nf957b88e6f47dace8bdf982e(ref NameBuffer, 255, Borland.Delphi.TObjectHelper.ClassName(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(base.get_Items(0))));
						Borland.Delphi.Units.System.__n09688b0716ad84475c4fbc4d(ref Target, NameBuffer);
					}
					for (I = 1; I <= Count - 1; I++)
					{
						// A nonzero result means a differing class, and one is enough, so the loop
						// stops there. Example: items of classes A, A, B set false at index 2.
						if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Borland.Delphi.Units.System.__n433a4fb8f6cf7cb9320e9275(RowClassName.Data), Borland.Delphi.TObjectHelper.ClassName(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(base.get_Items(I)))) != 0)
						{
							FSameRowClass = false;
							break;
						}
					}
				}
				else
					FSameRowClass = true;
			}
			// Runs whether or not FDestroying is set, so inherited notification handling still
			// happens during teardown.
			base.Notify(Ptr, Action);
		}
		public TAttributeTreeGridNodeDragList()
		{
			FSameRowClass = true;
		}
		public void BeforeFree()
		{
			FDestroying = true;
		}
		[System.ComponentModel.Browsable(false)]
		[System.Runtime.CompilerServices.IndexerName("Nodes")]
		public AttributeTreeGridMdUnit.TAttributeTreeGridNode this[int Index]
		{
			get
			{
				TAttributeTreeGridNode result = GetNode(Index);
				return result;
			}
			[param: In]
			set
			{
				SetNode(Index, value);
			}
		}
		[System.ComponentModel.Browsable(false)]
		public bool SameRowClass
		{
			get
			{
				bool result = FSameRowClass;
				return result;
			}
		}
		/// <summary>
		/// RunClassConstructor forces the unit's class constructor to run before this type is first
		/// used. The other types here do the same.
		/// </summary>
		static TAttributeTreeGridNodeDragList()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AttributeTreeGridMdUnit.Units.AttributeTreeGridMdUnit).TypeHandle);
		}
	}
	[Borland.Delphi.TUnitName("AttributeTreeGridMdUnit")]
	public class TAttributeTreeGridNode : MvModelUnit.TTreeGridNode
	{
		/// <summary>
		/// The row whose caption and first two visual values were last copied in by SetVisualRow.
		/// </summary>
		internal CustomVisualRows.TCustomVisualRow FVisualRow = default(CustomVisualRows.TCustomVisualRow);
		internal Borland.Vcl.TFontStyles FFontStyle;
		/// <summary>
		/// Cell 0 is the string cell. Cell indices follow the column order in
		/// TAttributeTreeGridMd.AddColumns, and the cast throws if a grid uses other columns.
		/// </summary>
		internal string GetCaption()
		{
			string result = ((MvModelUnit.TStrMd)(object)GetCell(0)).Value;
			return result;
		}
		internal void SetCaption([In] string Value)
		{
			((MvModelUnit.TStrMd)(object)GetCell(0)).Value = Value;
		}
		/// <summary>
		/// VisualValues[0] goes to the closing cell and VisualValues[1] to the opening cell.
		/// Assigning null stores null but leaves the cells holding their previous values.
		/// </summary>
		internal void SetVisualRow([In] CustomVisualRows.TCustomVisualRow Value)
		{
			FVisualRow = Value;
			if (FVisualRow != null)
			{
				Caption = FVisualRow.Caption;
				ClosingValue = FVisualRow.VisualValues[0];
				OpeningValue = FVisualRow.VisualValues[1];
			}
		}
		internal Borland.Delphi.Currency GetClosingValue()
		{
			// The cell holds a double and is converted to Currency on read, so digits beyond
			// Currency's fixed four decimals do not survive a read.
			Borland.Delphi.Currency result = (Borland.Delphi.Currency)((MvModelUnit.TFloatMd)(object)GetCell(1)).Value;
			return result;
		}
		internal Borland.Delphi.Currency GetOpeningValue()
		{
			Borland.Delphi.Currency result = (Borland.Delphi.Currency)((MvModelUnit.TFloatMd)(object)GetCell(2)).Value;
			return result;
		}
		internal void SetClosingValue([In] Borland.Delphi.Currency Value)
		{
			((MvModelUnit.TFloatMd)(object)GetCell(1)).Value = (double)Value;
		}
		internal void SetOpeningValue([In] Borland.Delphi.Currency Value)
		{
			((MvModelUnit.TFloatMd)(object)GetCell(2)).Value = (double)Value;
		}
		/// <summary>
		/// Double dispatch: the target hands itself to the source's DragOverSourceNode, so the
		/// dragged node decides the allowed zones. Override either side to change the rule.
		/// </summary>
		protected internal virtual AccountRowManagerTypes.TRowZones DragOverNode([In] TAttributeTreeGridNode Source)
		{
			AccountRowManagerTypes.TRowZones result = Source.DragOverSourceNode(this);
			return result;
		}
		protected internal virtual void DragDropNode([In] TAttributeTreeGridNode Source, AccountRowManagerTypes.TRowZone RowZone)
		{
			Source.DragDropSourceNode(this, RowZone);
		}
		protected internal virtual AccountRowManagerTypes.TRowZones DragOverList([In] TAttributeTreeGridNodeDragList Source)
		{
			// The base class returns an empty zone set, so dropping a list is refused unless a
			// subclass overrides this.
			AccountRowManagerTypes.TRowZones result = default(AccountRowManagerTypes.TRowZones);
			return result;
		}
		protected internal virtual void DragDropList([In] TAttributeTreeGridNodeDragList Source, AccountRowManagerTypes.TRowZone RowZone)
		{
		}
		/// <summary>
		/// Empty zone set by default. Source subclasses widen it for the destinations they accept.
		/// </summary>
		protected internal virtual AccountRowManagerTypes.TRowZones DragOverSourceNode([In] TAttributeTreeGridNode Destination)
		{
			AccountRowManagerTypes.TRowZones result = default(AccountRowManagerTypes.TRowZones);
			return result;
		}
		protected internal virtual void DragDropSourceNode([In] TAttributeTreeGridNode Destination, AccountRowManagerTypes.TRowZone RowZone)
		{
		}
		/// <summary>
		/// Kind decides how Data is cast. Data must hold a node for atgndkRow and a drag list for
		/// atgndkRowList, or the cast throws. Any other kind does nothing.
		/// </summary>
		public void DragDrop([In] TAttributeTreeGridNodeDragObject Source, AccountRowManagerTypes.TRowZone RowZone)
		{
			switch (Source.Kind)
			{
				case TAttributeTreeGridNodeDragKind.atgndkRow:
					DragDropNode((TAttributeTreeGridNode)Source.Data, RowZone);
					break;
				case TAttributeTreeGridNodeDragKind.atgndkRowList:
					DragDropList((TAttributeTreeGridNodeDragList)Source.Data, RowZone);
					break;
			}
		}
		public AccountRowManagerTypes.TRowZones DragOver([In] TAttributeTreeGridNodeDragObject Source)
		{
			// Stays the empty set when Kind matches neither case.
			AccountRowManagerTypes.TRowZones result = default(AccountRowManagerTypes.TRowZones);
			switch (Source.Kind)
			{
				case TAttributeTreeGridNodeDragKind.atgndkRow:
					result = DragOverNode((TAttributeTreeGridNode)Source.Data);
					break;
				case TAttributeTreeGridNodeDragKind.atgndkRowList:
					result = DragOverList((TAttributeTreeGridNodeDragList)Source.Data);
					break;
			}
			return result;
		}
		[System.ComponentModel.Browsable(false)]
		public Borland.Vcl.TFontStyles FontStyle
		{
			get
			{
				Borland.Vcl.TFontStyles result = FFontStyle;
				return result;
			}
			set
			{
				FFontStyle = value;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public string Caption
		{
			get
			{
				string result = GetCaption();
				return result;
			}
			[param: In]
			set
			{
				SetCaption(value);
			}
		}
		[System.ComponentModel.Browsable(false)]
		public Borland.Delphi.Currency ClosingValue
		{
			get
			{
				Borland.Delphi.Currency result = GetClosingValue();
				return result;
			}
			[param: In]
			set
			{
				SetClosingValue(value);
			}
		}
		[System.ComponentModel.Browsable(false)]
		public Borland.Delphi.Currency OpeningValue
		{
			get
			{
				Borland.Delphi.Currency result = GetOpeningValue();
				return result;
			}
			[param: In]
			set
			{
				SetOpeningValue(value);
			}
		}
		[System.ComponentModel.Browsable(false)]
		public CustomVisualRows.TCustomVisualRow VisualRow
		{
			get
			{
				CustomVisualRows.TCustomVisualRow result = FVisualRow;
				return result;
			}
			[param: In]
			set
			{
				SetVisualRow(value);
			}
		}
		static TAttributeTreeGridNode()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AttributeTreeGridMdUnit.Units.AttributeTreeGridMdUnit).TypeHandle);
		}
		public TAttributeTreeGridNode(RowUnit.TCustomRowManager aRowManager) : base(aRowManager)
		{
		}
	}
	[Borland.Delphi.TUnitName("AttributeTreeGridMdUnit")]
	public class TAttributeTreeGridNodeDragObject : Borland.Vcl.TDragControlObject, System.IDisposable
	{
		/// <summary>
		/// When true, the drag object owns Data and Dispose frees it. When false, the creator keeps
		/// ownership.
		/// </summary>
		internal bool FFreeData = false;
		internal TAttributeTreeGridNodeDragKind FKind;
		internal Object FData = null;
		/// <summary>
		/// Guards Dispose so that a second call does not free Data again.
		/// </summary>
		protected internal bool Disposed_;
		public TAttributeTreeGridNodeDragObject(Borland.Vcl.TControl AControl, TAttributeTreeGridNodeDragKind aKind, Object aData, bool aFreeData) : base(AControl)
		{
			FKind = aKind;
			FData = aData;
			FFreeData = aFreeData;
		}
		/// <summary>
		/// Frees the payload through FreeAndNil only when FreeData is set, which leaves Data null
		/// afterwards. A repeated call does nothing.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				if (FFreeData)
				{
					Object DataToFree = FData;
					Borland.Vcl.Units.SysUtils.FreeAndNil(ref DataToFree);
					FData = DataToFree;
				}
				Disposed_ = true;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public TAttributeTreeGridNodeDragKind Kind
		{
			get
			{
				TAttributeTreeGridNodeDragKind result = FKind;
				return result;
			}
			set
			{
				FKind = value;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public Object Data
		{
			get
			{
				Object result = FData;
				return result;
			}
			set
			{
				FData = value;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public bool FreeData
		{
			get
			{
				bool result = FFreeData;
				return result;
			}
			set
			{
				FFreeData = value;
			}
		}
		static TAttributeTreeGridNodeDragObject()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AttributeTreeGridMdUnit.Units.AttributeTreeGridMdUnit).TypeHandle);
		}
	}
	[Borland.Delphi.TUnitName("AttributeTreeGridMdUnit")]
	public abstract class TAttributeTreeGridMd : MvModelUnit.TTreeGridMd
	{
		internal string FAttributeId;
		internal CustomVisualRows.TCustomVisualRowManager FRowManager;
		internal bool FAllowDragDrop;
		/// <summary>
		/// Called by BuildTree once for each visual row whose attribute list contains AttributeId,
		/// with the matching attribute. The subclass decides where the node goes.
		/// </summary>
		protected internal abstract void AddRowInTree(CustomVisualRows.TCustomVisualRow aVisualRow, [In] RowAttributeUnit.IRowAttribute aAttribute);
		/// <summary>
		/// The order fixes cell indices: 0 caption (string), 1 closing (float), 2 opening (float),
		/// as read by TAttributeTreeGridNode.
		/// </summary>
		internal void AddColumns()
		{
			AddModel((MvModelUnit.TMd)new MvModelUnit.TColMd("caption", (MvModelUnit.TFldMd)new MvModelUnit.TStrMd("", "")), true);
			AddModel((MvModelUnit.TMd)new MvModelUnit.TColMd("closing", (MvModelUnit.TFldMd)new MvModelUnit.TFloatMd("", (double)0)), true);
			AddModel((MvModelUnit.TMd)new MvModelUnit.TColMd("opening", (MvModelUnit.TFldMd)new MvModelUnit.TFloatMd("", (double)0)), true);
		}
		/// <summary>
		/// Installed as OnCreateNode in the constructor, so nodes created through that event are
		/// TAttributeTreeGridNode, which the node casts elsewhere depend on.
		/// </summary>
		protected internal virtual MvModelUnit.TTreeGridNode CreateTreeGridNodeEvent(RowUnit.TCustomRowManager aRowManager)
		{
			MvModelUnit.TTreeGridNode result = new TAttributeTreeGridNode(aRowManager);
			return result;
		}
		/// <summary>
		/// Hooks around BuildTree. PreBuildTree runs after old nodes are deleted and PostBuildTree
		/// after the last row is visited.
		/// </summary>
		protected internal virtual void PreBuildTree()
		{
		}
		protected internal virtual void PostBuildTree()
		{
		}
		public TAttributeTreeGridMd([In] string aAttributeId, CustomVisualRows.TCustomVisualRowManager aRowManager) : base("tree-grid")
		{
			FAttributeId = aAttributeId;
			FRowManager = aRowManager;
			// The root node is hidden, so the rows added by AddRowInTree appear as the top level.
			ShowRootNode = false;
			OnCreateNode = new MvModelUnit.TOnCreateTreeGridNode(CreateTreeGridNodeEvent);
		}
		public void BuildTree()
		{
			CustomVisualRows.TCustomVisualRow VisualRow;
			RowAttributeUnit.IRowAttribute Attribute = default(RowAttributeUnit.IRowAttribute);
			// Columns are added only on the first build. Rebuilding keeps them and only replaces
			// the nodes.
			if (ModelCount() == 0)
				AddColumns();
			DeleteAllNodes();
			PreBuildTree();
			// GetNextRow(null) yields the first row, and each later call passes the previous row;
			// null ends the walk. With no rows, only the two hooks run.
			VisualRow = (CustomVisualRows.TCustomVisualRow)(object)FRowManager.GetNextRow((RowUnit.TRow)null);
			if (VisualRow != null)
			{
				do
				{
					// Rows with no attribute list, or where ContainsId yields null, are skipped
					// without adding a node.
					if (VisualRow.RowAttributes != null)
					{
						Attribute = VisualRow.RowAttributes.ContainsId(AttributeId);
						if (Attribute != null)
							AddRowInTree(VisualRow, Attribute);
					}
					VisualRow = (CustomVisualRows.TCustomVisualRow)(object)FRowManager.GetNextRow((RowUnit.TRow)VisualRow);
				} while (VisualRow != null);
			}
			PostBuildTree();
		}
		[System.ComponentModel.Browsable(false)]
		public string AttributeId
		{
			get
			{
				string result = FAttributeId;
				return result;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public CustomVisualRows.TCustomVisualRowManager VisualRowManager
		{
			get
			{
				CustomVisualRows.TCustomVisualRowManager result = FRowManager;
				return result;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public bool AllowDragDrop
		{
			get
			{
				bool result = FAllowDragDrop;
				return result;
			}
			set
			{
				FAllowDragDrop = value;
			}
		}
		/// <summary>
		/// Returns the same field as VisualRowManager.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public CustomVisualRows.TCustomVisualRowManager RowManager
		{
			get
			{
				CustomVisualRows.TCustomVisualRowManager result = FRowManager;
				return result;
			}
		}
		static TAttributeTreeGridMd()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AttributeTreeGridMdUnit.Units.AttributeTreeGridMdUnit).TypeHandle);
		}
		[Borland.Delphi.TIdentifier("CreateXml")]
		public TAttributeTreeGridMd(Borland.Vcl.IXMLNode ModelElement, string FileVersion, [In] [DefaultParameterValue(default(MvModelUnit.TMd.__n61fe8b8c67aa6043a72eb7fa))] MvModelUnit.TMd.__n61fe8b8c67aa6043a72eb7fa RestoreFoldState) : base(ModelElement, FileVersion, RestoreFoldState)
		{
		}
	}
}
