/*
 * Declares an Exception subtype whose three constructors only forward their arguments to the
 * matching base Exception constructors.
 */
using System;

namespace Solmeren.Common.Crm
{
    public class KeyCheckResultException : Exception
    {
        public KeyCheckResultException(): base()
        {

        }
        public KeyCheckResultException(string message): base(message)
        {
            
        }
        public KeyCheckResultException(string message, Exception innerException): base(message, innerException)
        {
            
        }
    }
}
