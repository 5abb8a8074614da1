using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using CYVEVIAMessagesUnit;
using MvModelUnit;

namespace MvViewUnit
{
    /// <summary>
    /// The binding of one model control to its view and address: the controls' View and Address
    /// properties keep it, and it registers the control with the view (not at design time).
    /// </summary>
    internal sealed class TMvControlLink
    {
        readonly IMvControl FControl;
        TView FView;
        string FAddress = "";

        internal TMvControlLink(IMvControl Control)
        {
            FControl = Control;
        }

        internal TView View
        {
            get { return FView; }
            set
            {
                if (FView == value)
                    return;
                if (FView != null)
                    FView.UnregisterControl(FControl);
                FView = value;
                Bind();
            }
        }

        internal string Address
        {
            get { return FAddress; }
            set
            {
                FAddress = value ?? "";
                Bind();
            }
        }

        /// <summary>Binds the control to AView (or, without one, to its view) anew.</summary>
        internal void Reconnect(TView AView)
        {
            if (AView != null && AView != FView)
                View = AView;
            else
                Bind();
        }

        void Bind()
        {
            if (FView != null && (TComponentHelper.get_ComponentState((Component)FControl) & TComponentState.csDesigning) == 0)
                FView.RegisterControl(FControl, FAddress);
        }

        internal void Unbind()
        {
            if (FView != null)
                FView.UnregisterControl(FControl);
            FView = null;
        }

        /// <summary>The model the control is bound to, or nil.</summary>
        internal TMd GetModel()
        {
            return FView != null ? FView.GetModel(FView.ConcatAddress(FAddress)) : null;
        }

        /// <summary>Tells the user that the bound address holds a model of another type.</summary>
        internal void WrongModelType()
        {
            TMEPMessages.ErrMsg(TErrMsgKind.emsgError, 0, "Wrong model type at this address " + FView.ConcatAddress(FAddress).GetAsString(), "", "");
        }
    }
}
