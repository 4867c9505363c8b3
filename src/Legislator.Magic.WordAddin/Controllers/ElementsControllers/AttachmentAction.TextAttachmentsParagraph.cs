using System;
using System.Linq;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers;

namespace Legislator.Magic.WordAddin.Controllers.ElementsControllers
{
    public abstract partial class CreateNewUnitSomeAttachmentController
    {
        /// <summary>
        /// The style of the paragraph that lists the attachments given in the text of the act.
        /// </summary>
        private const string TEXT_ATTACHMENTS_STYLE = "TEKST\"Załącznik(i) do ...\"";

        /// <summary>
        /// Kontroler dokumentu aktu prawnego, na którym działa akcja.
        /// </summary>
        protected WordmlController WordmlController { get; set; }

        /// <summary>
        /// Adds, at the cursor, the paragraph that opens the attachments given in the text of the act
        /// ("Załączniki do ustawy ... z dnia ... r."), in its style.
        /// </summary>
        public virtual Boolean Execute()
        {
            if (!Execute(WordmlController)) return false;

            var paragraph = WordmlController.Document.Application.Selection.Paragraphs.First;
            if (paragraph.Range.Text.IsNotNullOrWhiteSpace())
                WordmlController.TypeParagraph();
            WordmlController.SetStyle(WordmlController.Styles.FirstOrDefault(x => x.Name == TEXT_ATTACHMENTS_STYLE));
            WordmlController.TypeText(GetParagraphTextForTextAttachmentsUnit());
            return true;
        }
    }
}
