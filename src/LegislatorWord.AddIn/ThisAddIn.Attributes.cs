/*
 * Wraps selected text in a Word document in tagged content controls ("attribute fields"), edits or
 * removes those controls, and reads them back as a tree of attribute objects. It also runs the
 * add-in's startup, sets the window caption and icon, and hides or shows the wait form. Each
 * field's tag is built from a shared prefix, the attribute symbol and a user-field postfix.
 * Repeatable attributes carry an extra leading "N_" number. A copy prefix and a required suffix
 * mark further states. attribute_Click writes these markers and GetContentControlProperties,
 * RemoveAttribute and GetAttributesOfDocument read them back through
 * Utils.GetAttributeSymbolByTag, where the false variant keeps the leading number and the true
 * variant drops it. Init must run before the rest: it creates the managers, sets app and the
 * onInit flag, and attaches the document handlers.
 */
using LegislatorWord.AddIn.Behaviour;
using LegislatorWord.Configuration;
using LegislatorWord.Document.Main;
using LegislatorWord.Document.Main.Providers;
using LegislatorWord.Document.UserControlsAndForms.Forms;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using LegislatorWord.Templates;

using LegislatorWord.AddIn.Properties;

using System;
using System.Collections.Generic;

using Word = Microsoft.Office.Interop.Word;

using CommandBar = Microsoft.Office.Core.CommandBar;

using Forms = System.Windows.Forms;
using System.IO;
using Microsoft.Office.Core;

namespace LegislatorWord.AddIn {
    public sealed partial class ThisAddIn : Microsoft.Office.Tools.AddInBase, IKeys {

        #region IKeys Members

