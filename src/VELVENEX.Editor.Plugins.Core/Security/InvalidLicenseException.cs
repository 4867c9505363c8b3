using System;

namespace VELVENEX.Editor.Plugins.Core.Security
{
    /// <summary>
    /// Raised when the editor's licence does not allow what a plug-in asked for.
    /// </summary>
    public class InvalidLicenseException : Exception
    {
        public InvalidLicenseException(string message) : base(message)
        {
        }
    }
}
