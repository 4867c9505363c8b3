using Solmeren.Common.Logger;

using Solmeren.Common.Responses;

using CommonShared;

using Ionic.Zip;

using System;

using System.Reflection;

using System.Xml.Linq;



namespace DALDADOR.Common

{
    using System.IO;




    /// <summary>

    /// SyncPackage - obsługa paczki dla synchronizatora

    /// </summary>

    public class SyncPackage : IDisposable

    {

        /// <summary>
        /// The final archive path; the archive is only written by Create or Close(true).
        /// </summary>
        private FileInfo destinationPath;



        private DirectoryInfo tmpDirectory;



        /// <summary>

        /// Konstruktor

        /// </summary>

        /// <param name="destinationPath">Docelowa ścieżka paczki</param>

        public SyncPackage(string destinationPath)

        {

            this.destinationPath = new FileInfo(destinationPath);

            // Each instance works in its own GUID-named folder under the temp path and the entry
            // assembly title, so concurrent packages do not share files.
            this.tmpDirectory = new DirectoryInfo(

                Path.Combine(

                    Path.Combine(Path.GetTempPath(), new AssemblyInformation(Assembly.GetEntryAssembly()).Title),

                    Guid.NewGuid().ToString()));



            if (!this.tmpDirectory.Exists)

            {

                this.tmpDirectory.Create();

            }

        }



        /// <summary>

        /// Tworzy paczkę aktu prawnego

        /// </summary>

        public void Create()

        {

            // The archive holds the temp folder's contents; one already at the destination is
            // replaced.
            ArchiveHelper.CreateArchive(this.destinationPath.FullName, this.tmpDirectory.FullName, true);

        }



        /// <summary>

        /// Wypakowuje paczkę do wskazanej lokacji

        /// </summary>

        /// <param name="destination">Lokacja, do której zostanie wypakowana paczka</param>

        /// <returns>Status</returns>

        public static ActionResult Extract(string sourceFilePath, string destination)

        {

            try

            {

                ArchiveHelper.ExtractArchive(sourceFilePath, destination);



                return ActionResult.CreateSuccess();

            }

            catch (Exception ex)

            {

                SolmerenLogger.Log(ErrorLevels.Error, ex);



                // Errors are logged and returned as a failed result instead of thrown.
                return ActionResult.CreateError(ex);

            }

        }



        /// <summary>

        /// Dodaje akt prawny do paczki

        /// </summary>

        /// <param name="sourceDir">Lokalizacja na dysku gdzie jest pliki dla aktu prawnego</param>

        public void AppendLegalAct(string sourceDir)

        {

            DirectoryInfo source = new DirectoryInfo(sourceDir);

            // The act folder keeps its source folder name inside the package.
            DirectoryInfo actDestination = new DirectoryInfo(Path.Combine(this.tmpDirectory.FullName, source.Name));



            source.Copy(actDestination);

        }



        /// <summary>

        /// Dodaje Xml ze znacznikami do paczki

        /// </summary>

        /// <param name="legalActId">Id aktu prawnego</param>

        /// <param name="xml">Xml ze znacznikami</param>

        public void AppendLegalActMark(int legalActId, XElement xml)

        {

            // The markup lands in a folder named after the act id, the same folder an appended act
            // with that name would use.
            DirectoryInfo directory = new DirectoryInfo(Path.Combine(this.tmpDirectory.FullName, legalActId.ToString()));

            directory.Create();



            string finalFilePath = Path.Combine(directory.FullName, "Mark.xml");



            // Saving overwrites an earlier Mark.xml for the same act id.
            xml.Save(finalFilePath);

        }



        /// <summary>

        /// Zamyka paczkę

        /// </summary>

        /// <param name="save">Tworz plik dysku jeżeli true - inaczej nie</param>

        public void Close(bool save)

        {

            if (save)

            {

                ArchiveHelper.CreateArchive(this.destinationPath.FullName, this.tmpDirectory.FullName, true);

            }



            // The temp folder is deleted whether or not the archive was written.
            this.Dispose();

        }



        public virtual void Dispose()

        {

            try

            {

                // Deletion errors are swallowed, so a locked temp folder is left behind without
                // notice.
                this.tmpDirectory.Delete(recursive: true);



                return;

            }

            catch

            {

            }

        }

    }

}