        /// <summary>
        /// Handles three cases: deleting an attribute, wrapping the selection for a known
        /// attribute, or wrapping it in a plain rich-text control for an unknown symbol. Returns
        /// true except in the unknown-symbol case. Any exception is reported through SetErrorText
        /// and not rethrown, so the caller always gets a result. The attribute menus are cleared on
        /// every path.
        /// </summary>
        public bool attribute_Click(string attrSymbol, bool attrToDel, string caption, ref bool CancelDefault, bool fromRibbonMenu) {
            // addingAttribute stays true while controls are being created and deleted. It is reset
            // both in the catch block and after the try block.
            bool editPane = true; addingAttribute = true;

            try {
                // Same shape as GetTagOfAttribute(attrSymbol, true): prefix + symbol + user
                // postfix. A numeric "N_" prefix may be added below.
                string tag = Utils.variablePrefix + attrSymbol + Utils.userVariablePostfix;

                LegislatorWord.DocTree.Logic.IDocGroupAttribute Attribute = Tree.WordMain.GetAttributeBySymbol(attrSymbol);

                // Deletion takes precedence even when the symbol is unknown. A null Attribute then
                // makes RemoveAttribute match any control that encloses the selection.
                if (attrToDel)
                {
                    // Deleting attribute
                    RemoveAttribute(ActiveDoc, Attribute, app.Selection.Range);
                }
                else if (Attribute != null)
                {
                    // Captured before any control is deleted or added, so the paragraph passed to
                    // ParagraphChanged at the end is the one that held the selection at the start.
                    int actParaNr = Utils.GetActiveParagraphNr(WApplication, ActiveDoc);

                    Word.Range range = WApplication.Selection.Range;
                    List<Word.ContentControl> ccList = Utils.GetContentControlsOfRange(activeDoc, WApplication.Selection.Range);
                    List<Word.ContentControl> ccToDelete = new List<Word.ContentControl>();

                    Word.ContentControl parentCC = Utils.GetFirstContentControlOfRange(ActiveDoc, WApplication.Selection.Range);

                    // A top-level attribute with Multiple == 0 replaces every control in the
                    // selection. ccToDelete then refers to the same list object as ccList.
                    if (Attribute.Parent == null && Attribute.Multiple == 0)
                        ccToDelete = ccList;

                    // Otherwise only editor fields are queued whose attribute is this one, a child
                    // of it, or a sibling with the same non-null parent. For example, with parent
                    // P, a field of any other attribute under P is also replaced.
                    if (ccToDelete.Count == 0)
                    {
                        foreach (Word.ContentControl cc in ccList)
                        {
                            if (Utils.IsEditorField(cc))
                            {
                                LegislatorWord.DocTree.Logic.IDocGroupAttribute attr = Tree.WordMain.GetAttributeBySymbol(Utils.GetAttributeSymbolByTag(cc.Tag, true));

                                if (attr != null)
                                {
                                    if (attr.Symbol == Attribute.Symbol || attr.IsChildOfAttribute(Attribute) || (attr.Parent != null && attr.Parent == Attribute.Parent))
                                    {
                                        ccToDelete.Add(cc);
                                    }
                                }
                            }
                        }
                    }

                    // Nested fields of this attribute inside the outer field are queued as well,
                    // unless the same control is already in ccToDelete.
                    if (parentCC is not null)
                    {
                        foreach (Word.ContentControl ccChild in parentCC.Range.ContentControls)
                        {
                            if (Utils.GetAttributeSymbolByTag(ccChild.Tag, true) == Attribute.Symbol && !ccToDelete.Exists(c => c.ID == ccChild.ID))
                                ccToDelete.Add(ccChild);
                        }
                    }

                    // When the selection has no text, the range is moved to the first editor field
                    // in the selection, so the new control wraps that field's range.
                    if (range.Text == null)
                    {
                        foreach (Word.ContentControl cc in ccList)
                        {
                            if (Utils.IsEditorField(cc))
                            {
                                app.Selection.SetRange(cc.Range.Start, cc.Range.End);
                                range = app.Selection.Range;
                                break;
                            }
                        }
                    }

                    range.Calculate();

                    string rangeText = range.Text is not null ? range.Text : "";

                    if (range.Text is not null && range.Text.EndsWith("\r"))
                        rangeText = rangeText.Substring(0, rangeText.Length - 1);

                    Utils.GetParagraphNr(ActiveDoc, app.Selection.Paragraphs.First);
                    Utils.GetParagraphNr(ActiveDoc, app.Selection.Paragraphs.Last);

                    // Delete(false) removes only the control and keeps its text, so that text is
                    // still there to be wrapped by the new control. Calls from the ribbon menu
                    // skip this and leave the queued controls in place.
                    if (!fromRibbonMenu)
                    {
                        foreach (Word.ContentControl cc in ccToDelete)
                        {
                            cc.Delete(false);
                        }
                    }

                    //for first and last word in paragaph we need do this, otherwise created content control is in previous/next paragraph
                    if (range.Text is not null && range.Text.EndsWith("\r"))
                    {
                        app.Selection.SetRange(range.Start, range.End - 1);
                        range = app.Selection.Range;
                    }

                    int count = 0; //if attribute is multiple, nr of attribute

                    // Numbering applies when the attribute, or its parent, allows more than one
                    // instance. Every control in the document with the same symbol is scanned for
                    // its leading number. Example: existing "1_x" and "3_x" give count 3, so the
                    // new tag starts with "4_". With no match, count stays 0 and becomes 1.
                    if (Attribute.Multiple > 1 || (Attribute.Parent is not null && Attribute.Parent.Multiple > 1))
                    {
                        foreach (Word.ContentControl cc in activeDoc.ContentControls)
                        {
                            if (cc.Tag is not null && Utils.GetAttributeSymbolByTag(cc.Tag, true) == Attribute.Symbol)
                            {
                                int nr = GetNrFromContentControlSymbol(Utils.GetAttributeSymbolByTag(cc.Tag, false));

                                if (nr > count)
                                    count = nr;
                            }
                        }

                        count++;

                        tag = count.ToString() + "_" + tag;
                    }

                    // The control is created around the adjusted range with the final tag and the
                    // caption as its title.
                    Word.ContentControl newContent = Utils.AddContentControl(WApplication, activeDoc, Attribute, range, tag, caption);

                    // Exceptions here are swallowed. The control then stays but may lack its
                    // colouring or tag markers.
                    try
                    {
                        // Symbols containing any of these four strings are matched by Contains.
                        // They only get the required suffix, with no colour change. Other
                        // attributes are coloured and marked required only when the new control
                        // still shows exactly its empty-text description, compared without case.
                        if (!Attribute.Symbol.Contains("data_dokumentu") && !Attribute.Symbol.Contains("nr_dokumentu") && !Attribute.Symbol.Contains("data_projekt") &&
                            !Attribute.Symbol.Contains("projekt_nr"))
                        {
                            if (newContent.Range.Text.ToLower() == Attribute.EmptyTextDescription.ToLower())
                            {
                                newContent.Range.Font.Shading.BackgroundPatternColor = requiredFieldBackColor;

                                newContent.Tag = newContent.Tag + WordMain.variableRequired;

                                // Copy-type symbols get the copy colour and the copy prefix at the
                                // front of the tag. GetContentControlProperties later reads this
                                // back with StartsWith, and the required marker with EndsWith.
                                if (Attribute.Symbol.Contains("podpis") || Attribute.Symbol.Contains("organ_wydajacy") || Attribute.Symbol.Contains("strona"))
                                {
                                    newContent.Range.Font.ColorIndex = copyFieldForeColor;
                                    newContent.Tag = WordMain.variableCopyPrefix + newContent.Tag;
                                }
                                else
                                    newContent.Range.Font.ColorIndex = notCopyFieldForeColor;

                            }
                        }
                        else
                            newContent.Tag = newContent.Tag + WordMain.variableRequired;

                    }
                    catch
                    {
                    }


                    // Exact match only: symbols that merely contain "podpis" are not formatted
                    // here, and neither are calls from the ribbon menu.
                    if (Attribute.Symbol == "podpis" && !fromRibbonMenu)
                    {
                        FormatSignature(newContent.Range);
                    }

                    // Outside tables, the paragraph captured before the edit is reported as
                    // changed with NewAttributeCreated set. ParagraphChanged can then tell this
                    // change apart from ordinary typing.
                    if (range.Tables.Count == 0)
                    {
                        IWordParagraph paraBefore = new WordParagraph(Utils.GetParagraphText(WApplication, ActiveDoc, actParaNr), GetTreeParagraphNr(actParaNr, ActiveDoc), actParaNr);
                        paraBefore.NewAttributeCreated = true;
                        ParagraphChanged(paraBefore, true, false, false, true, false, false, false);
                    }
                }
                else
                {
                    // Unknown symbol: a bare rich-text control is added around the selection. Its
                    // tag is the raw symbol without prefix or postfix, and editPane becomes false.
                    Word.Range range = WApplication.Selection.Range;
                    Word.ContentControls ccToAdd = range.ContentControls;

                    object ccRange = range;
                    Word.ContentControl cc = ccToAdd.Add(Word.WdContentControlType.wdContentControlRichText, ref ccRange);
                    cc.Title = caption;
                    cc.Tag = attrSymbol;
                    editPane = false;
                }
            }
            catch (Exception ex)
            {
                SetErrorText(false, "", ex);
                addingAttribute = false;
            }


            addingAttribute = false;

            // Runs after both success and failure, so the attribute menus are cleared in every
            // case.
            ClearMenuAttributes(GetCommandBarsOfAttributes());

            return editPane;
        }

