/*
 * Uploads one file to the ePUAP file repository through the shared Send, so failures come back as
 * a response with Success false rather than as exceptions. UploadFileAsync only runs the same
 * blocking call on a thread-pool thread.
 */
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using Solmeren.ePUAP.Client.Base;
using Solmeren.ePUAP.Client.FileRepo.Models;

namespace Solmeren.ePUAP.Client.FileRepo
{
    /// <summary>
    /// The ePUAP file repository: stores the attachments a document then points at.
    /// </summary>
    public class FileRepoClient : EpuapClient, IFileRepoClient
    {
        public FileRepoClient(string endpoint, X509Certificate2 certificate) : base(endpoint, certificate)
        {
        }

        public UploadFileRequestResponse UploadFile(UploadFileParam request)
        {
            return Send<UploadFileRequestResponse>(request);
        }

        public Task<UploadFileRequestResponse> UploadFileAsync(UploadFileParam request)
        {
            return Task.Run(() => UploadFile(request));
        }
    }
}
