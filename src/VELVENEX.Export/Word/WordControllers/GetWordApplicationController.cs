/*
 * Starts a hidden COM instance of Word's Application and returns it only if its major version is
 * above 12. In every other case it returns null.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Word;

namespace VELVENEX.Export.Word.WordControllers
{
    public class GetWordApplicationController : IGetWordApplicationController
    {
        public void Dispose()
        {
        }

        public Application GetWordApplication()
        {
            try
            {
                Type notePadType = Type.GetTypeFromCLSID(new Guid("000209FF-0000-0000-C000-000000000046"));
                Application wordApplication = (Application)Activator.CreateInstance(notePadType);
                try
                {
                    // For example, "16.0" becomes "16", which is accepted, while "12.0" becomes
                    // "12" and is rejected. Every ".0" is removed, not only the last one.
                    if (Convert.ToInt32(wordApplication.Version.Replace(".0", "")) > 12)
                    {
                        wordApplication.Visible = false;
                        return wordApplication;
                    }
                    wordApplication.Quit(SaveChanges: false);
                }
                catch
                {
                    // If reading or parsing the version throws, the started instance is still quit
                    // before null is returned.
                    wordApplication.Quit(SaveChanges: false);
                }
            }
            catch { }
            return null;
        }
    }
}
