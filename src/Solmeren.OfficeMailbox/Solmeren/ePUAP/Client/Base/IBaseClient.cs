/*
 * Shared contracts for the ePUAP SOAP clients: proxy settings, a request exposing its SOAPAction
 * and headers, and a response reporting success, exception or fault.
 */
using Solmeren.ePUAP.Client.Shared.Models;
using System;

namespace Solmeren.ePUAP.Client.Base
{
    public interface IEpuapClient
    {
        bool LegislatorEpuapProxyMode { get; set; }

        string LegislatorEpuapProxyUrl { get; set; }
    }

    public interface IRequest
    {
        string SOAPAction { get; }
        HeaderAttribute[] HeaderAttributes { get; }
    }

    public interface IResponse<T> where T : class, new()
    {
        bool Success { get; set; }
        Exception Exception { get; set; }
        FaultModel Error { get; set; }
        T DeserializeSOAP(string soapResponse, out FaultModel fault);
    }
    
}
