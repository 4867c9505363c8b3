using System;
using System.Runtime;

/// <summary>
/// Legislator.Zipx.Security namespace.
/// </summary>
namespace Legislator.Zipx.Security
{
    /// <summary>
    /// Class: InputPasswordEventArgs
    /// </summary>
    /// <seealso cref="System.EventArgs" />
    public class InputPasswordEventArgs : EventArgs
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="InputPasswordEventArgs"/> class.
        /// </summary>
        [TargetedPatchingOptOut("Performance critical to inline this type of method across NGen image boundaries")]        
        public InputPasswordEventArgs()
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InputPasswordEventArgs"/> class.
        /// </summary>
        /// <param name="password">The password.</param>
        [TargetedPatchingOptOut("Performance critical to inline this type of method across NGen image boundaries")]        
        public InputPasswordEventArgs(string password)
            : this()
        {
            // Stores the supplied value as is; null and empty are kept, so a handler that reads
            // Password must allow for either.
            this.Password = password;
        }

        #endregion

        #region Public Propeties 

        /// <summary>
        /// Insert / Read password for ZIPX file.
        /// </summary>
        /// <value>
        /// The password.
        /// </value>
        public string Password { get; set; }

        #endregion

    }

}
