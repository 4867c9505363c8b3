/*
 * Walks the Word paragraphs by index and styles each one that has a matching unit. It then gives
 * every table paragraph the table text style and sets the note text style on the endnotes and
 * footnotes stories.
 */
using LegislatorWord.JALTAVEL.Extensions;
using Microsoft.Office.Interop.Word;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LegislatorWord.JALTAVEL.TreeProcess {
    using Document = Microsoft.Office.Interop.Word.Document;

    public class DocumentProcess {
        public Document ApplayStyleToDocument(List<UnitElement> modelList, Document doc) {
            // Word paragraphs are numbered from 1, so the loop runs up to and including the count.
            int i = 1;
            while (i <= doc.Paragraphs.Count) {
                // Units are looked up by paragraph number on each pass. When two units share a
                // number the first in list order wins, and paragraphs with no unit keep their
                // current style.
                UnitElement UnitElement = modelList.Where(a => a.ParagraphNumberInWord == i).FirstOrDefault();
                if (UnitElement != null) {
                    try {
                        JaltavelStyles style = UnitElement.GetJaltavelStyle();

                        Paragraph paragraph = doc.Paragraphs[i];
                        object value = style.GetDescription();
                        paragraph.set_Style(ref value);
                    } catch (Exception ex) {
                        throw new Exception(string.Format("Wyjątek przy ustawianiu stylu elementu: {0}, linnia nr:{1}", UnitElement.Name, i, ex.Message));
                    }
                }
                i++;
            }
            // Runs after the paragraph loop, so table paragraphs end up with the table style
            // whatever the unit mapping gave them.
            foreach (Table table in doc.Tables) {
                foreach (Paragraph par in table.Range.Paragraphs) {
                    object value = JaltavelStyles.Style_029_TEXT_TABELI_Wciety_Pierwszy_Wiersz.GetDescription();
                    par.set_Style(ref value);
                }
            }
            try {
                // Indexing a story the document does not have throws, and the empty catch lets the
                // export go on without notes.
                Range footnote = doc.StoryRanges[WdStoryType.wdEndnotesStory];
                object value = JaltavelStyles.Style_024_Odnosnik_tresc_odnosnika.GetDescription();
                footnote.set_Style(ref value);
            }
            catch {

            }

            try {
                Range footnote = doc.StoryRanges[WdStoryType.wdFootnotesStory];
                object value = JaltavelStyles.Style_024_Odnosnik_tresc_odnosnika.GetDescription();
                footnote.set_Style(ref value);
            }
            catch {

                Console.WriteLine("Nie ma przypisów");
            }
            return doc;
        }
    }
}
