/*
 * Decides whether a zipx package is a draft legal act by comparing its mark's DocType with
 * ProjektAktuPrawnego. The path overload opens and disposes the package itself, while the other
 * reads the mark from a controller the caller already has open. Any exception in either overload
 * yields false instead of propagating.
 */
using System;
using Solmeren.Zipx.Legislator.Base;
using Solmeren.Zipx.Library;
using Solmeren.Zipx.Properties;

namespace Solmeren.Zipx.Legislator.Magic.Government
{
	public class IsLegislatorMagicForGovernmentZipxFileController : IIsLegislatorMagicForGovernmentZipxFileController
	{
		public void Dispose()
		{			
		}

		public bool IsLegislatorMagicForGovernmentZipxFile(string zipxFilePath)
		{
			try
			{
				// Both the file check and the zipx check must pass; otherwise nothing is opened
				// and the method falls through to false.
				if (zipxFilePath.FileExists() && ZipxFiles.IsZipx(zipxFilePath))
				{
					using (var zip = ZipxController.Open(zipxFilePath))
					{
						return zip.GetMark().DocType == Solmeren.Common.Enumerations.LegalAct.LegalActDocumentType.ProjektAktuPrawnego;
					}
				}
			}
			catch
			{
				return false;
			}

			return false;
		}
        public bool IsLegislatorMagicForGovernmentZipxFile(IZipxFileController zipx)
        {
            try
            {
                var mark = zipx.GetConfigFile<Package.Properties.MarkElements.Mark>();

                return mark.DocType == Solmeren.Common.Enumerations.LegalAct.LegalActDocumentType.ProjektAktuPrawnego;
            }
            catch
            {
                return false;
            }
           
        }
    }
}
