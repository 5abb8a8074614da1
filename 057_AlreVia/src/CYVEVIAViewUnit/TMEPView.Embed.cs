using Borland.Vcl;
using DataModelTypes;

namespace CYVEVIAViewUnit
{
    /// <summary>Placing a view in its container (the view manager's panel) and telling the observers its title.</summary>
    public static partial class TMEPView
    {
        /// <summary>The view's control fills the container.</summary>
        public static void Embed(IMEPView View, TWinControl Container)
        {
            TControl Control = (TControl)View.GetInstance();
            Control.Parent = Container;
            Control.Align = TAlign.alClient;
            Control.Visible = true;
        }

        public static void Disembed(IMEPView View)
        {
            TControl Control = (TControl)View.GetInstance();
            Control.Visible = false;
            Control.Parent = null;
        }

        public static void UpdateTitle(IInterfaceList Observers, string Title)
        {
            NotifyObservers(Observers, TMEPViewCommand.vcUpdateTitle, Title);
        }
    }
}
