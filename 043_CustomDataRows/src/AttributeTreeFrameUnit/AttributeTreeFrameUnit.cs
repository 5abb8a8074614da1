/*
 * Shows an attribute tree model in an endless grid and lets rows be dragged onto other rows. Init
 * attaches the model and subscribes to its visual row manager, whose notifications rebuild the
 * tree; Destroy or a later Init unsubscribes. A drag runs StartDrag to wrap one row or the whole
 * selection, DragOver to accept or reject the row under the cursor, and DragDrop to pick a zone
 * and pass the drop to the target node. A timer started with each drag scrolls the grid near its
 * top or bottom edge, faster over time. The other namespaces declare row kind enums, a drag kind
 * and a callback type.
 */
namespace AttributeTreeFrameUnit {
    [Borland.Delphi.TUnitNameAttribute("AttributeTreeFrameUnit")]
    public class TAttributeTreeFrame : Borland.Vcl.TFrame {
        
        public MvEndlessControlUnit.TMvEndless MvEndless;
        
        public MvViewUnit.TView View;
        
        /// <summary>
        /// Its Model is set by Init and cast to the tree grid model types by the methods below.
        /// </summary>
        public MvModelUnit.TModelManager ModelManager;
        
        public MvModelViewControlsUnit.TStrMvEdit TextStrMvEdit;
        
        public MvModelViewControlsUnit.TFloatMvEdit ClosingFloatMvEdit;
        
        public MvModelViewControlsUnit.TFloatMvEdit OpeningFloatMvEdit;
        
        /// <summary>
        /// Drives auto-scroll during a drag: InitialiseTimer enables it, and it is disabled on drop
        /// and on drag end.
        /// </summary>
        public Borland.Vcl.TTimer ScrollTimer;
        
        /// <summary>
        /// Counts scroll steps since the timer was last initialised; it stops growing at
        /// ScrollCountMax and returns to zero whenever the cursor leaves the edge bands.
        /// </summary>
        internal int FScrollCount;
        
        /// <summary>
        /// Stops auto-scroll first so the timer cannot move the grid while the drop runs. The drop
        /// point becomes a row, the target node reports the zones the dragged rows may take, and
        /// SelectRowZone reduces them to one zone; when it returns false nothing is dropped.
        /// </summary>
        public void MvEndlessDragDrop(object Sender, object Source, int X, int Y) {
            this.ScrollTimer.Enabled = false;
            int aRow = 0;
            if (this.AllowDragDrop()) {
                int ACol = 0;
                this.MvEndless.MouseToCell(X, Y, ref ACol, ref aRow);
                AttributeTreeGridMdUnit.TAttributeTreeGridNode Node1 = this.NodeFromRow(aRow);
                AccountRowManagerTypes.TRowZone Zone;
                // The && chain short-circuits, so DragOver and SelectRowZone run only for a real
                // node and a node drag object.
                if (((Node1 != null) 
                            && ((Source
                            is AttributeTreeGridMdUnit.TAttributeTreeGridNodeDragObject) 
                            && (this.SelectRowZone(Node1.DragOver(Source as AttributeTreeGridMdUnit.TAttributeTreeGridNodeDragObject), out Zone) == true)))) {
                    // The try/finally makes sure updates resume even if the node's DragDrop
                    // throws.
                    this.MvEndless.BeginUpdate();
                    try {
                        Node1.DragDrop(Source as AttributeTreeGridMdUnit.TAttributeTreeGridNodeDragObject, Zone);
                    }
                    finally {
                        this.MvEndless.EndUpdate();
                    }
                }
            }
        }
        
        /// <summary>
        /// Accept starts false and turns true only when the hovered node reports zones other than
        /// rzNone; rows without a node and other drag sources are rejected.
        /// </summary>
        public void MvEndlessDragOver(object Sender, object Source, int X, int Y, Borland.Vcl.TDragState State, ref bool Accept) {
            Accept = false;
            if (this.AllowDragDrop()) {
                int aRow = 0;
                int ACol = 0;
                this.MvEndless.MouseToCell(X, Y, ref ACol, ref aRow);
                AttributeTreeGridMdUnit.TAttributeTreeGridNode Node1 = this.NodeFromRow(aRow);
                if (((Node1 != null) 
                            && (Source
                            is AttributeTreeGridMdUnit.TAttributeTreeGridNodeDragObject))) {
                    Accept = (Node1.DragOver(Source as AttributeTreeGridMdUnit.TAttributeTreeGridNodeDragObject) != AccountRowManagerTypes.TRowZones.rzNone);
                }
            }
        }
        
