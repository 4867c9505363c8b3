/*
 * Gives the controllers a no-op Dispose and a response helper: an HTTP error status still yields
 * its response for the caller to read, and only failures that carry no response are rethrown.
 */
namespace Solmeren.Crm.Client
{
    using System;
    using System.Net;

    public abstract class BaseController : IDisposable
    {
        protected WebResponse BetterGetResponse(WebRequest request)
        {
            try
            {
                return request.GetResponse();
            }
            catch (WebException ex)
            {
                if (ex.Response != null)
                {
                    return ex.Response;
                }

                throw;
            }
        }

        public virtual void Dispose()
        {
        }
    }
}
