/*
 * Chooses header wording from the journal in the settings' PrimaryIdentifier. Three journals get
 * fixed Polish two-line text. Any other journal gets a single line that joins the journal name and
 * the publisher office name. The drawers read IsTwoLines to decide whether SecondLine is drawn.
 */
using Solmeren.Common.Enumerations;
using VELVENEX.Export.Redaction.Models;
using Aspose.Pdf.Facades;
using VELVENEX.Export.Redaction.PdfDrawerConcrete.DrawindPositionCalulators;
using VELVENEX.Export;

namespace VELVENEX.Export.Redaction.PdfDrawerConcrete.AsposeDrawer
{
    public class PageHeaderTextFactory
    {
        /// <summary>
        /// This is a plain space join; for example, "A" and "B" give "A B", and a null part formats
        /// as empty text.
        /// </summary>
        protected string GetConcatJournalNameAndPublisherOfficeName(string journalName, string officeName)
        {
            return string.Format("{0} {1}", journalName, officeName);
        }

        public HeaderTextModel GetModel(IRedactionSettings settings)
        {
            OfficialJournal journal = settings.PrimaryIdentifier;

            var model = new HeaderTextModel();
            switch (journal)
            {
                case OfficialJournal.KOMENDA_GOWNA_PANSTOWEJ_STRAZY_POZARNEJ:
                    {
                        model.FirstLine = "Dziennik Urzędowy";
                        model.SecondLine = "Komendy Głównej Państwowej Straży Pożarnej";
                        model.IsTwoLines = true;
                        break;
                    }

                case OfficialJournal.URZEDU_REJESTRACJI_PRODUKTOW_LECZNICZYCH:
                    {
                        // The first line keeps a trailing comma and space, so the long office name
                        // reads on into the second line.
                        model.FirstLine = "Dziennik Urzędowy Urzędu Rejestracji Produktów Leczniczych, ";
                        model.SecondLine = "Wyrobów Medycznych I Produktów Biobójczych";
                        model.IsTwoLines = true;
                        break;
                    }
                case OfficialJournal.MINISTRA_SPRAW_WEWNETRZNYCH_I_ADMINISTRACJI:
                    {
                        model.FirstLine = "Dziennik Urzędowy ";
                        model.SecondLine = "Ministra Spraw Wewnętrznych i Administracji";
                        model.IsTwoLines = true;
                        break;
                    }



                // Only in this branch does the text come from JournalName and the publisher name;
                // IsTwoLines stays false and SecondLine stays null.
                default:
                    {
                        model.FirstLine = GetConcatJournalNameAndPublisherOfficeName(settings.JournalName ,settings.PublisherOfficeNameForPageHeader());
                        break;
                    }
            }

            return model;
        }
    }
}
