using Legislator.Extensions;
using System;

using Word = Microsoft.Office.Interop.Word;


namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.DocumentsControllers
{
    /// <summary>
    /// Kontroler umożliwia pozyskanie nazwy szablonu dokumentu programu Word - na którym oparty jest dokument.
    /// </summary>
    public class GetAttachedTemplateNameFromWordDocumentController : IDisposable
    {
        public void Dispose()
        {
        }

        /// <summary>
        /// Funkcja umożliwia pozyskanie nazwy szablonu dokumentu programu Word - na którym oparty jest dokument.
        /// </summary>
        /// <param name="document">Dokument, na podstawie którego ma zostać pozyskana nazwa szablonu.</param>
        /// <param name="setTemplateAsSaved">Flaga, która umożliwia chwilowe przywrócenie stanu zapisania dokumentu. 
        /// Programatycznie wykonane zmiany wprowadzane przez aplikację Legislator programu Word sygnalizują zmiany w dokumencie. 
        /// Zmiany te można wyciszyć ustawiając dokument - lub szablon w tryb "zapisane" po wprowadzonych zmianach.</param>
        /// <returns>Nazwa szablonu dokumentu.</returns>
        public string Execute(Word.Document document, bool setTemplateAsSaved = false)
        {
            var result = String.Empty;

            try
            {
                // Any COM failure, for example a closed document or an unavailable template, is
                // swallowed and gives an empty name.
                Word.Template currentTemplate = document.AttachedTemplate;

                if (currentTemplate.IsNotNull())
                {
                    // Marking the template as saved stops Word from asking to save changes the
                    // add-in made to it.
                    if (setTemplateAsSaved)
                        currentTemplate.Saved = true;

                    result = currentTemplate.Name;
                }
            }
            catch { }

            return result;
        }
    }
}
