/*
 * Pairs a message type label with its text, also exposed through the IWebApiResponseMessage
 * interface.
 */
using System;

namespace Legislator.Server
{
    public class WebApiResponseMessage : IWebApiResponseMessage
    {
        public string Type { get; set; }
        public string Message { get; set; }
    }

    public interface IWebApiResponseMessage
    {
        string Type { get; set; }
        string Message { get; set; }
    }
}
