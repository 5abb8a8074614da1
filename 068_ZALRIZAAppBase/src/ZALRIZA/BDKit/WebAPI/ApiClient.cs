/*
 * Holds a server base address and one HttpClient. Uri joins the base and a path with a single
 * slash, so "a/b/" and "/c" give "a/b/c".
 */
using System;
using System.Net.Http;

namespace ZALRIZA.BDKit.WebAPI
{
    /// <summary>
    /// 服务端接口客户端
    /// </summary>
    public class ApiClient
    {
        public ApiClient(string baseUrl)
        {
            BaseUrl = baseUrl?.TrimEnd('/');
            Http = new HttpClient();
        }

        public string BaseUrl { get; }

        public HttpClient Http { get; }

        public Uri Uri(string path) => new Uri(BaseUrl + "/" + path.TrimStart('/'));
    }
}
