/*
 * Opens ZIPX files by remembering the file name and handing itself to the ZipxFile it creates. The
 * file, the password checker and this controller therefore share one file name and one password
 * list. Password prompts reach the host through the InputPasswordNeeded event.
 */
namespace Legislator.Zipx.Controllers
{
    using System;

    using Legislator.Zipx.Package;
    using Legislator.Zipx.Security;

    public class ZipxFileOpenController : IDisposable
    {
        public ZipxFileOpenController()
        {
            this.PasswordList = new ZipxWithPasswordList();
        }

        public string FileName { get; private set; }

        internal ZipxWithPasswordList PasswordList { get; private set; }

        public event ZipInputPasswordNeeded InputPasswordNeeded;

        public IZipxFile Execute(string fileName)
        {
            // The name is recorded even when the file does not exist, and in that case Execute
            // returns null.
            this.FileName = fileName;
            return fileName.FileExists()
                ? (IZipxFile)new ZipxFile(this)
                : (IZipxFile)null;
        }

        internal string OnInputPasswordNeeded(IZipxFile zipx)
        {
            var result = string.Empty;
            if (this.InputPasswordNeeded.IsNotNull())
            {
                var inputArgs = new InputPasswordEventArgs(result);
                this.InputPasswordNeeded(zipx, inputArgs);
                result = inputArgs.Password;
            }

            return result;
        }

        public void Dispose()
        {
        }
    }
}
