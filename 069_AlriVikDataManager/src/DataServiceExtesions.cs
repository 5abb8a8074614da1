/*
 * Extension methods on the web service interfaces: one fetches a resource and caches it under the
 * type's full name, the other fetches a list and projects it to another type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using AutoMapper;
using Unity;
using AlriVik.Infrastucture.Interface;

namespace AlriVik.DataManager
{
    public static class DataServiceExtesions {


        public static async Task AddCache<T>(this IWebService<T> service) where T : new()
        {
            var result = await service.GetAsync();
            service.CacheService.Add<T>(typeof(T).FullName, result);
        }

        public static async Task<IEnumerable<TDestination>>GetAsyncTo<T,TDestination>(this IWebService service)
          where T:new() where TDestination:new()
        {
            var list = await service.GetAsync<List<T>>();
            var mapper= service.Container.Resolve<IMapper>();
            // ProjectTo needs a map from T to TDestination in the container's mapper
            // configuration; the list is wrapped as a queryable for it.
            return mapper.ProjectTo<TDestination>(list.AsQueryable());
        }
    }
}
