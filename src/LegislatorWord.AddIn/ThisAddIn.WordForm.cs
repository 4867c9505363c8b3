/*
 * Edits paragraphs in the active document for formatting fixes and stores per-document analysis
 * settings. MergeParagraphs joins paragraphs by replacing their paragraph marks, then reports the
 * removal. SetFixedErrorParagraphText writes corrected texts back into Word, notifies the tree and
 * repeats itself for paragraphs still carrying a structure error. The setting pairs keep
 * allow-unit-text and analyze-whitespace flags as "1"/"0" document variables and copy them into
 * Tree.WordMain.GlobalFormattingSettings. A missing variable means the default: false for
 * allow-unit-text, true for whitespace analysis.
 */
using System;
using LegislatorWord.Document.Main;
using LegislatorWord.Document.Main.Comparer;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using Microsoft.Office.Interop.Word;
using System.Collections.Generic;

namespace LegislatorWord.AddIn
{
    public partial class ThisAddIn : IKeys
    {
        #region Format unit errors on change
        private void MergeParagraphs(List<IWordParagraph> paragraphs)
        { 
            try
            {
                // The flag stays set while marks are replaced and is cleared before
                // ParagraphsRemoved runs; the catch clears it too.
                paragraphRemoving = true;
                int j = 0;
                foreach (IWordParagraph p in paragraphs)
                {
                    // Each earlier merge removes one paragraph, so the j-th entry's tree number is
                    // lowered by j; entries at tree numbers 4 and 7 are looked up as 4 and 6.
                    Paragraph paragraph = ActiveDoc.Paragraphs[Behaviour.Utils.GetWordParagraphNr(p.NrOnTree - j, activeDoc)];
                    if (paragraph != null)
                    {
                        Range r = paragraph.Range;
                        string replaceText = "";
                        // If the text already ends in a space before its mark, the mark is
                        // deleted; otherwise it becomes a space, so the joined texts stay
                        // separated by a space.
                        if (!r.Text.EndsWith(" \r"))
                            replaceText = " ";
                        // wdReplaceOne replaces only the first paragraph mark found in the range,
                        // so each entry joins exactly one pair of paragraphs.
                        if (r.Find.Execute(FindText: "\r", ReplaceWith: replaceText, Replace: WdReplace.wdReplaceOne))
                        {
                            r.Select();
                        }
                    }
                    j++;
                }
                paragraphRemoving = false;
                ParagraphsRemoved(false);
            }
            catch (System.Exception ex)
            {
                paragraphRemoving = false;
                SetErrorText(true, "", ex);
            }
        }

        private void SetCursor(string cursorText, int parNr)
        { try {
            Range r = activeDoc.Paragraphs[parNr].Range;
            // On a match Find.Execute narrows r to the found text, so the collapsed selection
            // lands right after it; no match or any exception leaves the cursor unchanged.
            if (r.Find.Execute(cursorText)) {
                r.Select();
                app.Selection.SetRange(r.End, r.End);
            }
        } catch { } }

        private void SetFixedErrorParagraphText(List<IWordParagraph> par, bool changingUnit)
        {
            if (par.Count > 0)
            {
                List<IWordParagraph> pp = new List<IWordParagraph>();
                foreach (IWordParagraph p in par)
                {
                    pp.Add(p);
                }
                
                pp.Sort(Comparers.CompareParagraphsByNrOnTreeDesc);
                // Taken before par is sorted, so the paragraph selected at the end is the first
                // one passed in.
                IWordParagraph prevNewPar = par[0];
                
                // Word numbers for every entry are set before any text is written; each is
                // recomputed again just before its own write.
                foreach (IWordParagraph p in par)
                {
                    p.NrInWord = Behaviour.Utils.GetWordParagraphNr(p.NrOnTree, activeDoc);
                }
                foreach (IWordParagraph p in pp)
                {
                    p.NrInWord = Behaviour.Utils.GetWordParagraphNr(p.NrOnTree, activeDoc);
                    Behaviour.Utils.SetParagraphText(WApplication, ActiveDoc, p.NrInWord, p, true, false, true);
                }
                int nr = par[0].NrInWord;
                par[0].TextFromWord = Behaviour.Utils.GetParagraphText(WApplication, ActiveDoc, nr);
                // With one paragraph, or when no unit is being changed, only the first paragraph
                // is reported to the tree; otherwise each is re-read from Word and reported.
                if (par.Count == 1)
                    ParagraphChanged(par[0], true, false, false, true, false, false, false);
                else
                {
                    if (!changingUnit)
                        ParagraphChanged(par[0], true, false, false, true, false, false, false);
                    else
                    {
                        foreach (IWordParagraph p in par)
                        {
                            p.TextFromWord = Behaviour.Utils.GetParagraphText(app, activeDoc, p.NrInWord);
                            ParagraphChanged(p, true, true, false, true, false, false, false);
                        }
                    }

                    par.Sort(Comparers.CompareParagraphsByNrOnTreeDesc);
                    foreach (IWordParagraph p in par)
                    {
                        if (p.Node != null)
                        {
                            DocTree.Errors.IErrorObject error = p.Node.Key.Error;
                            if (error != null && error.Type == DocTree.Errors.ErrorType.structure)
                            {
                                // FixError's corrections are applied through this same method with
                                // changingUnit false, so a fix that leaves another structure error
                                // leads to another level of fixing.
                                SetFixedErrorParagraphText(Tree.WordMain.FixError(p.Node, error), false);
                            }
                        }
                    }
                }
                // NrInWord was refreshed in the loops above, so this selects the first passed
                // paragraph at its current Word position.
                Paragraph newPar = ActiveDoc.Paragraphs[prevNewPar.NrInWord];
                if (newPar != null)
                {
                    newPar.Range.Calculate();
                    newPar.Range.Select();
                }
            }
        }

