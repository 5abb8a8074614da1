/*
 * Runs the data manager's web service client against a REST server started in the same process.
 * ServerFixture is created once for the test class and shared by all its tests. It picks a free
 * loopback port, saves that address as the server URL in the app config, starts the server there
 * and builds a Unity container holding a dictionary-backed cache. Each test builds a WebService
 * over that container and checks both what the client returns and what the server's store holds.
 * The store collection a model lands in is chosen by the model's Route attribute.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using AlriVik.Common.Attribute;
using AlriVik.Common.Config;
using AlriVik.DataManager;
using AlriVik.Infrastucture.Interface;
using AlriVikServer;
using ZALRIZA.BasicDevelopmentKit.Config;
using Unity;
using Xunit;

namespace AlriVik.DataManager.Tests
{
    /// <summary>
    /// The first test expects "[controller]" to become the lowercase class name, so Order is served
    /// at api/order.
    /// </summary>
    [Route("api/[controller]")]
    public class Order : IModel<int>
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public decimal Price { get; set; }
    }

    /// <summary>
    /// This route is fixed, so a path passed to GetAsync is added below it, for example
    /// api/report/templateBodys.
    /// </summary>
    [Route("api/report")]
    public class Report
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string FReportTemplateID { get; set; }
        public byte[] Doc { get; set; }
    }

    /// <summary>
    /// Parameter object for a named query. It has no ID, which is why the untyped update test
    /// expects it to be refused.
    /// </summary>
    public class TemplateQuery
    {
        public string Gid { get; set; }
    }

    /// <summary>
    /// Has no Route attribute, so building a WebService for it throws ArgumentNullException.
    /// </summary>
    public class Unrouted
    {
        public int ID { get; set; }
    }

    /// <summary>
    /// Starts the replacement server on a free local port and points Server.URl in
    /// Config/AppConfig.json at it before AppSet is first read.
    /// </summary>
    public sealed class ServerFixture : IDisposable
    {
        public ServerFixture()
        {
            // Binding port 0 lets the operating system choose a free port. The listener is stopped
            // straight away so the REST server can bind the same number.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            var url = $"http://127.0.0.1:{port}/app";
            // Starts from the default config so every setting except the server URL keeps its
            // default before the file is written.
            var config = new AppConfigModel().Default;
            config.Server.URl = url;
            config.Build<AppConfigModel>().Write();

            // The server prefix gets a trailing slash while Server.URl keeps none, so the client
            // builds AppSet.Instance.Server.URl + "/api/order" as the first test asserts.
            Server = new RestServer(url + "/");
            Server.Start();

            Container = new UnityContainer();
            Container.RegisterInstance<ICacheService>(new MemoryCache());
        }

        public RestServer Server { get; }

        public IUnityContainer Container { get; }

        public void Dispose() => Server.Dispose();

        private sealed class MemoryCache : ICacheService
        {
            private readonly Dictionary<string, object> items = new Dictionary<string, object>();
            /// <summary>
            /// Dictionary lookup: an unknown key throws KeyNotFoundException and a stored value of
            /// another type throws InvalidCastException.
            /// </summary>
            public T Get<T>(string key) => (T)items[key];
            public void Add<T>(string key, object val) => items[key] = val;
            /// <summary>
            /// Keys the value by T's full type name when no key is given.
            /// </summary>
            public void Add<T>(object val) => items[typeof(T).FullName] = val;
        }
    }

    public class WebServiceTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture fixture;

        public WebServiceTests(ServerFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public async Task CrudRoundTripGoesThroughTheControllerRouteOfTheModel()
        {
            var service = new WebService<Order>(fixture.Container);
            Assert.Equal(new Uri(AppSet.Instance.Server.URl + "/api/order"), service.BaseUrl);

            var created = await service.InsertAsync(new Order { Name = "cement", Price = 12.5m });
            Assert.True(created.ID > 0);
            Assert.True(fixture.Server.Store.HasCollection("api/order"));

            var read = await service.GetID(created.ID);
            Assert.Equal("cement", read.Name);
            Assert.Equal(12.5m, read.Price);

            created.Name = "sand";
            var updated = await service.UpdateAsync(created);
            Assert.Equal(created.ID, updated.ID);
            Assert.Equal("sand", (await service.GetID(created.ID)).Name);

            // The list service is told the element type, so a List<Order> still routes to
            // api/order.
            var list = await new WebService<List<Order>>(fixture.Container, typeof(Order)).GetAsync();
            Assert.Contains(list, o => o.ID == created.ID && o.Name == "sand");

            await service.DeleteAsync(created.ID.ToString());
            Assert.Null(fixture.Server.Store.Find("api/order", created.ID.ToString()));
        }

        [Fact]
        public async Task UpdateThroughTheUntypedServiceReadsTheModelsIdAndRefusesAModelWithoutOne()
        {
            var service = new WebService<Order>(fixture.Container);
            var created = await service.InsertAsync(new Order { Name = "gravel", Price = 3m });
            // Through IWebService the update receives a plain object and must find its ID there.
            // TemplateQuery has no ID, so the same call throws MissingMemberException.
            IWebService untyped = service;

            created.Price = 4m;
            var updated = await untyped.UpdateAsync(created);

            Assert.Equal(created.ID, updated.ID);
            Assert.Equal(4m, (await service.GetID(created.ID)).Price);
            await Assert.ThrowsAsync<MissingMemberException>(() => untyped.UpdateAsync(new TemplateQuery { Gid = "A" }));
        }

        [Fact]
        public async Task NamedQueriesBelowTheRouteTakeTheParameterObjectAsQuery()
        {
            var service = new WebService<Report>(fixture.Container);
            await service.InsertAsync(new Report { Name = "cost", FReportTemplateID = "A", Doc = new byte[] { 1, 2 } });
            await service.InsertAsync(new Report { Name = "other", FReportTemplateID = "B" });

            // Gid "A" matches only the report whose FReportTemplateID is "A". Its Doc comes back
            // null even though two bytes were stored.
            var bodies = await service.GetAsync<List<Report>>("/templateBodys", new TemplateQuery { Gid = "A" });

            var body = Assert.Single(bodies);
            Assert.Equal("cost", body.Name);
            Assert.Null(body.Doc);
        }

        [Fact]
        public void ModelWithoutRouteIsRefused()
        {
            // ParamName carries the model type's name, not a constructor parameter name.
            var e = Assert.Throws<ArgumentNullException>(() => new WebService<Unrouted>(fixture.Container));
            Assert.Equal(nameof(Unrouted), e.ParamName);
        }
    }
}
