/*
 * PostBox client contract offering Nadaj and NadajAny, each in a blocking and a Task-returning
 * form, plus the proxy settings from IEpuapClient.
 */
using Solmeren.ePUAP.Client.Base;
using Solmeren.ePUAP.Client.PostBox.Models;
using Solmeren.ePUAP.Client.Shared.Models;
using System.Threading.Tasks;

namespace Solmeren.ePUAP.Client.PostBox
{
	public interface IPostBoxClient : IEpuapClient
	{
		SendRequestResponse Nadaj(NadajRequest request);

		NadajAnyResponse NadajAny(NadajAnyRequest request);

		Task<SendRequestResponse> NadajAsync(NadajRequest request);

		Task<NadajAnyResponse> NadajAnyAsync(NadajAnyRequest request);
	}
}
