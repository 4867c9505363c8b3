/*
 * File repository client contract that uploads a file, blocking or as a Task, with IEpuapClient
 * proxy settings.
 */
using Solmeren.ePUAP.Client.Base;
using Solmeren.ePUAP.Client.FileRepo.Models;
using Solmeren.ePUAP.Client.Shared.Models;
using System.Threading.Tasks;

namespace Solmeren.ePUAP.Client.FileRepo
{
    public interface IFileRepoClient : IEpuapClient
    {
        UploadFileRequestResponse UploadFile(UploadFileParam request);

        Task<UploadFileRequestResponse> UploadFileAsync(UploadFileParam request);
    }
}
