/*
 * Lists the document kinds a recognition result can be classed as, numbered 0 to 9, each with a
 * Polish DescriptionAttribute text rather than the Display attribute LegalActElementType uses;
 * Unrecognized is 0 and therefore the default value.
 */
using System.ComponentModel;

namespace Solmeren.Recognition.Shared.Enumerations
{
    public enum RecognizedDocumentType
    {
        [Description("Nierozpoznany")]
        Unrecognized = 0,
        [Description("Akt prawny")]
        LegalAct = 1,
        [Description("Decyzja")]
        Decision = 2,
        [Description("Załącznik")]
        Attachment = 3,
        [Description("Obwieszczenie")]
        Announcement = 4,
        [Description("Stanowisko")]
        PositionInTheMatter = 5,
        [Description("Prosty dokument")]
        SimpleDocument = 6,
        [Description("Akt stwierdzający nieważność")]
        AnnulLegalAct = 7,
        [Description("Wyrok")]
        Judgment = 8,
        [Description("Komunikat")]
        Statement = 9,
    }
}
