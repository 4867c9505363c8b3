using System;
using System.Collections.Generic;
using System.Linq;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using LegislatorWord.Document.Main;
using Microsoft.Office.Core;
using Utils = LegislatorWord.AddIn.Behaviour.Utils;
using Word = Microsoft.Office.Interop.Word;

namespace LegislatorWord.AddIn
{
    /// <summary>
    /// The parts of an act the add-in lays out: the signature block, the attachment headings, the
    /// sections for the XML, references to notes, the attribute menus and the end of Geopolis work.
    /// </summary>
    public sealed partial class ThisAddIn
    {
        /// <summary>Text width of the page the range stands on.</summary>
        private static float TextWidth(Word.Range range)
        {
            return range.PageSetup.PageWidth - range.PageSetup.LeftMargin - range.PageSetup.RightMargin;
        }

        /// <summary>
        /// The signature block (function, then title and name) stands centred in the right half of
        /// the page, without indents of its own.
        /// </summary>
        private void FormatSignature(Word.Range range)
        {
            float half = TextWidth(range) / 2;
            foreach (Word.Paragraph paragraph in range.Paragraphs)
            {
                paragraph.Alignment = Word.WdParagraphAlignment.wdAlignParagraphCenter;
                paragraph.LeftIndent = half;
                paragraph.FirstLineIndent = 0;
                paragraph.SpaceBefore = 0;
                paragraph.SpaceAfter = 0;
            }
            range.Paragraphs.First.SpaceBefore = 12;
        }

        /// <summary>
        /// The section breaks of the document, each with the paragraph it follows, which the XML
        /// export turns into page breaks with their orientation.
        /// </summary>
        private List<IWordSection> GetPageBreakSections(Word.Document document)
        {
            var sections = new List<IWordSection>();
            int count = document.Sections.Count;
            for (int i = 1; i < count; i++)
            {
                Word.Section section = document.Sections[i];
                sections.Add(new WordSection(section, Utils.GetParagraphNr(document, section.Range.Paragraphs.Last)));
            }
            return sections;
        }

        /// <summary>Adds an attachment after a tree node, as the tree's menu asks (binary or not).</summary>
        public void AddFile(ITreeElem<IDocumentElement> parent, bool binary)
        {
            AddFile(parent, binary, false, false);
        }

        #region attachments

        /// <summary>
        /// The attachment headings ("Załącznik nr … do … z dnia …") of the given nodes, or of every
        /// attachment when none is given, stand as one block at the right margin: left-aligned at
        /// the indent that leaves room for their longest line.
        /// </summary>
        private void FormatAttachments(Word.Document doc, List<ITreeElem<IDocumentElement>> nodes, bool attachments)
        {
            if (!attachments || Tree == null)
                return;
            if (nodes == null || nodes.Count == 0)
                nodes = AttachmentHeadingNodes();
            string maxText = Tree.WordMain.GetMaxTextOfAttachments();
            foreach (var node in nodes.Where(n => n != null))
            {
                Word.Paragraph paragraph = doc.Paragraphs[Utils.GetWordParagraphNr(node.ParagraphNumberOnTree, doc)];
                Word.Range range = paragraph.Range;
                float width = string.IsNullOrEmpty(maxText) ? 0 :
                    Utils.StringToPoints(range.Font.Name, range.Font.Size, new List<IWordParagraphRange> { new WordParagraphRange(maxText, new RangeFormat()) });
                paragraph.Alignment = Word.WdParagraphAlignment.wdAlignParagraphLeft;
                paragraph.FirstLineIndent = 0;
                paragraph.LeftIndent = Math.Max(0, TextWidth(range) - width);
            }
        }

        /// <summary>The nodes of the attachment headings: number, date, type and issuing body.</summary>
        private List<ITreeElem<IDocumentElement>> AttachmentHeadingNodes()
        {
            var nodes = new List<ITreeElem<IDocumentElement>>();
            for (int nr = 1; nr <= NonTableParagraphsCount; nr++)
            {
                var node = Tree.WordMain.GetNode(nr);
                if (node != null && node.ParagraphNumberOnTree == nr && WordMain.IsAttachmentDocNrOrDate(node))
                    nodes.Add(node);
            }
            return nodes;
        }

