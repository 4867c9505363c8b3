/*
 * Holds an expiry date, a login and a computer name behind ITokenElements, which exposes the same
 * three read-write properties.
 */
using System;

namespace Legislator.Server.Common.Model
{
    public class TokenElements : ITokenElements
    {
        public DateTime ExpirationDate { get; set; }

        public string Login { get; set; }

        public string ComputerName { get; set; }
    }

    public interface ITokenElements
    {
        DateTime ExpirationDate { get; set; }

        string Login { get; set; }

        string ComputerName { get; set; }
    }
}