        /// <summary>
        /// With more than one selected node, every selected node goes into a drag list sent as a
        /// row list drag; otherwise only the node at the grid's current row is dragged. Either way
        /// the scroll timer starts fresh.
        /// </summary>
        public void MvEndlessStartDrag(object Sender, ref Borland.Vcl.TDragObject DragObject) {
            if (this.AllowDragDrop()) {
                int I;
                MvModelUnit.TTreeGridMd TreeGridMd = ((MvModelUnit.TTreeGridMd)(this.ModelManager.Model));
                if ((TreeGridMd.SelectedCount > 1)) {
                    AttributeTreeGridMdUnit.TAttributeTreeGridNodeDragList DragList = new AttributeTreeGridMdUnit.TAttributeTreeGridNodeDragList();
                    int LastIndex = (TreeGridMd.SelectedCount - 1);
                    // Runs from 0 through SelectedCount - 1, e.g. three selected nodes give
                    // indices 0, 1 and 2.
                    for (I = 0; I <= LastIndex; I++) {
                        DragList.Add(TreeGridMd.get_SelectedNodes(I));
                    }
                    DragObject = new AttributeTreeGridMdUnit.TAttributeTreeGridNodeDragObject(((Borland.Vcl.TControl)(Sender)), AttributeTreeGridMdUnit.TAttributeTreeGridNodeDragKind.atgndkRowList, DragList, true);
                }
                else {
                    DragObject = new AttributeTreeGridMdUnit.TAttributeTreeGridNodeDragObject(((Borland.Vcl.TControl)(Sender)), AttributeTreeGridMdUnit.TAttributeTreeGridNodeDragKind.atgndkRow, this.NodeFromRow(this.MvEndless.Row), false);
                }
                this.InitialiseTimer();
            }
        }
        
        public void MvEndlessGetCellFont(object Sender, int ACol, int ARow, Borland.Vcl.TFont AFont) {
            // NodeFromRow can return null for a fixed header row or a row with no node; such a
            // row keeps the font it was given.
            AttributeTreeGridMdUnit.TAttributeTreeGridNode Node1 = this.NodeFromRow(ARow);
            if ((Node1 != null)) {
                AFont.Style = Node1.FontStyle;
            }
        }
        
        /// <summary>
        /// Stops auto-scroll when the drag ends, including a drag that is cancelled rather than
        /// dropped.
        /// </summary>
        public void MvEndlessEndDrag(object Sender, object Target, int X, int Y) {
            this.ScrollTimer.Enabled = false;
        }
        
        /// <summary>
        /// Reads the cursor in grid coordinates. Within the grid's width and within the top or
        /// bottom band it sends one WM_VSCROLL line up (wParam 0) or line down (wParam 1); in the
        /// middle band it resets the timer to its initial speed and returns.
        /// </summary>
        public void ScrollTimerTimer(object Sender) {
            // Height of each edge band in pixels, e.g. with a grid 300 high the rows scroll down
            // once P.Y exceeds 275.
            int BorderSize = 25;
            Borland.Vcl.TPoint P;
            Borland.Vcl.Units.Windows.GetCursorPos(out P);
            P = this.MvEndless.ScreenToClient(P);
            // InRange includes both ends, so P.X equal to Width still counts as inside.
            if (Borland.Vcl.Units.Math.InRange(P.X, 0, this.MvEndless.Width)) {
                if ((P.Y < BorderSize)) {
                    Borland.Vcl.Units.Windows.SendMessage(this.MvEndless.Handle, ((uint)(Borland.Vcl.Units.Windows.WM_VSCROLL)), ((System.IntPtr)(0)), ((System.IntPtr)(0)));
                }
                else {
                    if ((P.Y > (this.MvEndless.Height - BorderSize))) {
                        Borland.Vcl.Units.Windows.SendMessage(this.MvEndless.Handle, ((uint)(Borland.Vcl.Units.Windows.WM_VSCROLL)), ((System.IntPtr)(1)), ((System.IntPtr)(0)));
                    }
                    else {
                        this.InitialiseTimer();
                        return;
                    }
                }
                // Every 8th step, up to step 50, MulDiv scales the interval by 5/6 with rounding:
                // from 250 it falls to 208, 173, 144, 120, 100 and 83 at steps 8 to 48, then stays
                // there.
                if ((this.FScrollCount < ScrollCountMax)) {
                    this.FScrollCount = (this.FScrollCount + 1);
                    if (((this.FScrollCount % ScrollPause3) == 0)) {
                        this.ScrollTimer.Interval = ((uint)(Borland.Vcl.Units.Windows.MulDiv(((int)(this.ScrollTimer.Interval)), FastScrollCountIntervalLessThanOne, FastScrollCountIntervalGreaterThanOne)));
                    }
                }
                if ((Borland.Vcl.Units.SysUtils.Win32MajorVersion < 6)) {
                    this.MvEndless.Invalidate();
                }
            }
        }
        
