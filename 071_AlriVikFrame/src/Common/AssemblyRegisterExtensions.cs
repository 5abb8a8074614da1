/*
 * Registers a module assembly's types in a Unity container. RegisterIDataService maps each
 * concrete exported class to every IDataService<T> it implements. RegisterAutoMapper gathers
 * profiles across calls, so the IMapper registered last covers every assembly processed so far.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AutoMapper;
using Unity;

namespace AlriVik.Frame.Common
{
    /// <summary>
    /// 模块程序集的注册：数据服务与AutoMapper配置
    /// </summary>
    public static class AssemblyRegisterExtensions
    {
        /// <summary>
        /// Shared by all calls, so profiles from earlier assemblies stay in each rebuilt
        /// configuration.
        /// </summary>
        private static readonly List<Profile> profiles = new List<Profile>();

        /// <summary> 把程序集中实现IDataService&lt;T&gt;的类注册为该接口的实现 </summary>
        public static void RegisterIDataService(this Assembly assembly, IUnityContainer container)
        {
            foreach (var type in assembly.GetExportedTypes().Where(t => t.IsClass && !t.IsAbstract))
            {
                foreach (var service in type.GetInterfaces().Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IDataService<>)))
                {
                    // An open generic class is registered for the open IDataService<>, so the
                    // container can close it for any T.
                    if (type.IsGenericTypeDefinition)
                        container.RegisterType(typeof(IDataService<>), type);
                    else
                        container.RegisterType(service, type);
                }
            }
        }

        /// <summary> 收集程序集中尚未收集的Profile（由容器创建），以已收集的全部Profile注册IMapper </summary>
        public static void RegisterAutoMapper(this Assembly assembly, IUnityContainer container)
        {
            var found = assembly.GetExportedTypes().Where(t => typeof(Profile).IsAssignableFrom(t) && !t.IsAbstract && !profiles.Any(p => p.GetType() == t))
                .Select(t => (Profile)container.Resolve(t)).ToList();
            // An assembly with no new profiles leaves the current IMapper registration as it is.
            if (found.Count == 0) return;
            profiles.AddRange(found);
            var configuration = new MapperConfiguration(cfg => profiles.ForEach(p => cfg.AddProfile(p)));
            container.RegisterInstance<IMapper>(configuration.CreateMapper());
        }
    }
}
