/*
 * Holds the data of one ENadzor document as plain settable properties, with no logic of its own: a
 * Word content control, a list of Strona entries and fourteen string fields. Nothing validates or
 * links the fields, so callers fill and read them directly.
 */
using System.Collections.Generic;

namespace LegislatorWord.DocTree.ENadzorDocument
{
    public class ENadzorDokument
    {
        public Microsoft.Office.Interop.Word.ContentControl GraphicContentControl { get; set; }
        /// <summary>
        /// The constructor does not create this list, so it stays null until a caller assigns one;
        /// check for null before adding entries.
        /// </summary>
        public List<Strona> Strony { get; set; }

        public string OrganWyd { get; set; }
        public string ZnakSprawy { get; set; }
        public string Miejscowosc { get; set; }
        public string Data { get; set; }
        public string TypDokumentu { get; set; }
        public string Dotyczy_OrganWyd { get; set; }
        public string Dotyczy_ZnakSprawy { get; set; }
        public string Dotyczy_Data { get; set; }
        public string Dotyczy_PrzedmiotReg { get; set; }
        public string PodstawaPrawna { get; set; }
        public string Rozstrzygniecie { get; set; }
        public string Uzasadnienie { get; set; }
        public string Odwolanie { get; set; }
        public string Pouczenie { get; set; }
        
        
        /// <summary>
        /// Leaves every property at its default, so all strings, the list and the content control
        /// start as null.
        /// </summary>
        public ENadzorDokument()
        {
        }
    }
}
