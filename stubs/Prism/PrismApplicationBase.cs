// Stand-in for Prism.PrismApplicationBase (Prism is not served): the start sequence of a Prism WPF application.
using System.Windows;
using Prism.Events;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Regions;

namespace Prism
{
    public abstract class PrismApplicationBase : Application
    {
        private IContainerExtension containerExtension;
        private IModuleCatalog moduleCatalog;

        public IContainerProvider Container => containerExtension;

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            Initialize();
            OnInitialized();
        }

        /// <summary>Container, registrations, module catalog, region adapters, shell, then modules.</summary>
        protected virtual void Initialize()
        {
            // Unlike Prism, no ViewModelLocator is configured before the container is created, and
            // no default region behaviors or framework exception types are registered.
            containerExtension = CreateContainerExtension();
            moduleCatalog = CreateModuleCatalog();
            RegisterRequiredTypes(containerExtension);
            RegisterTypes(containerExtension);
            containerExtension.FinalizeExtension();
            ConfigureServiceLocator();
            ConfigureModuleCatalog(moduleCatalog);
            var mappings = (RegionAdapterMappings)containerExtension.Resolve(typeof(RegionAdapterMappings));
            ConfigureRegionAdapterMappings(mappings);
            RegionManager.Mappings = mappings;
            RegionManager.Default = (RegionManager)containerExtension.Resolve(typeof(IRegionManager));
            var shell = CreateShell();
            if (shell != null)
            {
                RegionManager.SetRegionManager(shell, RegionManager.Default);
                RegionManager.UpdateRegions();
                InitializeShell(shell);
            }
            InitializeModules();
        }

        protected abstract IContainerExtension CreateContainerExtension();

        protected virtual IModuleCatalog CreateModuleCatalog() => new ModuleCatalog();

        /// <summary>
        /// Registers only these six services. Prism also registers dialog, navigation and logging
        /// services among others, so these are absent from the container unless the application
        /// registers them.
        /// </summary>
        protected virtual void RegisterRequiredTypes(IContainerRegistry containerRegistry)
        {
            containerRegistry.RegisterInstance(typeof(IContainerExtension), containerExtension);
            containerRegistry.RegisterInstance(typeof(IModuleCatalog), moduleCatalog);
            containerRegistry.RegisterSingleton(typeof(IEventAggregator), typeof(EventAggregator));
            containerRegistry.RegisterSingleton(typeof(RegionAdapterMappings), typeof(RegionAdapterMappings));
            containerRegistry.RegisterSingleton(typeof(IRegionManager), typeof(RegionManager));
            containerRegistry.RegisterSingleton(typeof(IModuleManager), typeof(ModuleManager));
        }

        protected abstract void RegisterTypes(IContainerRegistry containerRegistry);

        protected virtual void ConfigureServiceLocator()
        {
        }

        protected virtual void ConfigureModuleCatalog(IModuleCatalog moduleCatalog)
        {
        }

        protected virtual void ConfigureRegionAdapterMappings(RegionAdapterMappings regionAdapterMappings)
        {
        }

        protected abstract Window CreateShell();

        protected virtual void InitializeShell(Window shell)
        {
            MainWindow = shell;
        }

        protected virtual void InitializeModules()
        {
            ((IModuleManager)containerExtension.Resolve(typeof(IModuleManager))).Run();
        }

        protected virtual void OnInitialized()
        {
            MainWindow?.Show();
        }
    }
}