        /// <summary>
        /// The number and date of the act, as its fields hold them, go into the headings of its
        /// attachments ("Załącznik nr 1 do uchwały nr … z dnia …").
        /// </summary>
        public void SetNrAndDateInAttachments(Word.Document doc)
        {
            try
            {
                if (Tree == null)
                    return;
                var attributes = GetAttributesOfDocument(doc);
                string number = GetDocumentNumber(attributes);
                string date = GetDocumentDate(attributes);
                SetActiveParagraphNumberAndCount(doc);
                foreach (var node in AttachmentHeadingNodes())
                {
                    int nrInWord = Utils.GetWordParagraphNr(node.ParagraphNumberOnTree, doc);
                    Word.Range range = doc.Paragraphs[nrInWord].Range;
                    string text = range.Text.TrimEnd('\r');
                    if (node.Key.StructureElem.AttachmentDocumentNr || node.Key.StructureElem.AttachmentDocumentNr_OnlyDocType || node.Key.StructureElem.Symbol == "zalacznik")
                    {
                        string value = Tree.WordMain.GetDocumentNrInAttachment(text, number, out bool replaceText, out string textToFind, node.Key.StructureElem.AttachmentDocumentNr_OnlyDocType, range);
                        if (replaceText && value != null)
                        {
                            int at = textToFind.Length > 0 ? text.IndexOf(textToFind, text.IndexOf(" do", StringComparison.OrdinalIgnoreCase) + 1, StringComparison.Ordinal) : -1;
                            if (at >= 0)
                                doc.Range(range.Start + at, range.Start + at + textToFind.Length).Text = value;
                            else if (textToFind.Length == 0)
                            {
                                int end = text.IndexOf('\v');
                                doc.Range(range.Start + (end < 0 ? text.Length : end), range.Start + (end < 0 ? text.Length : end)).InsertAfter(value);
                            }
                        }
                    }
                    range = doc.Paragraphs[nrInWord].Range;
                    text = range.Text.TrimEnd('\r');
                    string dateInHeading = Tree.WordMain.GetDocumentDateInAttachment(text, range);
                    if (!string.IsNullOrEmpty(date) && !string.IsNullOrEmpty(dateInHeading) && dateInHeading != date)
                    {
                        int at = text.IndexOf(dateInHeading, StringComparison.Ordinal);
                        if (at >= 0)
                            doc.Range(range.Start + at, range.Start + at + dateInHeading.Length).Text = date;
                    }
                    ParagraphChanged(nrInWord, nrInWord, false, null, false, false, false, false, null, true, false);
                }
            }
            catch (Exception ex)
            {
                SetErrorText(false, "Wystąpił błąd podczas aktualizacji nagłówków załączników.", ex);
            }
        }

        #endregion

        /// <summary>
        /// Inserts at the cursor a reference (NOTEREF field) to the note added last, so that one
        /// note serves a second place in the text.
        /// </summary>
        public void AddNoteReference(Word.Document doc, bool footnote)
        {
            try
            {
                int count = footnote ? doc.Footnotes.Count : doc.Endnotes.Count;
                if (activeNoteNr < 1 || activeNoteNr > count)
                {
                    SetMessageText("Nie dodano jeszcze przypisu, do którego można się odwołać.");
                    return;
                }
                Word.Range reference = footnote ? doc.Footnotes[activeNoteNr].Reference : doc.Endnotes[activeNoteNr].Reference;
                string bookmark = (footnote ? "_RefPrzypis" : "_RefPrzypisKoncowy") + activeNoteNr;
                if (!doc.Bookmarks.Exists(bookmark))
                    doc.Bookmarks.Add(bookmark, reference);
                addingNotes = true;
                AddReferences(footnote, app.Selection.Range, bookmark);
                RefreshReferences(doc);
            }
            catch (Exception ex)
            {
                SetErrorText(false, "Wystąpił błąd podczas dodawania odwołania do przypisu.", ex);
            }
            finally
            {
                addingNotes = false;
            }
        }

        /// <summary>
        /// Ends the editorial work on a Geopolis act: its data is saved with the document and the act
        /// is marked as published, which locks its renumbering.
        /// </summary>
        public bool CloseGeopolisRedactionWork(Word.Document doc)
        {
            try
            {
                if (!IsGeopolisDocument(doc))
                    return false;
                bool onlyDateChanged = false, onlyNrOrDateChanged = false;
                if (!WordMain.OnDocumentBeforeSave(doc, Tree?.WordMain?.Tree, ref onlyDateChanged, ref onlyNrOrDateChanged, GetAttributesOfDocument(doc), false, AddFileToMruList(doc)))
                    return false;
                if (!GeoPublishedDocument(doc))
                    doc.Variables.Add(GeoPublishedVariableName, "1");
                return true;
            }
            catch (Exception ex)
            {
                SetErrorText(false, "Wystąpił błąd podczas zamykania prac redakcyjnych Geopolis.", ex);
                return false;
            }
        }

        #region attribute menus

        /// <summary>
        /// One button for each attribute in a context menu (or in its "all attributes" popup, grouped
        /// by the attribute's group): its caption and icon show whether the document fills it, and its
        /// click goes to attribute_Click. The tag carries the symbol and the menu's number.
        /// </summary>
        private void AddAttributes(List<IDocGroupAttribute> attributes, object menu, bool attributesToRemove, bool beginGroup, int lp, bool allAttributes)
        {
            var popup = menu as CommandBarPopup;
            CommandBarControls controls = popup != null ? popup.Controls : ((CommandBar)menu).Controls;
            bool first = beginGroup;
            foreach (IDocGroupAttribute attr in attributes)
            {
                var targets = new List<CommandBarControls>();
                if (allAttributes && popup != null && attr.GroupNames != null)
                    foreach (string group in attr.GroupNames.Where(g => !string.IsNullOrEmpty(g)))
                        targets.Add(AddGroup(popup, group, attr.RequiredInDocumentType).Controls);
                if (targets.Count == 0)
                    targets.Add(controls);
                foreach (CommandBarControls target in targets)
                {
                    var button = (CommandBarButton)target.Add(MsoControlType.msoControlButton, missing, missing, missing, true);
                    button.Caption = (attributesToRemove ? "Usuń: " : (attr.RequiredInDocumentType ? "* " : "")) + attr.Name;
                    button.Tag = "ATTRIBUTES_" + (attributesToRemove ? "DEL_" : "") + attr.Symbol + "_" + lp;
                    button.BeginGroup = first;
                    first = false;
                    try
                    {
                        button.Picture = GetPicture(attr, attributesToRemove);
                        button.Mask = GetPictureMask(GetManagedPicture(attr, attributesToRemove));
                    }
                    catch { }
                    button.Click += attribute_Click;
                }
            }
        }

        #endregion
    }
}