        public void SetFormatting(Microsoft.Office.Interop.Word.Document doc, bool ask, bool fromCursor)
        {
            // Both formatting options are cleared and not restored, while AutoFormatting is forced
            // on only for the refresh and then set back.
            LegislatorWord.AddIn.Globals.ThisAddIn.Formatting_FormatUnitErrors = false;
            LegislatorWord.AddIn.Globals.ThisAddIn.Formatting_RemoveOrphansAndWidows = false;
            bool tempAutoFormatting = LegislatorWord.AddIn.Globals.ThisAddIn.AutoFormatting;
            LegislatorWord.AddIn.Globals.ThisAddIn.AutoFormatting = true; ;
            LegislatorWord.AddIn.Globals.ThisAddIn.RefreshTreeAndFormatParagraphs(doc, true, ask, fromCursor);
            LegislatorWord.AddIn.Globals.ThisAddIn.AutoFormatting = tempAutoFormatting;
        }

        public void SetUnitErrors(bool allowUnitText, Microsoft.Office.Interop.Word.Document doc)
        { 
            try {
                // The in-memory setting changes before the document variable, and both steps sit
                // inside the try, whose catch swallows any failure.
                Tree.WordMain.GlobalFormattingSettings.AllowUnitText = allowUnitText;
                foreach (Variable variable in doc.Variables)
                {
                    if (variable.Name == WordMain.allowUnitTextVariableName)
                    {
                        variable.Value = (allowUnitText ? "1" : "0");
                        return;
                    }
                }
                // With no existing variable, one is added only for true; false is stored as
                // absence, which AllowUnitText reads as false.
                if (allowUnitText)
                {
                    object variableValue = (allowUnitText ? "1" : "0");

                    doc.Variables.Add(WordMain.allowUnitTextVariableName, ref variableValue);
                }
            } catch { } 
        }

        public bool AllowUnitText(Microsoft.Office.Interop.Word.Document doc)
        { 
            bool allowUnitText = false;
            try {
                foreach (Variable variable in doc.Variables)
                {
                    if (variable.Name == WordMain.allowUnitTextVariableName)
                    {
                        allowUnitText = variable.Value == "1";
                        break;
                    }
                }
                // The document value is copied into the tree's settings only when a tree exists;
                // the value read is returned either way.
                if(Tree.IsNotNull())
                    Tree.WordMain.GlobalFormattingSettings.AllowUnitText = allowUnitText;
            } catch { } 
            return allowUnitText; 
        }

        public void SetAnalyzeWhiteSpaces(bool analyzeWhiteSpaces, Microsoft.Office.Interop.Word.Document doc)
        { 
            try {
                Tree.WordMain.GlobalFormattingSettings.AnalyzeMultiSpaces = analyzeWhiteSpaces;
                foreach (Variable variable in doc.Variables)
                {
                    if (variable.Name == WordMain.analyzewhiteSpacesVariableName)
                    {
                        variable.Value = (analyzeWhiteSpaces ? "1" : "0");
                        return;
                    }
                }
                // Here the variable is added only for false, because a missing variable reads back
                // as true in AnalyzeWhiteSpaces.
                if (!analyzeWhiteSpaces)
                {
                    object variableValue = (analyzeWhiteSpaces ? "1" : "0");

                    doc.Variables.Add(WordMain.analyzewhiteSpacesVariableName, ref variableValue);
                }
            } catch { } 
        }

        public bool AnalyzeWhiteSpaces(Microsoft.Office.Interop.Word.Document doc)
        { 
            // Starts true, so a document without the variable, or with a failure before it is
            // found, analyzes whitespace.
            bool analyzeWhiteSpaces = true;
            try {
                foreach (Variable variable in doc.Variables)
                {
                    if (variable.Name == WordMain.analyzewhiteSpacesVariableName)
                    {
                        analyzeWhiteSpaces = variable.Value == "1";
                        break;
                    }
                }
                if(Tree.IsNotNull())
                    Tree.WordMain.GlobalFormattingSettings.AnalyzeMultiSpaces = analyzeWhiteSpaces;
            } catch { } 
            return analyzeWhiteSpaces; 
        }

        public void AddFileImageWithSplit(Microsoft.Office.Interop.Word.Document doc)
        {
            AddImages(doc);
        }
        #endregion
    }
}
