/*
 * Supplies the operating system's proxy settings for outgoing requests; Dispose does nothing.
 */
namespace Solmeren.Crm.Client
{
    using System;
    using System.Net;

    class ProxyController : IDisposable
    {

        public IWebProxy GetProxy()
        {
            return WebRequest.GetSystemWebProxy();
        }

        public void Dispose()
        {
        }
    }
}
