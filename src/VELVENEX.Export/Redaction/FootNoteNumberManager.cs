/*
 * Tracks the first footnote number for the next PDF attachment, starting at 1. After each
 * attachment is exported, CalculateNextFootnoteNumber moves it forward only when continuous
 * numbering is on; otherwise every attachment starts from the same number.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Zipx.Package.Properties.Formatting;

namespace VELVENEX.Export.Redaction {

    public class FootNoteNumberManager {

        /// <summary>
        /// Pobiera kolejny/wskazany numer przypisu(opcja pdf control)
        /// </summary>
        public int CurrentPdfFootnoteNumber { get; set; }

        private FootNoteElementFormatting footNoteElementFormatting;

        public FootNoteNumberManager(FootNoteElementFormatting footNoteElementFormatting) {
            this.footNoteElementFormatting = footNoteElementFormatting;
            CurrentPdfFootnoteNumber = 1;
        }


        /// <summary>
        /// Metoda odpowiada za odpowiednie(sekwencyjne) numerowanie przypisów pdf
        /// </summary>
        internal void CalculateNextFootnoteNumber(XElement xElement) {
            if(footNoteElementFormatting.ContinuousNumbering) {
                var footnoteContents = xElement.GetChildElement("tresc-przypisow");
                if(footnoteContents.IsNotNull())
                {
                    // Counts direct children of tresc-przypisow: at 1 with three footnotes, the
                    // next attachment starts at 4.
                    CurrentPdfFootnoteNumber += footnoteContents.Elements().Count();
                }
            }
        }
    }
}
