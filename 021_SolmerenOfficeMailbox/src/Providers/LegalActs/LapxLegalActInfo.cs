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
            using (var fileSystem = ZipxController.Open(filePath, loadLegalAct:false, loadContent:false))
            {
                var withPassword = ZipxController.IsProtected(filePath);

                if (withPassword.IsNotNull())
                {
                    fileSystem.UnprotectFile(withPassword.Password);
                }

                DisplayName = fileSystem.LegalAct.Mark.FullTitle;
                IsSigned = (fileSystem.IsSigned);
                Date = fileSystem.LegalAct.Mark.Date;
                LegislativeBodyGenetive = fileSystem.LegalAct.Mark.LegislativeBodyGenetive;
                LegislativeBodyNominative = fileSystem.LegalAct.Mark.LegislativeBodyNominative;
                Number = fileSystem.LegalAct.Mark.Number;
                Title = fileSystem.LegalAct.Mark.Title;
                Type = fileSystem.LegalAct.Mark.Type;
            }

            MainFile = new LegalActFileInfo(filePath, saveAsFileName);
        }
    }
}
