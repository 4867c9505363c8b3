/*
 * Inserts report files into a Word document, first preparing a section with the requested
 * orientation and paper size. Both AddReportToWord overloads move the selection to a new paragraph
 * and call InsertFile there, and the model overload then passes the result to the footnote
 * service. The emptiness checks read the add-in's active document through Globals, not the
 * Document property.
 */
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.WordAddIn.IndexesServices;
using Microsoft.Office.Interop.Word;
using System;
using System.IO;

namespace GALRIZO.BestiaPlugin.WordAddIn.Services {
    public class BestiaWordDocumentManager : IBestiaWordDocumentManager {
        public BestiaWordDocumentManager(Microsoft.Office.Interop.Word.Document document) {
            Document = document;
            _IndexToFootnoteService = new IndexToFootnoteService();
        }

        IndexToFootnoteService _IndexToFootnoteService;

        public Microsoft.Office.Interop.Word.Document Document { get; set; }

        #region IBestiaWordDocumentManager members
        /// <summary>
        /// Word loads the report through InsertFile, so the XML is first written to a temporary
        /// UTF-8 file, which is deleted once inserted.
        /// </summary>
        public void AddReportToWord(string xml, bool isLandscape, LegislatorPageSize legislatorPageSize = LegislatorPageSize.A4) {
            var tempRaportFile = Path.Combine(Path.GetTempPath(), Path.GetTempFileName());
            File.WriteAllText(tempRaportFile, xml, System.Text.Encoding.UTF8);

            Section sectionWordPageOrient = null;

            // Landscape always adds a new section, even to an empty document, plus an extra
            // paragraph ahead of the report's own.
            if (isLandscape) {
                sectionWordPageOrient = Document.Content.Sections.Add(Type.Missing);
                sectionWordPageOrient.PageSetup.Orientation = WdOrientation.wdOrientLandscape;
                Paragraph para2 = Document.Paragraphs.Add(Type.Missing);
                Document.Application.Selection.Start = para2.Range.Start;

                // A3 is given in points, 1191 wide by 841.8 high, which is 420 by 297 mm; other
                // sizes keep the inherited paper.
                if (legislatorPageSize == LegislatorPageSize.A3) {
                    sectionWordPageOrient.PageSetup.PageHeight = 841.8f;
                    sectionWordPageOrient.PageSetup.PageWidth = 1191.0f;
                }
            }

            Paragraph para = Document.Paragraphs.Add(Type.Missing);
            Document.Application.Selection.Start = para.Range.Start;

            Document.Application.Selection.InsertFile(tempRaportFile, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

            File.Delete(tempRaportFile);
        }

        /// <summary>
        /// Unlike the string overload, this inserts the file already at model.FullPath and deletes
        /// it. It reuses an empty document's first section, and it also starts a section for
        /// portrait reports that ask for a page break.
        /// </summary>
        public void AddReportToWord(WizardOutputModelMagic model) {
            Section sectionWordPageOrient = null;
            if (model.IsLanscapce) {
                sectionWordPageOrient = AddSectionOrGetFirstWhenDocumentIsEmpty();
                sectionWordPageOrient.PageSetup.Orientation = WdOrientation.wdOrientLandscape;
                //[if A3 format selected, we are not using A4 size but A3]
                if (model.LegislatorPageSize == LegislatorPageSize.A3) {
                    sectionWordPageOrient.PageSetup.PageHeight = 841.8f;
                    sectionWordPageOrient.PageSetup.PageWidth = 1191.0f;
                } else {
                    sectionWordPageOrient.PageSetup.PaperSize = WdPaperSize.wdPaperA4;
                    sectionWordPageOrient.PageSetup.Orientation = WdOrientation.wdOrientLandscape;
                }
            } else if (model.InsertPageBreak) {
                sectionWordPageOrient = AddSectionOrGetFirstWhenDocumentIsEmpty();
                sectionWordPageOrient.PageSetup.Orientation = WdOrientation.wdOrientPortrait;
                // Portrait A3 swaps those figures to 841.8 pt wide by 1191 pt high.
                if (model.LegislatorPageSize == LegislatorPageSize.A3) {
                    sectionWordPageOrient.PageSetup.PageHeight = 1191.0f;
                    sectionWordPageOrient.PageSetup.PageWidth = 841.8f;
                } else {
                    sectionWordPageOrient.PageSetup.PaperSize = WdPaperSize.wdPaperA4;
                }

            }
            if (sectionWordPageOrient != null) {
                Console.WriteLine("Dodano sekcje");
            }

            // When a section was prepared, the paragraph is added at its range. If that fails, or
            // the selection has no last paragraph, the paragraph is added with no range.
            Paragraph para = null;
            if (Document.Application.Selection.Paragraphs.Last != null) {
                try {
                    if(sectionWordPageOrient != null) {
                        Console.WriteLine("Dodano sekcje");

                        para = Document.Paragraphs.Add(sectionWordPageOrient.Range);
                    } else {
                        para = Document.Paragraphs.Add(Type.Missing);
                    }
                } catch {
                    para = Document.Paragraphs.Add(Type.Missing);
                }
            } else {
                para = Document.Paragraphs.Add(Type.Missing);
            }
            Document.Application.Selection.Start = para.Range.Start;

            var start = Document.Application.Selection.Start;

            Document.Application.Selection.InsertFile(model.FullPath, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            File.Delete(model.FullPath);
            // This runs after insertion; the section is null when neither landscape nor a page
            // break was requested.
            _IndexToFootnoteService.ReplaceUpperIndexToFootnotes1(model,sectionWordPageOrient,Document);

        }

        /// <summary>
        /// An empty document's only section is reused rather than adding a second one; otherwise a
        /// new section is added.
        /// </summary>
        Section AddSectionOrGetFirstWhenDocumentIsEmpty() {
            if (IsDocumentEmpty()) {
                return Globals.ThisAddIn.Document.Sections.First;
            }
            return Document.Content.Sections.Add(Type.Missing, Type.Missing);
        }

        /// <summary>
        /// A length of 0 or 1 counts as empty, since a document without text still holds its final
        /// paragraph mark.
        /// </summary>
        private bool IsDocumentEmpty() {
            if (Globals.ThisAddIn.Document.Content.Text.Length > 1) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// This uses the same length test as IsDocumentEmpty. If text is present, a new document is
        /// added, activated and announced via BeginNoticeAboutPluginAction; an empty document is
        /// kept for reuse.
        /// </summary>
        public void CreateNewDocumenttIfCurentDocumentHasText() {
            if (Globals.ThisAddIn.Document.Content.Text.Length > 1) {
                Globals.ThisAddIn.Application.Documents.Add(Type.Missing, Type.Missing, Type.Missing, Type.Missing)
                   .Activate();

                Globals.ThisAddIn.BeginNoticeAboutPluginAction();
            }
        }
        #endregion

    }
}
