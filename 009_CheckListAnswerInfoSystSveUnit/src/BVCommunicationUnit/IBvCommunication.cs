/*
 * Contract for a remote link. Init takes the service and auth URLs, a client, a secret and a
 * content type. SendRequest returns an int and fills responseContent.
 */
using Borland.Delphi;

namespace BVCommunicationUnit
{
    [Borland.Delphi.TUnitName("BVCommunicationUnit")]
    public interface IBvCommunication
    {
        void Init(string bvServiceUrl, string authServiceUrl, string client, string secret, string contentType);
        
        int SendRequest(
            string verb,
            string resource,
            string requestContent,
            out string responseContent);
    }
}