        /// <summary>
        /// Resets the step count and interval so each drag, and each return to the middle band,
        /// begins scrolling slowly again; ScrollTimerTimer is assigned as the handler on every
        /// call.
        /// </summary>
        internal void InitialiseTimer() {
            this.FScrollCount = 0;
            this.ScrollTimer.Interval = InitialInterval;
            this.ScrollTimer.Enabled = true;
            this.ScrollTimer.OnTimer = this.ScrollTimerTimer;
        }
        
        /// <summary>
        /// A value equal to exactly rzBefore, rzAsChild or rzAfter maps to the matching single zone
        /// and returns true without asking; any other value goes to ShowDialog, whose result
        /// becomes the return value and whose out value becomes the zone.
        /// </summary>
        internal bool SelectRowZone(AccountRowManagerTypes.TRowZones RowZones, out AccountRowManagerTypes.TRowZone Zone) {
            bool Result = true;
            if ((RowZones == AccountRowManagerTypes.TRowZones.rzBefore)) {
                Zone = AccountRowManagerTypes.TRowZone.rzBefore;
            }
            else {
                if ((RowZones == AccountRowManagerTypes.TRowZones.rzAsChild)) {
                    Zone = AccountRowManagerTypes.TRowZone.rzAsChild;
                }
                else {
                    if ((RowZones == AccountRowManagerTypes.TRowZones.rzAfter)) {
                        Zone = AccountRowManagerTypes.TRowZone.rzAfter;
                    }
                    else {
                        Result = ChooseRowZoneFormUnit.TChooseRowZoneForm.ShowDialog(ChooseRowZoneFormUnit.TChooseRowZoneForm.fr.vn, RowZones, out Zone);
                    }
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Subtracts the fixed header rows to turn a grid row into a model visual row index, e.g.
        /// with one fixed row grid row 5 becomes visual row 4.
        /// </summary>
        internal AttributeTreeGridMdUnit.TAttributeTreeGridNode NodeFromRow(int aRow) {
            AttributeTreeGridMdUnit.TAttributeTreeGridNode Result = ((AttributeTreeGridMdUnit.TAttributeTreeGridNode)(((MvModelUnit.TTreeGridMd)(this.ModelManager.Model)).VisualRowToNode((aRow - this.MvEndless.FixedRows))));
            return Result;
        }
        
        /// <summary>
        /// False when no model is attached; otherwise the model's own AllowDragDrop flag decides.
        /// Every drag handler checks this before doing anything.
        /// </summary>
        internal bool AllowDragDrop() {
            bool Result = ((this.ModelManager.Model != null) 
                        && ((AttributeTreeGridMdUnit.TAttributeTreeGridMd)(this.ModelManager.Model)).AllowDragDrop);
            return Result;
        }
        
        /// <summary>
        /// On vrmcDestroying it unsubscribes from that row's manager so it is not called back
        /// afterwards; every other command rebuilds the tree.
        /// </summary>
        internal void VisualRowManagerNotification(CustomVisualRows.TVisualRowManagerCommand aCommand, CustomVisualRows.TCustomVisualRow aData) {
            if ((aCommand == CustomVisualRows.TVisualRowManagerCommand.vrmcDestroying)) {
                aData.RowManager.RemoveObserver(this.VisualRowManagerNotification);
            }
            else {
                this.RebuildTree();
            }
        }
        
        /// <summary>
        /// TopRow and Row are saved first and restored after EndUpdate so the view keeps its place;
        /// StopEditing ends any in-place edit before the nodes behind it are rebuilt.
        /// </summary>
        internal void RebuildTree() {
            int TopRow = this.MvEndless.TopRow;
            int Row = this.MvEndless.Row;
            this.MvEndless.BeginUpdate();
            try {
                this.MvEndless.StopEditing();
                if ((this.ModelManager.Model != null)) {
                    AttributeTreeGridMdUnit.TAttributeTreeGridMd tgm = ((AttributeTreeGridMdUnit.TAttributeTreeGridMd)(this.ModelManager.Model));
                    tgm.BuildTree();
                }
            }
            finally {
                this.MvEndless.EndUpdate();
            }
            this.MvEndless.TopRow = TopRow;
            this.MvEndless.Row = Row;
        }
        
        /// <summary>
        /// Disposed_ keeps the body from running twice; the observer is removed before base.Destroy
        /// so the row manager keeps no handler pointing at this frame.
        /// </summary>
        public override void Destroy() {
            if (!(Disposed_)) {
                if ((this.ModelManager.Model != null)) {
                    ((AttributeTreeGridMdUnit.TAttributeTreeGridMd)(this.ModelManager.Model)).VisualRowManager.RemoveObserver(this.VisualRowManagerNotification);
                }
                base.Destroy();
                Disposed_ = true;
            }
        }
        
        /// <summary>
        /// Unsubscribes from any previous model before switching, so repeated calls leave a single
        /// subscription on the new model; aTreeGridMd must not be null because AddObserver is
        /// called on it.
        /// </summary>
        public void Init(AttributeTreeGridMdUnit.TAttributeTreeGridMd aTreeGridMd) {
            if ((this.ModelManager.Model != null)) {
                ((AttributeTreeGridMdUnit.TAttributeTreeGridMd)(this.ModelManager.Model)).VisualRowManager.RemoveObserver(this.VisualRowManagerNotification);
            }
            this.ModelManager.Model = aTreeGridMd;
            aTreeGridMd.VisualRowManager.AddObserver(this.VisualRowManagerNotification);
        }
        
        public TAttributeTreeFrame(System.ComponentModel.Component AOwner) : 
                base(AOwner) {
        }
        
        /// <summary>
        /// Caps FScrollCount; with ScrollPause3 at 8 the interval can shrink at most six times per
        /// drag.
        /// </summary>
        private static readonly int ScrollCountMax = 50;
        
        private static readonly int ScrollPause3 = 8;
        
        /// <summary>
        /// Numerator and denominator for MulDiv, so each speed-up multiplies the timer interval by
        /// 5/6.
        /// </summary>
        private static readonly int FastScrollCountIntervalLessThanOne = 5;
        
        private static readonly int FastScrollCountIntervalGreaterThanOne = 6;
        
        /// <summary>
        /// Timer interval in milliseconds at the start of each drag and after the cursor returns to
        /// the middle band.
        /// </summary>
        private static readonly uint InitialInterval = 250;
    }
}

namespace AccountRowManagerTypes {
    
    [Borland.Delphi.TUnitNameAttribute("AccountRowManagerTypes")]
    public enum TChooseRowKindEx : byte {
        
        rkeSumRow = 0,
        
        rkeRoundRow = 1,
        
        rkeSplitRow = 2,
        
        rkeSplitAccountRow = 3,
        
        rkeAccountRow = 4,
    }
    
    /// <summary>
    /// Set form of TChooseRowKindEx: each value is 1 shifted left by the matching ordinal, e.g.
    /// rkeSplitRow with ordinal 2 becomes 4, and a set of rkeSumRow and rkeAccountRow is 1 + 16 =
    /// 17.
    /// </summary>
    [System.Serializable()]
    [System.Flags()]
    [Borland.Delphi.TUnitNameAttribute("AccountRowManagerTypes")]
    [Borland.Delphi.TSetElementTypeAttribute(typeof(TChooseRowKindEx))]
    public enum TChooseRowKindsEx : byte {
        
        rkeSumRow = 1,
        
        rkeRoundRow = 2,
        
        rkeSplitRow = 4,
        
        rkeSplitAccountRow = 8,
        
        rkeAccountRow = 16,
    }
}

namespace AttributeTreeGridMdUnit {
    
    /// <summary>
    /// StartDrag uses atgndkRow for a single row and atgndkRowList when several nodes are selected.
    /// </summary>
    [Borland.Delphi.TUnitNameAttribute("AttributeTreeGridMdUnit")]
    public enum TAttributeTreeGridNodeDragKind : byte {
        
        atgndkRow = 0,
        
        atgndkRowList = 1,
    }
}

namespace RowAttributeUnit {
    
    [Borland.Delphi.TUnitNameAttribute("RowAttributeUnit")]
    public enum TIANRKind : byte {
        
        ianrRow = 0,
        
        ianrSumRow = 1,
        
        ianrTotalSumRow = 2,
    }
}

namespace UserFieldRowManagerFrameUnit {
    
    /// <summary>
    /// aRowManagers is passed by ref, so a handler can replace the whole array rather than only
    /// fill its elements.
    /// </summary>
    [Borland.Delphi.TUnitNameAttribute("UserFieldRowManagerFrameUnit")]
    public delegate void TGetRowManagerInfo(PelviZo.TMEPStorageUnit aStorageUnit, ref CustomVisualRows.TCustomVisualRowManager[] aRowManagers);
}
