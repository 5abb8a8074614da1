/*
 * Checks that RegisterAutoMapper builds a mapper from the Profile classes in an assembly and
 * registers it in Unity as IMapper. ItemProfile has only a constructor taking the container, so
 * the registration has to supply the container when it creates the profile.
 */
using System.Reflection;
using AlriVik.Frame.Common;
using AutoMapper;
using Unity;
using Xunit;

namespace AlriVik.Frame.Tests
{
    public class ItemDto
    {
        public int ID { get; set; }
        public string Name { get; set; }
    }

    public class ItemProfile : Profile
    {
        public ItemProfile(IUnityContainer Container)
        {
            // ID and Name are mapped because their names match on both types.
            CreateMap<Item, ItemDto>();
        }
    }

    public class AutoMapperRegistrationTests
    {
        [Fact]
        public void RegisterAutoMapper_RegistersAMapperFromTheAssemblysProfiles()
        {
            var container = new UnityContainer();

            Assembly.GetExecutingAssembly().RegisterAutoMapper(container);

            var dto = container.Resolve<IMapper>().Map<ItemDto>(new Item { ID = 3, Name = "n" });
            Assert.Equal(3, dto.ID);
            Assert.Equal("n", dto.Name);
        }
    }
}
