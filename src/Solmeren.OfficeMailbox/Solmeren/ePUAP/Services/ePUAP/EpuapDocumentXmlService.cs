/*
 * Holds no state and does nothing: both the constructor and Dispose are empty, so a using block
 * around it releases nothing.
 */
using System;
using Solmeren.ePUAP.Helpers;
using Solmeren.ePUAP.Models.Generated;
using Solmeren.ePUAP.Models.Service;
using SOLMEREN.Helpers;
using Solmeren.OfficeMailbox.Common;


namespace Solmeren.ePUAP.Services.ePUAP
{
    internal class EpuapDocumentXmlService : IDisposable
    {
        public EpuapDocumentXmlService()
        {

        }
        


        public void Dispose()
        {
        }
    }
}
