/*
 * Sets up a Prism module on a Unity container: it registers every data service and two singletons,
 * then at startup loads the factor settings, signs the user in and builds the main page. Entrance
 * runs only after a successful sign-in, and it opens a project when one is named on the command
 * line.
 */
using System;
using System.IO;
using System.Linq;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model;
using AlriVik.Frame;
using Module.JalleRix.ViewModel;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Cache;
using ZALRIZA.AppBase.DbCore;
using AlriVik.Infrastucture.Interface;
using AlriVik.Infrastucture.Extension;
using AlriVik.Frame.Interface;
using Prism.Ioc;
using Unity;
using Unity.RegistrationByConvention;

namespace Module.JalleRix
{
	public class ModelFactory : AlriVik.Frame.ModuleBase
	{

		/// <summary>
		/// Assigned by each constructor call, so it holds the last container passed in and is null
		/// before any instance exists.
		/// </summary>
		public static Unity.IUnityContainer StaticContainer;

		public ModelFactory(Unity.IUnityContainer Container) : base(Container)
		{
			StaticContainer = Container;
		}

		public override void OnInitialized(IContainerProvider containerProvider)
		{
			// The factor settings (the factory library beside the exe) that the new-project dialog and every
			// opened project read through DbFactorSetting.Instance, the first of them in Entrance.
			DbFactorSetting.Factor(Path.Combine(AppDir.FactorFile, "FactorSetting.db"));
			// Signed in before the first page is made: its accordion offers the administrator 出厂库 (GlobalConsts.LoginAdmin).
			if (Container.Resolve<BaseShell>().SignIn())
				Entrance(null);
		}

		public override void RegisterTypes(IContainerRegistry containerRegistry)
		{
			// Collects every type in BaseDataService<>'s assembly that derives from it, excluding
			// the open generic itself.
			var types = typeof(BaseDataService<>).Assembly.GetTypes().
				 Where(x => x.IsAssignableToGenericType(typeof(BaseDataService<>)) && x != typeof(BaseDataService<>));
			var arr = types.ToArray();
			// Each service is mapped under all its interfaces with a container-controlled
			// lifetime, so every resolve gets one shared instance.
			Container.RegisterTypes(types, WithMappings.FromAllInterfaces,
				null,
				t => new Unity.Lifetime.ContainerControlledLifetimeManager()
				);

			 Container.RegisterSingleton(typeof(IUserManager), typeof(UserManager));
			 Container.RegisterSingleton<ICacheService, CacheService>(new Unity.Injection.InjectionConstructor(Container, DbCache.Instance));

		}

		public override void Entrance(object param)
		{

			Container.Factor<PageRightLeftViewModelFactory>(m =>
			{
				m.RToolBar<MainPageToolBar>();
				m.Register<MainPageVM, AccordionBarViewModel>();
				m.ShowRegionView<MainPageVM>(p =>
				{
					p.MainInit();
					// 打开软件指定文件
					var filePath = Environment.GetCommandLineArgs().FirstOrDefault(arg => arg.Contains(".hs"));
					if (string.IsNullOrWhiteSpace(filePath))
						return;
					p.projectBase.OpenProject(filePath);
				});
			});
		}
	}
}
