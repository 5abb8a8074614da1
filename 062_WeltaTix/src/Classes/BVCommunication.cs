/*
 * Implements IBvCommunication by forwarding both calls unchanged to the static httph class;
 * SendRequest returns its integer result and passes back the response body through the out
 * parameter.
 */
using BVCommunicationUnit;
using dotNetHttph;

namespace WeltaTix.Classes
{
    public class BvCommunication : IBvCommunication
    {
        public void Init(string bvServiceUrl, string authServiceUrl, string client, string secret, string contentType)
        {
            httph.Init(bvServiceUrl, authServiceUrl, client, secret, contentType);
        }

        public int SendRequest(string verb, string resource, string requestContent, out string responseContent)
        {
            return httph.SendRequest(verb, resource, requestContent, out responseContent);
        }
    }
}
