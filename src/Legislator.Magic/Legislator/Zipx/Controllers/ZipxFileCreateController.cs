/*
 * Creates a ZIPX archive when the file is missing and makes sure it holds four standard parts: the
 * act XML, METADATA, MARK and EXTERNAL relations. Execute opens the archive through a
 * ZipxFileOpenController and appends each part only when it is absent, so calling it on an
 * existing archive leaves the parts already there unchanged. The returned IZipxFile keeps a
 * reference to that controller, whose Dispose is empty here.
 */
namespace Legislator.Zipx.Controllers
{
    using System;

    using Ionic.Zip;

    using Legislator.Zipx.Package;
    using Properties = Solmeren.Zipx.Package.Properties;

    public class ZipxFileCreateController : IDisposable
    {
        public ZipxFileCreateController()
        {
        }

        public void Dispose()
        {
        }

        public IZipxFile Execute(string fileName, Legislator.Enumerations.LegalActDocumentType docType = default(Legislator.Enumerations.LegalActDocumentType))
        {
            if (fileName.IsNullOrEmpty())
            {
                throw new Exception("Nie przekazano nazwy pliku ZIPX");
            }
            else
            {
                if (!fileName.FileExists())
                {
                    ArchiveHelper.CreateArchive(fileName, false);
                }

                using (var open = new ZipxFileOpenController())
                {
                    var zipx = open.Execute(fileName);
                    if (!zipx.FileExists(ZipxFiles.XML))
                    {
                        zipx.AppendFile(ZipxFiles.XML, Legislator.Common.EdapConsts.GetTemporaryXml());
                    }

                    if (!zipx.FileExists(ZipxFiles.METADATA))
                    {
                        zipx.AppendFile(ZipxFiles.METADATA, Legislator.Common.NdapConsts.GetTemporaryXml());
                    }

                    if (!zipx.FileExists(ZipxFiles.MARK))
                    {
                        // A new MARK gets a generated id and the requested document type cast to
                        // the shared enumeration. It also gets one modification entry flagged as
                        // the first, stamped with the current time and the operating-system user
                        // name.
                        var mark = new Properties.MarkElements.Mark() { Id = string.Empty.GenerateId(), DocType = (Solmeren.Common.Enumerations.LegalAct.LegalActDocumentType)docType, Modifications = new Properties.MarkElements.MarkModifications().Add(true, DateTime.Now, Environment.UserName) };
                        zipx.AppendFile(ZipxFiles.MARK, mark.GetXml());
                    }

                    if (!zipx.FileExists(ZipxFiles.EXTERNAL))
                    {
                        zipx.AppendFile(ZipxFiles.EXTERNAL, new Properties.RelationsElements.ExternalRelations().GetXml());
                    }

                    return zipx;
                }
            }
        }
    }
}
