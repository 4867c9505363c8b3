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

        public bool Execute(IMarkDialogForm dialog, WordmlController controller)
        {
            // When the dialog is cancelled, nothing is typed and false is returned.
            if (dialog.ShowDialog())
            {
                // Example of the first line: with a number of 5, it reads the act type's
                // description, then " Nr 5", then a line break.
                var legislativeAct = dialog.DocumentType.GetDescription();
                
                if (dialog.DocumentNumber.IsNotNullOrEmpty())
                {
                    legislativeAct = legislativeAct + " Nr " + dialog.DocumentNumber;
                }

                legislativeAct += "\r\n";

                // Each style is looked up by its Word style Id. A missing style passes null to
                // SetStyle.
                controller.SetStyle(controller
                                     .Styles
                                     .Where(x => x.Id == "OZNRODZAKTUtznustawalubrozporzdzenieiorganwydajcy")
                                     .FirstOrDefault());

                controller.TypeText(legislativeAct);

                var legislativeActAuthor = dialog.DocumentAuthorName;

                if (legislativeActAuthor.IsNotNullOrEmpty())
                {
                    controller.TypeText(legislativeActAuthor);
                    controller.TypeText("\r\n");
                }

                controller.SetStyle(controller
                                     .Styles
                                     .Where(x => x.Id == "DATAAKTUdatauchwalenialubwydaniaaktu")
                                     .FirstOrDefault());

                // DateTime.MinValue means no date was entered, so a dotted placeholder line is
                // typed in its place.
                if (dialog.DocumentDate != DateTime.MinValue)
                {
                    controller.TypeText(dialog.DocumentDate.GetDateName("z dnia", "r."));
                }
                else
                {
                    controller.TypeText("z dnia ........................ r.");
                }

                controller.TypeText("\r\n");

                controller.SetStyle(controller
                                     .Styles
                                     .Where(x => x.Id == "TYTUAKTUprzedmiotregulacjiustawylubrozporzdzenia")
                                     .FirstOrDefault());

                if (dialog.RegulationSubject.IsNotNullOrEmpty())
                {
                    controller.TypeText(dialog.RegulationSubject);       
                }
                else
                {
                    controller.TypeText("w sprawie ");
                }

                controller.TypeText("\r\n");
                
                // This style is left active for the text the user types next, so nothing is typed
                // after it is set.
                controller.SetStyle(controller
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