        /// <summary>
        /// Edits the last control returned for the selection through the properties dialog. It
        /// first gathers the symbols of every other tagged control in the document for the dialog.
        /// A null result from the dialog leaves the control unchanged. Errors are reported, not
        /// thrown.
        /// </summary>
        public void SetContentControlProperties()
        {
            try
            {

                List<Word.ContentControl> ccList = Utils.GetContentControlsOfRange(activeDoc, app.Selection.Range);

                if (ccList.Count > 0)
                {
                    Word.ContentControl selectedCC = ccList[ccList.Count - 1];

                    // not changed inlineGraphics, inlineShape or table
                    if (selectedCC.Tag == null || (selectedCC.Tag != null && Utils.GetAttributeSymbolByTag(selectedCC.Tag, true) != null))
                    {
                        IContentControlProperties props = GetContentControlProperties(selectedCC);

                        bool attrEditor = props.PredefindField;
                        string attrSymbol = props.Symbol;

                        List<string> usedSymbol = new List<string>();

                        foreach (Word.ContentControl cc in activeDoc.ContentControls)
                        {
                            // Controls whose tag equals the selected one are skipped, so the
                            // selected control's own symbol, numeric prefix included, is not in
                            // the list.
                            if (cc.Tag != selectedCC.Tag && cc.Tag != null)
                            {
                                string symbol = Utils.GetAttributeSymbolByTag(cc.Tag, false);
                                usedSymbol.Add(symbol);
                            }
                        }

                        IContentControlProperties newProps = frmContentControlProperties.GetContentControlProperties(props, usedSymbol);

                        if (newProps is not null)
                        {
                            // A blank description keeps the existing placeholder text instead of
                            // clearing it.
                            if (!string.IsNullOrWhiteSpace(newProps.EmptyTextDescription))
                                selectedCC.SetPlaceholderText(null, null, newProps.EmptyTextDescription);

                            // The four document-number and date fields keep their current colours.
                            // For all other fields the background reflects Required (white
                            // otherwise) and the font colour reflects Copy. Title and tag are
                            // always overwritten.
                            if (!newProps.Tag.Contains(Utils.variablePrefix + "nr_dokumentu")
                              && !newProps.Tag.Contains(Utils.variablePrefix + "data_dokumentu")
                              && !newProps.Tag.Contains(Utils.variablePrefix + "data_projekt") 
                              && !newProps.Tag.Contains(Utils.variablePrefix + "projekt_nr"))
                            {
                                selectedCC.Range.Font.Shading.BackgroundPatternColor = newProps.Required ? requiredFieldBackColor : Word.WdColor.wdColorWhite;

                                selectedCC.Range.Font.ColorIndex = newProps.Copy ? copyFieldForeColor : notCopyFieldForeColor;
                            }

                            selectedCC.Title = newProps.Title;
                            selectedCC.Tag = newProps.Tag;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SetErrorText(false, "Wystapił błąd podczas pobierania/zapisywania właściwości pola", ex);
            }
        }


        /// <summary>
        /// Builds a properties object from the control's title, tag markers and placeholder.
        /// Returns null after reporting an error. An untagged control yields only OriginalTag,
        /// Title and the placeholder text.
        /// </summary>
        public LegislatorWord.DocTree.IContentControlProperties GetContentControlProperties(Word.ContentControl cControl)
        {
            try
            {
                IContentControlProperties props = new ContentControlProperties();
                props.OriginalTag = cControl.Tag;
                props.Title = cControl.Title;

                if (cControl.Tag is not null)
                {
                    // The false variant keeps any "N_" prefix, so Symbol may include the instance
                    // number.
                    string symbol = Utils.GetAttributeSymbolByTag(cControl.Tag, false);

                    // These three flags read back the markers attribute_Click writes: the shared
                    // prefix anywhere, the required marker at the end and the copy prefix at the
                    // start.
                    props.PredefindField = cControl.Tag.Contains(WordMain.variablePrefix);
                    props.Required = cControl.Tag.EndsWith(WordMain.variableRequired);
                    props.Copy = cControl.Tag.StartsWith(WordMain.variableCopyPrefix);

                    LegislatorWord.DocTree.Logic.IDocGroupAttribute attr = Tree.WordMain.GetAttributeBySymbol(Utils.GetAttributeSymbolByTag(cControl.Tag, true));

                    if (attr is not null)
                        props.Mulitply = attr.Multiple > 1 || (attr.Parent is not null && attr.Parent.Multiple > 1);
                    else
                        props.Mulitply = false;

                    int nr = 0;

                    // The number is split off only for predefined fields whose attribute, or
                    // parent, allows several instances. In all other cases Nr is 0 and
                    // SymbolWithoutNr equals Symbol.
                    if (props.PredefindField && props.Mulitply)
                    {
                        nr = GetNrFromContentControlSymbol(symbol);
                        props.SymbolWithoutNr = GetSymbolFromContentControlSymbolWithNr(symbol);
                    }
                    else
                        props.SymbolWithoutNr = symbol;

                    props.Symbol = symbol;
                    props.Nr = nr;
                }

                // Has its own try, so a failure to read the placeholder leaves
                // EmptyTextDescription unset but still returns the other properties. A control
                // with no title gets a dotted description instead of its placeholder.
                try
                {
                    props.EmptyTextDescription = cControl.PlaceholderText.Value;

                    if (cControl.Title is null)
                        props.EmptyTextDescription = "........................";
                }
                catch
                {
                }

                return props;
            }
            catch (Exception ex)
            {
                SetErrorText(false, "Wystąpił błąd podczas pobierania właściwości pola: ", ex);
                return null;
            }
        }

        /// <summary>
        /// Returns the integer before the first underscore when the symbol starts with a digit, and
        /// 0 otherwise. Example: "12_podpis" gives 12, "podpis" gives 0.
        /// </summary>
        private int GetNrFromContentControlSymbol(string symbol)
        {
            int x = 0;

            if (symbol.StartsWith("1") || symbol.StartsWith("2") || symbol.StartsWith("3") || symbol.StartsWith("4") || symbol.StartsWith("5")
                || symbol.StartsWith("6") || symbol.StartsWith("7") || symbol.StartsWith("8") || symbol.StartsWith("9") || symbol.StartsWith("0"))
            {
                x = symbol.Split(new char[] { '_' })[0].ToInt();
            }

            return x;
        }

        /// <summary>
        /// Removes the leading "N_" part when the symbol starts with a digit. Example: "12_podpis"
        /// gives "podpis". Replace removes every occurrence of that text, so "1_a_1_b" gives "a_b".
        /// </summary>
        private string GetSymbolFromContentControlSymbolWithNr(string symbol)
        {
            string symWithoutNr = symbol;

            if (symbol.StartsWith("1") || symbol.StartsWith("2") || symbol.StartsWith("3") || symbol.StartsWith("4") || symbol.StartsWith("5") 
                || symbol.StartsWith("6") || symbol.StartsWith("7") || symbol.StartsWith("8") || symbol.StartsWith("9") || symbol.StartsWith("0"))
            {
                string[] symSplit = symbol.Split(new char[] { '_' });
                symWithoutNr = symbol.Replace(symSplit[0] + "_", "");
            }

            return symWithoutNr;
        }


        /// <summary>
        /// Remove (delete) Attribute
        /// </summary>
        /// <param name="attr"></param>

        private void RemoveAttribute(Word.Document doc, LegislatorWord.DocTree.Logic.IDocGroupAttribute attr, Word.Range r) // usuwanie
        {
            // Defaults to removing fields even when they still show their placeholder.
            RemoveAttribute(doc, attr, r, true);
        }

        /// <summary>
        /// Remove (delete) Attribute
        /// </summary>
        /// <param name="attr"></param>
        private void RemoveAttribute(Word.Document doc, LegislatorWord.DocTree.Logic.IDocGroupAttribute attr, Word.Range r, bool removeIfEmpty) // usuwanie
        {
            // Finds the first document control that encloses the range r and has attr's symbol, or
            // any symbol when attr is null. It queues every control inside that one, followed by
            // the control itself, then stops searching. Outside template mode the queued controls
            // are deleted. In template mode they are emptied and re-tagged.
            List<Word.ContentControl> ccList = new List<Word.ContentControl>();

            foreach (Word.ContentControl cc in doc.ContentControls)
            {
                if (r.InRange(cc.Range))
                {
                    string symbo = Utils.GetAttributeSymbolByTag(cc.Tag, true);
                    if ((attr is null) || (symbo == attr.Symbol))
                    {
                        foreach (Word.ContentControl cc1 in doc.ContentControls)
                        {
                            if (cc1.Range.InRange(cc.Range))
                            {
                                ccList.Add(cc1);
                            }
                        }

                        ccList.Add(cc);
                        break;
                    }
                }
            }

            if (!this.Template)
            {
                foreach (Word.ContentControl cc in ccList)
                {
                    try
                    {
                        // Delete(false) keeps the text. With removeIfEmpty false, a control whose
                        // text still equals its placeholder is left in place. Per-control failures
                        // are ignored, so the remaining controls are still handled.
                        if (removeIfEmpty || cc.Range.Text != cc.PlaceholderText.Value)
                            cc.Delete(false);
                    }
                    catch
                    {
                    }
                }
            }
            else
            {
                foreach (Word.ContentControl cc in ccList)
                {
                    try
                    {
                        // The true variant drops the instance number. The control's content is
                        // cleared and its tag is reset to the plain user-field form, without a
                        // number or the copy and required markers.
                        string symbol = Utils.GetAttributeSymbolByTag(cc.Tag, true);
                        cc.Range.Select();
                        cc.Range.Text = null;
                        cc.Tag = GetTagOfAttribute(symbol, true);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Deletes every popup on the named command bar whose tag contains "ATTRIBUTES" or equals
        /// "HELLO_TAG", resetting the bar after each deletion. An exception for one item, such as
        /// one with no tag, skips only that item.
        /// </summary>
        private void RemoveItem(string commandBarName) // usuwanie kontrolki z menu
        {
            CommandBar commandBar = Globals.ThisAddIn.Application.CommandBars[commandBarName];

            foreach (object control in commandBar.Controls)
            {
                CommandBarPopup item = control as CommandBarPopup;
                if (item != null)
                {
                    try
                    {
                        if (item.Tag.Contains("ATTRIBUTES") || item.Tag.Equals("HELLO_TAG"))
                        {
                            item.Delete();
                            commandBar.Reset();
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Gdy którys z pól równa się polom w szabonie usuwa zawartość tego pola
        /// </summary>

        private void CreateTemplateContentControl(Word.Document doc, Word.ContentControl c, LegislatorWord.Document.UserControls.Views.ILTreeView Tree)
        {
            // Only controls whose attribute symbol is exactly "nr_dokumentu" or "data_dokumentu"
            // have their content cleared. Untagged controls and unknown symbols are ignored. The
            // Tree parameter hides the field of the same name inside this method.
            if (c.Tag is not null)
            {
                string attrSymbol = Utils.GetAttributeSymbolByTag(c.Tag, true);

                if (!string.IsNullOrEmpty(attrSymbol))
                {
                    LegislatorWord.DocTree.Logic.IDocGroupAttribute attr = Tree.WordMain.GetAttributeBySymbol(attrSymbol);

                    if (attr != null)
                    {
                        if (attr.Symbol == "nr_dokumentu" || attr.Symbol == "data_dokumentu")
                        {
                            c.Range.Select();
                            c.Range.Text = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Zwraca tag atrybutu do zapisania w polu formatki
        /// </summary>
        /// <param name="attrSymbol"></param>
        /// <returns></returns>
        public string GetTagOfAttribute(string attrSymbol, bool userField)
        {
            // Example: with userField false the result is only prefix + symbol. With true it
            // matches the tag attribute_Click builds before numbering.
            string tag = Utils.variablePrefix + attrSymbol + (userField ? Utils.userVariablePostfix : "");
            return tag;
        }

        public List<LegislatorWord.DocTree.Logic.IDocGroupAttribute> GetAttributesOfDocument(Word.Document doc)
        {
            // Default: no tree nodes and no paragraph lists are attached.
            return GetAttributesOfDocument(doc, false, false);
        }

        /// <summary>
        /// Returns one new attribute object per editor field whose attribute is top-level, so an
        /// attribute used in two fields appears twice. Each copy holds the definition's ID, name,
        /// symbol, type and configs, plus the field's text and range. Child attributes are filled
        /// in recursively. Any exception is rethrown with the method name prefixed to its message.
        /// </summary>
        public List<LegislatorWord.DocTree.Logic.IDocGroupAttribute> GetAttributesOfDocument(Word.Document doc, bool setNode, bool getParagraphsOfAttributtes)
        {
            try
            {
                List<LegislatorWord.DocTree.Logic.IDocGroupAttribute> attrList = new List<LegislatorWord.DocTree.Logic.IDocGroupAttribute>();

                foreach (Word.ContentControl cc in doc.ContentControls)
                {
                    if (Utils.IsEditorField(cc))
                    {
                        string attrSym = Utils.GetAttributeSymbolByTag(cc.Tag, true);

                        if (!string.IsNullOrEmpty(attrSym))
                        {
                            LegislatorWord.DocTree.Logic.IDocGroupAttribute attr = Tree.WordMain.GetAttributeBySymbol(attrSym);

                            if (attr is not null && attr.Parent is null)
                            {
                                LegislatorWord.DocTree.Logic.IDocGroupAttribute newAttr = new LegislatorWord.DocTree.Logic.DocGroupAttribute(attr.ID, attr.Name, attr.Symbol, attr.Type);

                                // SourceAttribute keeps the link to the definition.
                                // SetChildAttributes relies on it to test which child attributes
                                // belong here.
                                newAttr.SourceAttribute = attr;

                                newAttr.ValueInDocument = cc.Range.Text;
                                newAttr.XmlConfigs = attr.XmlConfigs;
                                newAttr.Range = cc.Range;
                                newAttr.EmptyTextDescription = attr.EmptyTextDescription;

                                if (getParagraphsOfAttributtes)
                                    newAttr.Paragraphs = GetParagraphsOfContentControl(cc, setNode);

                                if (attr.Childs.Count > 0)
                                    SetChildAttributes(ref newAttr, doc, cc.Range, setNode, getParagraphsOfAttributtes);

                                attrList.Add(newAttr);
                            }
                        }
                    }
                }

                return attrList;
            }
            catch (Exception ex)
            {
                throw (new Exception("GetAttributesOfDocument: " + ex.Message, ex));
            }
        }


        /// <summary>
        /// Pobranie akapitow i węzłow drzewa należących do danego pola edycyjnego
        /// </summary>
        /// <param name="cc"></param>
        /// <returns></returns>
        private List<IWordParagraph> GetParagraphsOfContentControl(Word.ContentControl cc, bool setNode)
        {
            // Returns one entry per paragraph the control's range spans. Paragraphs inside a table
            // get tree number 0. All others are mapped to their number in the structure tree. Tree
            // nodes are looked up only when setNode is true.
            List<IWordParagraph> waraListParagraph = new List<IWordParagraph>();

            foreach (Word.Paragraph paragraph in cc.Range.Paragraphs)
            {
                int paraNr = Utils.GetParagraphNr(activeDoc, paragraph);

                IWordParagraph newParagraph = new WordParagraph(Utils.GetParagraphText(app, activeDoc, paraNr), 0, paraNr);

                if (paragraph.Range.Tables.Count > 0)
                    newParagraph.NrOnTree = 0;
                else
                    newParagraph.NrOnTree = GetTreeParagraphNr(paraNr, cc.Range.Document);

                if (setNode)
                    newParagraph.Node = Tree.WordMain.GetNode(newParagraph.NrOnTree);

                waraListParagraph.Add(newParagraph);
            }

            return waraListParagraph;
        }

        private void SetChildAttributes(ref LegislatorWord.DocTree.Logic.IDocGroupAttribute parentAttr, Word.Document doc, Word.Range rangeOfParentContentControl, bool setNode, bool getAttributesParagraphs)
        {
            // Adds a child entry for each editor field inside the parent's range whose attribute
            // is a declared child of the parent's source attribute. It then recurses for
            // grandchildren. The symbol check keeps a field with the parent's own symbol from
            // being added as its child. Only parentAttr.Childs is changed, despite the ref
            // parameter.
            foreach (Word.ContentControl cc in Utils.GetContentControlsOfRange(doc, rangeOfParentContentControl))
            {
                if (Utils.IsEditorField(cc))
                {
                    string attrSym = Utils.GetAttributeSymbolByTag(cc.Tag, true);

                    if (!string.IsNullOrEmpty(attrSym))
                    {
                        LegislatorWord.DocTree.Logic.IDocGroupAttribute attr = Tree.WordMain.GetAttributeBySymbol(attrSym);

                        if (attr is not null && attr.Symbol != parentAttr.SourceAttribute.Symbol &&
                            parentAttr.SourceAttribute.Childs.Contains(attr))
                        {
                            LegislatorWord.DocTree.Logic.IDocGroupAttribute newAttr = new LegislatorWord.DocTree.Logic.DocGroupAttribute(attr.ID, attr.Name, attr.Symbol, attr.Type);

                            newAttr.ValueInDocument = cc.Range.Text;

                            newAttr.Range = cc.Range;

                            newAttr.SourceAttribute = attr;

                            newAttr.XmlConfigs = attr.XmlConfigs;

                            if (getAttributesParagraphs)
                                newAttr.Paragraphs = GetParagraphsOfContentControl(cc, setNode);

                            newAttr.EmptyTextDescription = attr.EmptyTextDescription;

                            parentAttr.Childs.Add(newAttr);

                            if (attr.Childs.Count > 0)
                                SetChildAttributes(ref newAttr, doc, cc.Range, setNode, getAttributesParagraphs);
                        }
                    }
                }
            }
        }


        public List<LegislatorWord.DocTree.Logic.IDocGroupAttribute> GetAllAttributes()
        {
            // With no tree loaded, an empty list is returned instead of null.
            if (Tree is not null)
                return Tree.WordMain.GetAllAttributesOfDocumentGroup();
            else
                return new List<LegislatorWord.DocTree.Logic.IDocGroupAttribute>();
        }

        void WaitForm_ClientAbortButtonClick(object sender, EventArgs e)
        {
            sender.ToString();
        }
        #endregion

        /// <summary>
        /// Runs Init and then sets ribbon visibility. The wait form is hidden after both success
        /// and error.
        /// </summary>
        public void OnAddInStartup()
        {
            try
            {
                Init();
                SetRibbonGroupsVisibility(LegislatorInfoExists(), templateLoaded, DocumentProtected, DocumentSigned, DocumentWithoutNrDateSigned);
            }
            catch (Exception ex)
            {
                HideWaitForm();
                SetErrorText(false, "", ex);
            }
            finally
            {
                HideWaitForm();
            }
        }

        /// <summary>
        /// Reports false if the active window or its view cannot be read, for example when no
        /// document window is open.
        /// </summary>
        public bool IsInReadingView {
            get
            {
                try
                {
                    return Application.ActiveWindow.View.ReadingLayout;
                }
                catch {
                }

                return false;
            }
        }

        /// <summary>
        /// In reading view nothing changes. When the add-in's document information exists, it sets
        /// the window icon and application caption, then picks the window caption. The first match
        /// wins: demo version, free version, a document outside the local templates folder, then
        /// the template name. Failing to read the template info gives a generic template caption.
        /// Errors in this block are ignored.
        /// </summary>
        public void SetRibbonGroupsVisibility(bool legislatorInfoExtist,
                                              bool templateLoaded,
                                              bool documentProtected,
                                              bool documentSigned,
                                              bool documentWithoutNrDateSigned)
        {
            try
            {
                if (IsInReadingView)
                    return;

                if (legislatorInfoExtist)
                {
                    if (legislatorInfoExtist)
                    {
                        try
                        {
                            SetLegislatorMagicIcon();

                            Application.Caption = "Legislator Magic";

                            if (Application.ActiveWindow is not null)
                            {
                                string winCaption = Application.ActiveWindow.Caption;

                                // Windows whose caption contains "zipx" skip the choice above.
                                // Their existing caption is cleaned up, and the application name
                                // in it is replaced only for demo or free versions.
                                if (winCaption.Contains("zipx") == false)
                                {
                                    bool tk = false;
                                    try
                                    {
                                        // tk is true when the active document's path lies under
                                        // the "Legislator\Templates" folder in local application
                                        // data, compared without case. If the path cannot be read,
                                        // tk stays false.
                                        string legisPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Legislator\\Templates");
                                        tk = Application.ActiveDocument.Path.ToLower().Contains(legisPath.ToLower());
                                    }
                                    catch { }

                                    if (LegislatorInfoController.ApiController.IsDemoVersion())
                                    {
                                        Application.ActiveWindow.Caption = "Wersja demonstracyjna";
                                    }
                                    else if (LegislatorInfoController.ApiController.IsFreeVersion())
                                    {
                                        Application.ActiveWindow.Caption = "Przeglądarka Aktów Prawnych";
                                    }
                                    else if (!tk)
                                    {
                                        Application.ActiveWindow.Caption = "Niezapisany plik aktu prawnego";
                                    }
                                    else
                                    {
                                        try
                                        {
                                            var info = LegislatorInfoControllerInstance.GetLegislatorInfo(Application.ActiveDocument);
                                            Application.ActiveWindow.Caption = "Szablon - " + info.TemplateInfo.Name;
                                        }
                                        catch
                                        {
                                            Application.ActiveWindow.Caption = "Edycja szablonu";
                                        }
                                    }
                                }
                                else
                                {
                                    // The cleaned caption is read back so the demo and free
                                    // replacements below work on the text actually shown.
                                    Application.ActiveWindow.Caption = winCaption.Remove(".docx", "[Tryb zgodności]").Trim();
                                    winCaption = Application.ActiveWindow.Caption;

                                    if (LegislatorInfoController.ApiController.IsDemoVersion())
                                    {
                                        Application.ActiveWindow.Caption = winCaption.Replace("Legislator Magic", "Wersja demonstracyjna");
                                    }
                                    else if (LegislatorInfoController.ApiController.IsFreeVersion())
                                    {
                                        Application.ActiveWindow.Caption = winCaption.Replace("Legislator Magic", "Przeglądarka Aktów Prawnych");
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SetErrorText(false, "", ex);
            }
        }

        /// <summary>
        /// Ustawia ikone Opcji w zdjęciu i na pasku za pomocą kodu źródłowego
        /// </summary>

        private void SetLegislatorMagicIcon()
        {
            // For each running Word process, the embedded icon resource is written once to a file
            // in the temp folder and reused on later calls. It is then loaded at default size and
            // sent as both the small and big window icon to the process's main window and to a
            // related window. All errors are ignored.
            try
            {
                var WinWordProcess = System.Diagnostics.Process.GetProcessesByName("winword");
                foreach (System.Diagnostics.Process proc in WinWordProcess)
                {
                    var hwnd = proc.MainWindowHandle;

                    string icoPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "LegislatorWordIcon.ico");
                    // The file is only created when missing, so a file already at that path is
                    // loaded as-is.
                    if (!System.IO.File.Exists(icoPath))
                    {
                        using (FileStream fs = new FileStream(icoPath, FileMode.Create))
                        {
                            Resources.LegislatorWordIcon.Save(fs);
                        }
                    }

                    const uint IMAGE_ICON = 0x00000001;
                    const uint LR_LOADFROMFILE = 0x00000010;
                    const uint LR_DEFAULTSIZE = 0x00000040;
                    const int ICON_SMALL = 0;
                    const int ICON_BIG = 1;

                    IntPtr hIcon = LoadImage(IntPtr.Zero, icoPath, IMAGE_ICON, 0, 0, LR_LOADFROMFILE | LR_DEFAULTSIZE);

                    // A zero handle means the icon could not be loaded, and no messages are sent.
                    if (hIcon != IntPtr.Zero)
                    {
                        SendMessage(hwnd, WM_SETICON, ICON_SMALL, hIcon);
                        SendMessage(hwnd, WM_SETICON, ICON_BIG, hIcon);

                        SendMessage(GetWindow(hwnd, 4), WM_SETICON, ICON_SMALL, hIcon);
                        SendMessage(GetWindow(hwnd, 4), WM_SETICON, ICON_BIG, hIcon);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Creates the managers, sets app and attaches the document handler before anything else.
        /// Without document information it hides the ribbon groups and stops. Otherwise it loads
        /// document groups and keys. It attaches events only when a template loaded. If none
        /// loaded, it asks whether to keep the document open and closes the active document unless
        /// the answer is Yes. onInit is cleared on every exit path, and the wait form is hidden in
        /// finally.
        /// </summary>
        public void Init()
        {

            InitializeFields();

            try
            {
                // app is only filled when empty, so a value set earlier is kept.
                if (app is null)
                {
                    app = Application;
                }

                onInit = true;

                AttachDocumentChangedEventHandler(); // attach handler

                if (!LegislatorInfoExists())
                {
                    SetRibbonGroupsVisibility(false, false, false, false, false);
                    onInit = false;
                    return;
                }

                InitDocumentGroups();

                InitKeys();
                if (this.templateLoaded)
                {
                    SetEvents();
                }
                else
                {
                    HideWaitForm();
                    // Any answer other than Yes closes the active document. All three optional
                    // Close arguments are passed as Type.Missing.
                    if (Forms.MessageBox.Show("Nie można załadować funkcji związanych z tworzeniem dokumentów. Jeśli w innym dokumencie trwa generowanie drzewa struktury, zaczekaj aż operacja się zakończy i dopiero otwórz dokument. Czy mimo wszystko chcesz otworzyć dokument?",
                        "Otwieranie dokumentu", Forms.MessageBoxButtons.YesNo) != Forms.DialogResult.Yes)
                    {
                        if (Globals.ThisAddIn.Application.Documents.Count > 0)
                        {
                            object SaveChanges = Type.Missing, OriginalFormat = Type.Missing, RouteDocument = Type.Missing;
                            ((Word._Document)Globals.ThisAddIn.Application.ActiveDocument).Close(ref SaveChanges, ref OriginalFormat, ref RouteDocument);
                        }
                    }
                }
                onInit = false;
            }
            catch (Exception ex)
            {
                HideWaitForm();
                SetErrorText(false, "Wystąpił błąd krytyczny", ex);
                onInit = false;
                return;
            }
            finally
            {
                HideWaitForm();
            }
        }

        /// <summary>
        /// Each call replaces the managers and the info controller with new instances, dropping any
        /// state held by the previous ones.
        /// </summary>
        private void InitializeFields()
        {
            _structureElementManager = new StructureElementsManager();
            _documentManager         = new DocumentManager();
            _attributesManager       = new AttributesManager();
            LegislatorInfoControllerInstance      = new LegislatorInfoControllerImp(LegislatorInfoController.ApiController);
        }

        /// <summary>
        /// Loads the default formatting settings and stores them. They are pushed to the tree only
        /// when one exists.
        /// </summary>
        private void LoadFormattingSettings()
        {
            formattingSettings = FormattingSettings.LoadDefaultSettings();

            if (Tree is not null)
            {
                Tree.WordMain.SetFormattingSettings(formattingSettings);
            }
        }

        private void HideWaitForm()
        {
            try
            {
                // The wait form stays visible when GeoDocument returns true for the active
                // document. Any exception, such as there being no active document, is ignored.
                if (!GeoDocument(app.ActiveDocument))
                {
                    Solmeren.WindowsForms.Splash.WaitForm.Hide();
                }
            }
            catch { }
        }

        private static void ShowWaitFormOnLoad()
        {
            ShowWaitFormOnLoad(null);
        }

        private static void ShowWaitFormOnLoad(string text)
        {
            ShowWaitFormOnLoad(text, 0);
        }

        private static void ShowWaitFormOnLoad(string text, int percent)
        {
            // IsNullOrEmpty is called as an extension method, so a null text reaches it and gets
            // the default startup text. An ellipsis is always appended.
            if (text.IsNullOrEmpty())
                text = "Uruchamianie funkcji Legislator Magic";

            text += "…";
            Solmeren.WindowsForms.Splash.WaitForm.Show("Legislator Magic", text);

            try
            {
                // A failure to set progress is ignored, so the form still shows.
                Solmeren.WindowsForms.Splash.WaitForm.SetProgress(percent);
            }
            catch { }
            // Processes pending window messages so the wait form is drawn before the caller
            // continues its work.
            System.Windows.Forms.Application.DoEvents();
        }
    }
}
