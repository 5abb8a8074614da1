using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using DataModelTypes;
using DelfModelUnit;
using DelfViewBridgeUnit;

namespace DelfViewUnit
{
    /// <summary>
    /// The view of a Delf form instance (a plain frame: the form engine's renderer is not in the
    /// tree, so it draws no fields): it shows its model's form on the page its bridge holds and
    /// answers the model's GetView. FocusNextField holds, one flag per field being left, whether
    /// focus may move on to the next field (a script that shows a dialog clears the top flag).
    /// </summary>
    [TUnitName("DelfViewUnit")]
    public class TDelfView : TFrame, IMEPModelNotification
    {
        public static readonly TOrderedList FocusNextField = new TStack();

        readonly TDelfModel FModel;
        readonly TDelfViewBridge FBridge = new TDelfViewBridge();
        readonly TDelfViewCommands FCommands = new TDelfViewCommands();

        public TDelfView(Component AOwner, TDelfModel aModel) : base(AOwner)
        {
            FModel = aModel;
            FModel.AddView(this);
        }

        public TDelfModel Model
        {
            get { return FModel; }
        }

        public TDelfViewBridge Bridge
        {
            get { return FBridge; }
        }

        public TDelfViewCommands Commands
        {
            get { return FCommands; }
        }

        public void ModelNotification(object Sender, int Command, object Value)
        {
            if (Command == TDelfModel.dvGetView)
                ((TdvGetViewParam)Value).TheView = this;
        }

        protected override void Dispose(bool disposing)
        {
            FModel.RemoveView(this);
            base.Dispose(disposing);
        }
    }

    /// <summary>The commands of a view's form (its date panels ...).</summary>
    [TUnitName("DelfViewUnit")]
    public class TDelfViewCommands
    {
        /// <summary>
        /// The date chosen on the view's date panel PanelNo, which opens on aDate; 0 when none is
        /// chosen (no date panel is drawn here, so none is).
        /// </summary>
        public TDateTime DateFromDatePanel(ushort PanelNo, TDateTime aDate)
        {
            return 0;
        }
    }
}
