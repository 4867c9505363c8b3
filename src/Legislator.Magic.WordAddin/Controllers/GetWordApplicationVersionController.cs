/*
 * Turns Word's version string into an integer by removing ".0", ",0" and dots; "16.0", for
 * example, becomes 16.
 */
using System;

namespace Legislator.Magic.WordAddin.Controllers
{
    public class GetWordApplicationVersionController : System.IDisposable
    {
        #region Public Methods

        public void Dispose()
        {
        }

        public int Execute()
        {

           return Convert.ToInt32( Globals.ThisAddIn.Application.Version.Replace(".0","").Replace(".","").Replace(",0",""));
        }

        #endregion
    }
}
