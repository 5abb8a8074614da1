// Stand-in for Prism.Unity.PrismApplication (Prism is not served): a Prism application on the Unity container.
using CommonServiceLocator;
using Prism.Ioc;

namespace Prism.Unity
{
    public abstract class PrismApplication : PrismApplicationBase
    {
        protected override IContainerExtension CreateContainerExtension() => new UnityContainerExtension();

        protected override void ConfigureServiceLocator()
        {
            var container = Container.GetContainer();
            ServiceLocator.SetLocatorProvider(() => new UnityServiceLocatorAdapter(container));
        }
    }
}
