/*
 * TSelectAccountsComponent is a borderless, captionless panel that creates a TSelectAccountsFrame
 * and fills its whole client area with it. Init, GetData and GetEmptyData are passed straight to
 * that frame, so the panel adds no selection logic of its own. The DelphiObject region re-declares
 * Align, Alignment, Anchors, TabOrder and TabStop. Those re-declarations only read and write the
 * base members, adding designer default values and visibility.
 */
using System.Windows.Forms;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using AccountsDbUnit;
using AccountsManagerInterfaceUnit;
using AccountsManagerUIInterfaceUnit;

namespace SelectAccountsFrameUnit
{
    [TUnitName("SelectAccountsFrameUnit")]
    public class TSelectAccountsComponent : TCustomPanel
    {
        /// <summary>
        /// Created in the constructor and owned by this panel for its whole life. Each public
        /// method forwards to it.
        /// </summary>
        internal TSelectAccountsFrame FFrame;

        public TSelectAccountsComponent(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            // The frame is created with this panel as owner and parent, so it is freed and shown
            // along with the panel.
            FFrame = new TSelectAccountsFrame(this);
            // Client alignment makes the frame resize with the panel. TabStop is off so focus goes
            // to the frame's own controls.
            FFrame.Parent = this; FFrame.Align = TAlign.alClient; FFrame.TabStop = false;
            BevelOuter = TBevelCut.bvNone; Caption = "";
        }

        public void Init(IAccountsManager AM, IChartOfAccounts COA, TSelectAccountsFrame.TData Data)
        {
            FFrame.Init(AM, COA, Data);
        }

        public void GetData(TSelectAccountsFrame.TData Data)
        {
            FFrame.GetData(Data);
        }

        public void GetEmptyData(TSelectAccountsFrame.TData Data)
        {
            FFrame.GetEmptyData(Data);
        }

        #region DelphiObject

        [DefaultValue(TAlign.alNone)]
        [Browsable(true)]
        public new TAlign Align
            { get {return base.Align;} set {base.Align = value;} }
        [DefaultValue(TAlignment.taCenter)]
        [Browsable(true)]
        public new TAlignment Alignment
            { get {return base.Alignment;} set {base.Alignment = value;} }
        /// <summary>
        /// Anchors is exposed through explicit get, set and stored methods instead of a property;
        /// each one just calls the base member.
        /// </summary>
        public new TAnchors get_Anchors()
            { return base.Anchors; }
        public new void set_Anchors( TAnchors Value)
            { base.Anchors = Value; }
        public new bool stored_Anchors()
            { return base.stored_Anchors(); }
        [DefaultValue(-1)]
        [Browsable(true)]
        public new TTabOrder TabOrder
            { get {return base.TabOrder;} set {base.TabOrder = value;} }
        [DefaultValue(false)]
        [Browsable(true)]
        public new bool TabStop
            { get {return base.TabStop;} set {base.TabStop = value;} }
        #endregion DelphiObject
    }
}
