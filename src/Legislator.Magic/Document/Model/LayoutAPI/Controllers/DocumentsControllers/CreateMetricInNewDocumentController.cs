/*
 * Shows the metadata dialog and, if the user accepts it, types the heading of a legislative act at
 * the current position through the WordmlController. The heading has four parts in a fixed order:
 * act type and number, author, date, and regulation subject, each under its own style. Each
 * SetStyle call comes before the text it should format. At the end a fourth style is selected
 * without typing, so whatever is typed next uses it. If the dialog is cancelled, the document is
 * left untouched and false is returned.
 */
using CommonShared.Extensions;
using Legislator.Magic.Document.Model.Forms;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers;
using Legislator.Magic.Document.Model.Styles;
using System;
using System.Linq;
using Solmeren.Common.Extensions;

namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.DocumentsControllers
{
    public class CreateMetricInNewDocumentController : IDisposable
    {
        public void Dispose()
        {

        }

        public bool Execute(IMarkDialogForm dialogForm, WordmlController wordmlController)
        {
            if (dialogForm.ShowDialog())
            {
                // Start from the description of DocumentType; with number "12" the line becomes
                // that description + " Nr 12", then a line break.
                var legislativeAct = dialogForm.DocumentType.GetDescription();
                
                if (dialogForm.DocumentNumber.IsNotNullOrEmpty())
                {
                    legislativeAct = legislativeAct + " Nr " + dialogForm.DocumentNumber;
                }

                legislativeAct += "\r\n";

                // FirstOrDefault gives null if no style has this Id; the style is set before the
                // act line is typed.
                wordmlController.SetStyle(wordmlController
                                     .Styles
                                     .Where(x => x.Id == "OZNRODZAKTUtznustawalubrozporzdzenieiorganwydajcy")
                                     .FirstOrDefault());

                wordmlController.TypeText(legislativeAct);

                // The author line, with its own break, is typed only when a name was given, so an
                // empty author adds no blank line.
                var legislativeActAuthor = dialogForm.DocumentAuthorName;

                if (legislativeActAuthor.IsNotNullOrEmpty())
                {
                    wordmlController.TypeText(legislativeActAuthor);
                    wordmlController.TypeText("\r\n");
                }

                wordmlController.SetStyle(wordmlController
                                     .Styles
                                     .Where(x => x.Id == "DATAAKTUdatauchwalenialubwydaniaaktu")
                                     .FirstOrDefault());

                // DateTime.MinValue means no date was chosen; then a dotted placeholder line is
                // typed so the date can be filled in by hand.
                if (dialogForm.DocumentDate != DateTime.MinValue)
                {
                    wordmlController.TypeText(dialogForm.DocumentDate.GetDateName("z dnia", "r."));
                }
                else
                {
                    wordmlController.TypeText("z dnia ........................ r.");
                }

                wordmlController.TypeText("\r\n");

                wordmlController.SetStyle(wordmlController
                                     .Styles
                                     .Where(x => x.Id == "TYTUAKTUprzedmiotregulacjiustawylubrozporzdzenia")
                                     .FirstOrDefault());

                // Without a subject only the opening words with a trailing space are typed, so the
                // title can be finished by hand.
                if (dialogForm.RegulationSubject.IsNotNullOrEmpty())
                {
                    wordmlController.TypeText(dialogForm.RegulationSubject);       
                }
                else
                {
                    wordmlController.TypeText("w sprawie ");
                }

                wordmlController.TypeText("\r\n");
                
                // This style is selected after the last break so the following body text uses it;
                // nothing is typed under it here.
                wordmlController.SetStyle(wordmlController
                                     .Styles
                                     .Where(x => x.Id == "NIEARTTEKSTtekstnieartykuowanynppodstprawnarozplubpreambua")
                                     .FirstOrDefault());

                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
