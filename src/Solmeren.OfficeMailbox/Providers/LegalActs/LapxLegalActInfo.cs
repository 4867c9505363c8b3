/*
 * Fills legal-act metadata from a ZIPX file opened through ZipxFileController. It registers the
 * file itself as the main file, optionally under another name.
 */
using System;
using Solmeren.Common.CommonShared.Enumerations.UserControl;
using Solmeren.Common.Interfaces.Forms.Extensions;
using Solmeren.OfficeMailbox.Forms.Services;
using Solmeren.OfficeMailbox.Providers.LegalActs.Base;
using Solmeren.OfficeMailbox.Providers.LegalActs.Helpers;
using Solmeren.OfficeMailbox.Services;
using Solmeren.Zipx;
using CommonShared.Enumerations;

namespace Solmeren.OfficeMailbox.Providers.LegalActs
{
    public class LapxLegalActInfo : BaseLegalActInfo
    {
        public LapxLegalActInfo(string fileName, string saveAsFileName = "")
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new Exception("Ścieżka do pliku ZIPX jest nieprawidłowa!");
            }

            Initialize(fileName, saveAsFileName);
        }

        private void Initialize(string filePath, string saveAsFileName)
        {
            // The result of IsProtected supplies the password to the open callback. When that
            // result is null, the callback sets a null password.
            var withPassword = ZipxFileController.IsProtected(filePath);
            using (var fileSystem = ZipxFileController.Open(filePath, (s, e) => e.Password = withPassword?.Password))
            {

                // All metadata is read while the file is open, before the using block disposes it.
                // GetMark is called again for each property.
                DisplayName = fileSystem.GetMark().FullTitle.GetFullTitleText();
                IsSigned = (fileSystem.IsSigned);
                Date = fileSystem.GetMark().FullTitle.Date;
                LegislativeBodyGenetive = fileSystem.GetMark().FullTitle.GetLegislativeBodyNameGenetive();
                LegislativeBodyNominative = fileSystem.GetMark().FullTitle.GetLegislativeBodyNameNominative();
                Number = fileSystem.GetMark().FullTitle.GetDefaultNumber();
                Title = fileSystem.GetMark().FullTitle.Title;
                Type = fileSystem.GetMark().FullTitle.Type;
            }

            // A non-empty saveAsFileName replaces the name that LegalActFileInfo reports, and
            // GetFileName then uses that name.
            MainFile = new LegalActFileInfo(filePath, saveAsFileName);
        }
    }
}
