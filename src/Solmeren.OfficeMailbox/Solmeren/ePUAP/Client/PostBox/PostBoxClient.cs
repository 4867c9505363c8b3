/*
 * Sends documents to an ePUAP box with nadaj or nadajAny. Each is a thin call to the shared Send
 * with its own response type, so the SOAP action and the header entries come from the request
 * object. Failures come back as a response with Success false. The async forms run the blocking
 * call on a thread-pool thread.
 */
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using Solmeren.ePUAP.Client.Base;
using Solmeren.ePUAP.Client.PostBox.Models;

namespace Solmeren.ePUAP.Client.PostBox
{
    /// <summary>
    /// The ePUAP post box service (skrytka): sends documents to a box.
    /// </summary>
    public class PostBoxClient : EpuapClient, IPostBoxClient
    {
        public PostBoxClient(string endpoint, X509Certificate2 certificate) : base(endpoint, certificate)
        {
        }

        public SendRequestResponse Nadaj(NadajRequest request)
        {
            return Send<SendRequestResponse>(request);
        }

        public NadajAnyResponse NadajAny(NadajAnyRequest request)
        {
            return Send<NadajAnyResponse>(request);
        }

        public Task<SendRequestResponse> NadajAsync(NadajRequest request)
        {
            return Task.Run(() => Nadaj(request));
        }

        public Task<NadajAnyResponse> NadajAnyAsync(NadajAnyRequest request)
        {
            return Task.Run(() => NadajAny(request));
        }
    }
}
