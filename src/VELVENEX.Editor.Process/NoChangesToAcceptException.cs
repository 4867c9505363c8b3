/*
 * Signals that an accept-all run found no change to accept; the parameterless constructor supplies
 * a fixed Polish message, the others pass through message and inner exception.
 */
using System;

namespace VELVENEX.Editor.Process
{
    public class NoChangesToAcceptException : Exception
    {
        public NoChangesToAcceptException()
            : base("Nie ma żadnych zmian do zaakceptowania!")
        { }

        public NoChangesToAcceptException(string message)
            : base(message)
        {
        }

        public NoChangesToAcceptException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
