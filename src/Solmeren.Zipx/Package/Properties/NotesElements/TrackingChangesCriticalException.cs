/*
 * Exception subclass that adds no members. Its three constructors pass the usual message and
 * inner-exception arguments to Exception, so callers can catch it by type.
 */
using System;

namespace Solmeren.Zipx.Package.Properties.NotesElements
{
  public class TrackingChangesCriticalException : Exception
  {
    //
    // Konstruktorzy
    //

    public TrackingChangesCriticalException() : base() { }
    public TrackingChangesCriticalException(string message) : base(message) { }
    public TrackingChangesCriticalException(string message, Exception innerException) : base(message, innerException) { }
  }
}
