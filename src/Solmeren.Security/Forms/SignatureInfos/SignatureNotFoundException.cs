using System;
using Solmeren.Common.Logger;

namespace Solmeren.Security.Forms.SignatureInfos
{
    /// <summary>
    /// Wyjątek zgłaszany gdy nie odnaleziono podpisu
    /// </summary>
    public class SignatureNotFoundException : Exception
    {
        /// <summary>
        /// Tworzy wyjątek
        /// </summary>
        /// <param name="message">Treść wyjątku</param>
        public SignatureNotFoundException(string message) : base(message) { }
    }
}
