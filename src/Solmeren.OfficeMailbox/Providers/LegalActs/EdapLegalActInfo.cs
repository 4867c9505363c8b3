/*
 * Builds legal-act metadata from a ZIP archive. It reads the akt.xml entry, parses it into a legal
 * act, and copies the display title, date, legislative body names, number, title and type from its
 * mark. Each failed step throws, and the archive itself becomes the main file.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Solmeren.OfficeMailbox.Providers.LegalActs.Base;
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using CommonShared.Enumerations;
using Ionic.Zip;
using Solmeren.Zipx;
using Solmeren.OfficeMailbox.Forms.Services;
using Solmeren.OfficeMailbox.Providers.LegalActs.Helpers;

namespace Solmeren.OfficeMailbox.Providers.LegalActs
{
    public class EdapLegalActInfo : BaseLegalActInfo
    {
        public EdapLegalActInfo(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new Exception("Ścieżka do pliku ZIP jest nieprawidłowa!");
            }

            Initialize(fileName);
        }


        private void Initialize(string fileName)
        {
            // A null result from GetFileData is reported as a missing XML file.
            byte[] xml = ArchiveHelper.GetFileData(fileName, "akt.xml");

            if (xml == null)
            {
                throw new Exception("Nie odnaleziono pliku XML we wskazanym archiwum!");
            }

            XElement xelement = xml.ToXElement();

            if (xelement == null)
            {
                throw new Exception("Plik XML ze wskazanego archiwum nie jest poprawny!");
            }

            ILegalActXmlFile legalAct = LegalActController.CreateLegalAct(xelement);

            if (legalAct != null)
            {
                DisplayName = legalAct.Mark.FullTitle.GetFullTitleText();
                // IsSigned is true when the root element has a direct child named Signature in any
                // namespace. Deeper Signature elements are not counted.
                IsSigned = xelement.Elements().Where(xe => xe.Name.LocalName == "Signature").Count() > 0;
                Date = legalAct.Mark.FullTitle.Date;
                LegislativeBodyGenetive = legalAct.Mark.FullTitle.GetLegislativeBodyNameGenetive();
                LegislativeBodyNominative = legalAct.Mark.FullTitle.GetLegislativeBodyNameNominative();
                Number = legalAct.Mark.FullTitle.GetDefaultNumber();
                Title = legalAct.Mark.FullTitle.Title;
                Type = legalAct.Mark.FullTitle.Type;
            }
            else
            {
                throw new Exception("Nie znaleziono poprawnej metryki aktu w pliku akt.xml!");
            }

            MainFile = new LegalActFileInfo(fileName);
        }
    }
}
