using System;
using System.IO;

namespace Solmeren.ePUAP.Helpers
{
    /// <summary>
    /// A file's content as base64 text, as the file repository takes it.
    /// </summary>
    public class Base64Helper
    {
        public string Encode(string filePath)
        {
            return Convert.ToBase64String(File.ReadAllBytes(filePath));
        }
    }
}
