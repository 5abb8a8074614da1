/*
 * Groups account rows in a tree grid under root nodes by key ratio term, and lets a row be dropped
 * onto a term node to move it to that term. The grid's node factory makes every node a
 * TKeyRatioAttributeTreeGridNode. AddRowInTree attaches each account row that has values under the
 * root child whose Term matches the row's attribute term, and adds the row's values into that
 * node's totals. On a drop, the row's attribute list is copied, the attribute's term is set to the
 * target node's Term, and the copy is passed to ModifyAccountAttributes, all between BeginUpdate
 * and EndUpdate on the data row manager.
 */
namespace KeyRatioAttributeTreeGridMdUnit
{
    [global::Borland.Delphi.TUnitName("KeyRatioAttributeTreeGridMdUnit")]
    public class TKeyRatioAttributeTreeGridNode : AttributeTreeGridMdUnit.TAttributeTreeGridNode
    {
        /// <summary>
        /// Backing field for Term, which AddRowInTree compares ordinally against each row's
        /// attribute term.
        /// </summary>
        internal string FTerm;
        /// <summary>
        /// Accepts a drop only when the dragged node carries a visual row and this node carries
        /// none, that is, a row dropped onto a term group node; dropping a row onto another row
        /// node gives rzNone.
        /// </summary>
        protected internal override AccountRowManagerTypes.TRowZones DragOverNode([global::System.Runtime.InteropServices.InAttribute()] AttributeTreeGridMdUnit.TAttributeTreeGridNode Source)
        {
            if ((Source.VisualRow != null) && (VisualRow == null))
            {
                return AccountRowManagerTypes.TRowZones.rzOutside;
            }
            else
            {
                return AccountRowManagerTypes.TRowZones.rzNone;
            }
        }
        /// <summary>
        /// Moves the dragged row to this node's term; the cast of Source.VisualRow depends on
        /// DragOverNode having accepted only sources that carry a row.
        /// </summary>
        protected internal override void DragDropNode([global::System.Runtime.InteropServices.InAttribute()] AttributeTreeGridMdUnit.TAttributeTreeGridNode Source, AccountRowManagerTypes.TRowZone RowZone)
        {
            AccountVisualRows.TVisualAccountRow Row = default(AccountVisualRows.TVisualAccountRow);
            RowAttributeUnit.TRowAttributeList TempRowAttributeList = default(RowAttributeUnit.TRowAttributeList);
            CustomVisualRows.TCustomVisualRowManager RowManager = default(CustomVisualRows.TCustomVisualRowManager);
            KeyRatioRowAttributeUnit.TKeyRatioRowAttribute Attr = default(KeyRatioRowAttributeUnit.TKeyRatioRowAttribute);
            Row = ((AccountVisualRows.TVisualAccountRow)(Source.VisualRow));
            RowManager = Row.RowManager;
            // The finally block makes sure EndUpdate pairs with this BeginUpdate even if the
            // modification throws.
            RowManager.DataRowManager.BeginUpdate();
            try
            {
                // The term change is made on the list returned by CreateCopy, and that list is
                // what ModifyAccountAttributes receives.
                TempRowAttributeList = Row.RowAttributes.CreateCopy();
                // Looks up the attribute by the same id string the grid passes to its base
                // constructor, and casts it to the key ratio attribute type.
                Attr = ((KeyRatioRowAttributeUnit.TKeyRatioRowAttribute)(TempRowAttributeList.ContainsId("{14CAAB61-5005-4C5F-BF7D-D72C7C922C58}").GetInstance()));
                Attr.SetValueEx(Term, false);
                AccountRowIntervalUnit.TModifyAccountHelpClass.ModifyAccountAttributes(AccountRowIntervalUnit.TModifyAccountHelpClass.__nf4b3c12047c2a11a3e3a1003.__nb235c1e93c71e7796b98d39c, ((CustomRuntimeVisualRows.TRuntimeAccountRow)(Row)).RowAccount.AccountId, ((CustomRuntimeVisualRows.TRuntimeAccountRow)(Row)).RowAccountList, TempRowAttributeList);
                TempRowAttributeList.Free();
            }
            finally
            {
                RowManager.DataRowManager.EndUpdate();
            }
        }
        /// <summary>
        /// List drags are always refused here, and DragDropList is empty to match.
        /// </summary>
        protected internal override AccountRowManagerTypes.TRowZones DragOverList([global::System.Runtime.InteropServices.InAttribute()] AttributeTreeGridMdUnit.TAttributeTreeGridNodeDragList Source)
        {
            return AccountRowManagerTypes.TRowZones.rzNone;
        }
        protected internal override void DragDropList([global::System.Runtime.InteropServices.InAttribute()] AttributeTreeGridMdUnit.TAttributeTreeGridNodeDragList Source, AccountRowManagerTypes.TRowZone RowZone)
        {
        }
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public string Term
        {
            get
            {
                return this.FTerm;
            }
            set
            {
                this.FTerm = value;
            }
        }
        public TKeyRatioAttributeTreeGridNode(RowUnit.TCustomRowManager aRowManager) : 
                base(aRowManager)
        {
        }
    }
    [global::Borland.Delphi.TUnitName("KeyRatioAttributeTreeGridMdUnit")]
    public class TKeyRatioAttributeTreeGridMd : AttributeTreeGridMdUnit.TAttributeTreeGridMd
    {
        /// <summary>
        /// Rows that are not account rows, or that have no values, are skipped. A row whose term
        /// matches no root child is not placed in the tree.
        /// </summary>
        protected internal override void AddRowInTree(CustomVisualRows.TCustomVisualRow aVisualRow, [global::System.Runtime.InteropServices.InAttribute()] RowAttributeUnit.IRowAttribute aAttribute)
        {
            if ((aVisualRow is AccountVisualRows.TVisualAccountRow) && aVisualRow.VisualValues.HasValues())
            {
                KeyRatioAttributeTreeGridMdUnit.TKeyRatioAttributeTreeGridNode Node = default(KeyRatioAttributeTreeGridMdUnit.TKeyRatioAttributeTreeGridNode);
                KeyRatioAttributeTreeGridMdUnit.TKeyRatioAttributeTreeGridNode TempNode = default(KeyRatioAttributeTreeGridMdUnit.TKeyRatioAttributeTreeGridNode);
                KeyRatioRowAttributeUnit.TKeyRatioRowAttribute Attr = default(KeyRatioRowAttributeUnit.TKeyRatioRowAttribute);
                string Term = default(string);
                Attr = ((KeyRatioRowAttributeUnit.TKeyRatioRowAttribute)(aAttribute.GetInstance()));
                Term = Attr.GetTerm();
                    int i = 0;
                    // With no root children, stop is -1, so the loop body never runs.
                    int stop = (RootNode.ChildCount - 1);
                    if (i <= stop) {
                        do {
                            // The cast assumes every root child was created by
                            // CreateTreeGridNodeEvent.
                            TempNode = ((KeyRatioAttributeTreeGridMdUnit.TKeyRatioAttributeTreeGridNode)(RootNode.get_Children(i)));
                            if (string.CompareOrdinal(Term, TempNode.Term) == 0)
                            {
                                Node = ((KeyRatioAttributeTreeGridMdUnit.TKeyRatioAttributeTreeGridNode)(TempNode.AddChild()));
                                Node.VisualRow = aVisualRow;
                                // Value 0 adds to the closing total and value 1 to the opening
                                // total; for example, closing 100 plus a row value of 25 becomes
                                // 125.
                                TempNode.ClosingValue = TempNode.ClosingValue + aVisualRow.VisualValues.get_Values(0);
                                TempNode.OpeningValue = TempNode.OpeningValue + aVisualRow.VisualValues.get_Values(1);
                                // The row is attached only under the first root child with a
                                // matching term.
                                break;
                            }
                            i = (i + 1);
                        }
                        while (i <= stop);
                    }
            }
        }
        /// <summary>
        /// Node factory used by the base grid, so every node it builds has a Term and can be cast
        /// in AddRowInTree.
        /// </summary>
        protected internal override MvModelUnit.TTreeGridNode CreateTreeGridNodeEvent(RowUnit.TCustomRowManager aRowManager)
        {
            MvModelUnit.TTreeGridNode Result = default(MvModelUnit.TTreeGridNode);
            Result = new TKeyRatioAttributeTreeGridNode(aRowManager);
            return Result;
        }
        /// <summary>
        /// The update block has no work inside, so the tree is left as built.
        /// </summary>
        protected internal override void PostBuildTree()
        {
            BeginUpdate();
            try
            {
            }
            finally
            {
                EndUpdate();
            }
        }
        /// <summary>
        /// Sets AllowDragDrop, which lets the drag handlers on the nodes come into use.
        /// </summary>
        public TKeyRatioAttributeTreeGridMd(CustomVisualRows.TCustomVisualRowManager aRowManager) : 
                base("{14CAAB61-5005-4C5F-BF7D-D72C7C922C58}", aRowManager)
        {
            this.AllowDragDrop = true;
        }
        /// <summary>
        /// Builds the grid from an XML model element; unlike the other constructor, this one does
        /// not set AllowDragDrop.
        /// </summary>
        [global::Borland.Delphi.TIdentifier("CreateXml")]
        public TKeyRatioAttributeTreeGridMd(Borland.Vcl.IXMLNode ModelElement, string FileVersion, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.DefaultParameterValue((MvModelUnit.TMd.__n61fe8b8c67aa6043a72eb7fa)0)] MvModelUnit.TMd.__n61fe8b8c67aa6043a72eb7fa Setting) : 
                base(ModelElement, FileVersion, Setting)
        {
        }
    }
}
