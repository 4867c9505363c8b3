using Solmeren.Common.Attributes;
using Solmeren.OfficeMailbox.Common;

namespace Legislator.ePUAP.UI.Controls
{
    /// <summary>
    /// Obsługa zdarzenia wybrania typu pisma
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="selectedRequest">Typ wybranego pisma</param>
    /// <param name="baseRequestType">Rodzaj typu wniosku</param>
    public delegate void RequestSelectedEventHandler(object sender, RequestTypes selectedRequest, BaseRequestTypes baseRequestType);
}
