/*
 * Sends HTTP requests to one service, authorising each with a bearer token fetched by a
 * client-credentials form post to a second service. Init must run first: it builds both shared
 * clients and stores the content type. SendRequest then gets a token through GetBVToken, sends the
 * request and blocks until it finishes, returning the status code and the body text.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;

namespace dotNetHttph
{
    public static class httph
    {
        static HttpClient _authClient = null;
        static HttpClient _bvClient = null;
        static string _contentType;
        static readonly List<KeyValuePair<string, string>> _authParams;

        static httph()
        {
            // OR-ing adds TLS 1.2 to the enabled protocols and keeps the others; it runs once,
            // before any client exists.
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
            _authParams = new List<KeyValuePair<string, string>>()
            {
                new KeyValuePair<string, string>("grant_type", "client_credentials"),
                new KeyValuePair<string, string>("scope", "WK.BV.Integration")
            };
        }

        /// <summary>
        /// Calling Init again replaces both clients; before the first call, SendRequest throws
        /// NullReferenceException on the null auth client.
        /// </summary>
        public static void Init(string bvServiceUrl, string authServiceUrl, string client, string secret, string contentType)
        {
            _contentType = contentType;

            //Autenticação
            _authClient = new HttpClient()
            {
                BaseAddress = new Uri(authServiceUrl)
            };
            // The Basic value is base64 of the UTF-8 bytes of "client:secret"; for example, client
            // "a" and secret "b" give "a:b", which encodes to "YTpi".
            _authClient.DefaultRequestHeaders.Authorization =
            new AuthenticationHeaderValue(
                "Basic", Convert.ToBase64String(
                        System.Text.ASCIIEncoding.UTF8.GetBytes(
                                $"{client}:{secret}"
                            )
                    )
                );

            //Configuração da api.
            _bvClient = new HttpClient()
            {
                BaseAddress = new System.Uri(bvServiceUrl)
            };
            _bvClient.DefaultRequestHeaders.Accept.Add(
                new MediaTypeWithQualityHeaderValue(_contentType));
        }

        /// <summary>
        /// Any status code is returned, including 4xx and 5xx, because success is never checked;
        /// for verbs other than POST and PUT, requestContent is ignored.
        /// </summary>
        public static int SendRequest(string verb, string resource, string requestContent, out string responseContent)
        {
            HttpMethod method = new HttpMethod(verb);
            // A new token is fetched for every request, so each call costs two round trips; the
            // header is set on each request message, not on the shared client.

            //Por default somente os verbos Post e Put possuem conteúdo.
            HttpRequestMessage request = new HttpRequestMessage(method, resource)
            {
                Content = (method == HttpMethod.Post || method == HttpMethod.Put) ?
                    new StringContent(requestContent, Encoding.UTF8, _contentType) :
                    null
            };
            request.Headers.Authorization =
                new AuthenticationHeaderValue("Bearer", GetBVToken());
            // Blocking on Result wraps send failures in an AggregateException.
            HttpResponseMessage response = _bvClient.SendAsync(request).Result;
            //Retorna o conteúdo da resposta para alguma outra estrutura.
            responseContent = response.Content.ReadAsStringAsync().Result;
            //Retorna o código de resposta do server.
            return (int)response.StatusCode;
        }

        static string GetBVToken()
        {
            //Envio do formulário (encoded).
            HttpResponseMessage response =
                _authClient.PostAsync(
                    "auth/core/connect/token",
                    new FormUrlEncodedContent(_authParams)).Result;
            string responseText = response.Content.ReadAsStringAsync().Result;
            // The token response status is not checked; a body that is not JSON makes Parse throw.
            var json = JObject.Parse(responseText);

            // If access_token is absent, the indexer yields null and ToString throws
            // NullReferenceException.
            return json["access_token"].ToString();
        }
    }
}
