using DataModelTypes;

namespace TorvaVio
{
    /// <summary>
    /// What a storage unit does with its model managers: it initialises a manager when it takes it in (Init)
    /// and frees it with itself (Destroy); CreateView makes a manager's view of one of its models (none by default).
    /// </summary>
    public abstract partial class TMEPModelManager
    {
        protected internal bool Disposed_;

        protected internal virtual IMEPView CreateView(System.ComponentModel.Component AOwner, IMEPModel Model, object Options, IMEPView CurrentView)
        {
            return null;
        }

        protected internal virtual void Init(IMEPModelManagerInitializator ModelManagerInitializator)
        {
            ModelManagerInitializator.InitModelManager(this);
        }

        /// <summary>The destructor: a descendant frees its own objects, then calls the inherited one.</summary>
        public virtual void Destroy()
        {
        }
    }
}
