using System.Collections.Generic;
using Borland.Delphi;
using DataModelTypes;

namespace WpfViewFactoryUnit
{
    /// <summary>
    /// The WPF views of the Delphi models: the program adds its creators at start; a model's view is made by the first
    /// creator that makes one.
    /// </summary>
    [TUnitName("WpfViewFactoryUnit")]
    public class TWpfViewFactory
    {
        /// <summary>Makes the WPF view of the models it knows (true when it made one).</summary>
        public abstract class TCreator
        {
            public abstract bool CreateView(IMEPModel Model, object Options, IMEPView CurrentView, out IMEPView NewView);
        }

        static readonly List<TCreator> FCreators = new List<TCreator>();

        public static void AddCreator(TCreator Creator)
        {
            FCreators.Add(Creator);
        }

        /// <summary>The model's WPF view; nil when no creator makes one.</summary>
        public static IMEPView CreateView(IMEPModel Model, object Options, IMEPView CurrentView)
        {
            foreach (TCreator Creator in FCreators)
            {
                IMEPView NewView;
                if (Creator.CreateView(Model, Options, CurrentView, out NewView))
                    return NewView;
            }
            return null;
        }
    }
}
