/*
 * Works out the password of an encrypted ZIPX archive. Execute probes the archive by reading its
 * METADATA part, and only a BadPasswordException from that read starts the password path, so an
 * archive that opens without one yields an empty string. A password remembered under the same file
 * name in the open controller's PasswordList is tried first; otherwise the user is asked through
 * the controller's event. CheckPassword tests each candidate against the file on disk, and an
 * accepted password is written back to the shared list.
 */
namespace Legislator.Zipx.Controllers.InternalControllers
{
    using System;
    using System.IO;

    using Ionic.Zip;

    using Legislator.Zipx.Package;
    using Legislator.Zipx.Security;

    /// <summary>
    /// Obsługa okna wprowadzania hasła do pliku
    /// </summary>
    internal class ZipxFileCheckPasswordController : IDisposable
    {
        public ZipxFileOpenController OpenController { get; private set; }

        public IZipxFile Zipx { get; private set; }

        private ZipxFileCheckPasswordController()
        {
        }

        public ZipxFileCheckPasswordController(ZipxFileOpenController controller, IZipxFile zipx) : this()
        {
            this.OpenController = controller;
            this.Zipx = zipx;
        }

        /// <summary>
        /// Metoda obsłującza wprowadzanie hasła dla plików ZIPX
        /// </summary>
        public string Execute()
        {
            // Stays empty when the METADATA read succeeds, or when it fails with anything other
            // than a bad password.
            var result = string.Empty;
            try
            {
                this.Zipx.GetFile(ZipxFiles.METADATA);
            }
            catch (BadPasswordException)
            {
                var pass = this.OpenController.PasswordList.GetByFileName(this.OpenController.FileName);
                // A remembered password is checked again against the current file, because an
                // entry for this name does not show that the file still uses it.
                if (pass.IsNotNull() && this.CheckPassword(pass.Password))
                {
                    result = pass.Password;
                }
                else
                {
                    result = this.OpenController.OnInputPasswordNeeded(this.Zipx);
                }

                if (result.IsNotNullOrEmpty())
                {
                    if (this.CheckPassword(result))
                    {
                        // A password typed by the user is stored; an existing entry for this file is
                        // updated instead of adding another one.
                        if (pass.IsNull())
                        {
                            this.OpenController.PasswordList.Add(new ZipxWithPassword() { FileName = this.OpenController.FileName, Password = result });
                        }
                        else
                        {
                            pass.Password = result;
                        }
                    }
                    else
                    {
                        // This is thrown from inside a catch clause, so the bare catch below does
                        // not see it and the exception reaches the caller.
                        throw new BadPasswordException("Wprowadzono nieprawidłowe hasło dla tego dokumentu!");
                    }
                }
            }
            catch
            {
            }

            return result;
        }

        private bool CheckPassword(string password)
        {
            try
            {
                // Opens the archive by file name, apart from the IZipxFile, and extracts its first
                // entry into memory. A wrong password gives false, and so does a first entry with
                // no bytes; other exceptions are not caught here.
                using (var zipx = new ZipFile(this.OpenController.FileName))
                {
                    zipx.Encryption = EncryptionAlgorithm.WinZipAes256;
                    zipx.Password = password;
                    var buffer = new MemoryStream();
                    zipx[0].ExtractWithPassword(buffer, password);
                    if (buffer.Length > 0)
                    {
                        return true;
                    }
                }
            }
            catch (BadPasswordException)
            {
                return false;
            }

            return false;
        }

        public void Dispose()
        {
        }
    }
}
