/*
 * WebClient whose requests use a configurable timeout in milliseconds, 6000 by default. A proxy
 * replaces the default proxy only when one is supplied.
 */
using System;
using System.Net;

namespace Solmeren.Common
{
    public class WebDownload : WebClient
    {
        public int Timeout { get; set; }

        public WebDownload(int timeout = 6000, IWebProxy proxy = null)
        {
            this.Timeout = timeout;
            if(proxy.IsNotNull())
                this.Proxy = proxy;
        }

        protected override WebRequest GetWebRequest(Uri address)
        {
            var request = base.GetWebRequest(address);
            if (request != null)
            {
                request.Timeout = this.Timeout;
            }
            return request;
        }
    }
}
