/*
 * Declares two parallel flows: list receive-status IDs, fetch the document for one ID, then
 * confirm its download.
 */
using System.Collections.Generic;

namespace Solmeren.OfficeMailbox.Services
{
    public interface ISupervisionNotification
  {
    List<int> GetUPOReceiveStatuses();

    OfficeMailboxService.UppReceiveStatusDto GetUPOReceiveStatusDocument(
      int uppReceiveStatusID);

    void ConfirmUppReceiveStatusDownload(int uppReceiveStatusId);

    /// <summary>
    /// The Epuap variants are keyed by issue ID instead of receive-status ID.
    /// </summary>
    List<int> GetEpuapUPOReceiveStatuses();

    OfficeMailboxService.UppReceiveStatusDto GetEpuapUPOReceiveStatusDocument(
      int issueId);

    void ConfirmEpuapUppReceiveStatusDownload(int issueId);
  }
}
