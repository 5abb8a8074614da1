/*
 * Exercises the static httph client against a BvServiceStub that accepts one client id and secret.
 * Init sets the base URLs, credentials and content type for later calls. SendRequest gets a token
 * before calling the API, returns the HTTP status and writes the body to its out parameter.
 * Because httph is static, each test calls Init again with its own service's URL.
 */
using BvService;
using dotNetHttph;
using Newtonsoft.Json.Linq;
using Xunit;

namespace dotNetHttph.Tests
{
    public class HttphTests
    {
        [Fact]
        public void SendRequest_FetchesTokenThenCallsTheApi()
        {
            using (BvServiceStub service = new BvServiceStub("client", "secret"))
            {
                service.RegisterCompany("5566778899", "Exempel AB");
                httph.Init(service.BaseUrl, service.BaseUrl, "client", "secret", "application/json");

                int status = httph.SendRequest("GET", "api/basicinformation/5566778899", "", out string response);

                Assert.Equal(200, status);
                Assert.Equal("Exempel AB", (string)JObject.Parse(response)["Namn"]);
            }
        }

        [Fact]
        public void SendRequest_RefusedToken_FailsBeforeTheApiCall()
        {
            using (BvServiceStub service = new BvServiceStub("client", "secret"))
            {
                // With the wrong secret the token is refused, and SendRequest is expected to throw
                // instead of returning a status.
                httph.Init(service.BaseUrl, service.BaseUrl, "client", "wrong", "application/json");

                Assert.ThrowsAny<System.Exception>(() => httph.SendRequest("GET", "api/basicinformation/5566778899", "", out string response));
            }
        }

        [Fact]
        public void SendRequest_PostCarriesTheBody()
        {
            using (BvServiceStub service = new BvServiceStub("client", "secret"))
            {
                httph.Init(service.BaseUrl, service.BaseUrl, "client", "secret", "application/json");

                int status = httph.SendRequest("POST", "api/agreement/s1", "{\"pnr\": \"191212121212\", \"orgnr\": \"5566778899\"}", out string response);

                Assert.Equal(200, status);
                // The response carries the posted orgnr value, so the body reached the server.
                Assert.Equal("5566778899", (string)JObject.Parse(response)["orgnr"]);
            }
        }
    }
}
