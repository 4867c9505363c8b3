using System;

namespace Solmeren.Core.Data
{
    /// <summary>
    /// Dane nie przeszły sprawdzenia przed zapisem; komunikat jest pokazywany użytkownikowi.
    /// </summary>
    public class ValidationException : Exception
    {
        public ValidationException(string message) : base(message)
        {
        }
    }
}
