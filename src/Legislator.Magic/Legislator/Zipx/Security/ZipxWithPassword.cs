using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Legislator.Zipx.Security namespace.
/// </summary>
namespace Legislator.Zipx.Security
{
    /// <summary>
    /// Class: ZipxWithPassword
    /// </summary>
    internal class ZipxWithPassword
    {
        /// <summary>
        /// Gets or sets the name of the file.
        /// </summary>
        /// <value>
        /// The name of the file.
        /// </value>
        public string FileName { get; set; }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>
        /// The password.
        /// </value>
        public string Password { get; set; }
    }

    /// <summary>
    /// Class: ZipxWithPasswordList
    /// </summary>
    internal class ZipxWithPasswordList : List<ZipxWithPassword>
    {
        #region Public Methods

        /// <summary>
        /// Gets the by name of the file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns></returns>
        public ZipxWithPassword GetByFileName(string fileName)
        {
            // Returns the first entry whose FileName matches exactly, comparing case-sensitively,
            // or null when none matches; duplicates past the first are never seen.
            return this.Where(x => x.FileName == fileName).FirstOrDefault();
        }

        /// <summary>
        /// Removes the specified file name.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        public void Remove(string fileName)
        {
            // Only the first entry with that name goes; any later duplicates stay in the list.
            ZipxWithPassword x = this.GetByFileName(fileName);
            // A name that is not in the list is ignored rather than raising, so calling Remove
            // twice is harmless.
            if (x.IsNotNull())
                this.Remove(x);
        }

        #endregion
    }
}
