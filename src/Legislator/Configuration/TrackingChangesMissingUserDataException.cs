/*
 * Defines a separate exception type with no members of its own; its three constructors just
 * forward the message and inner exception to Exception, so callers can catch it apart from other
 * errors.
 */
using System;

    namespace Legislator.Configuration
    {
        public class TrackingChangesMissingUserDataException : Exception
        {
            public TrackingChangesMissingUserDataException()
            {
            }

            public TrackingChangesMissingUserDataException(string message)
                : base(message)
            {
            }

            public TrackingChangesMissingUserDataException(string message, Exception innerException)
                : base(message, innerException)
            {
            }
        }
    }
