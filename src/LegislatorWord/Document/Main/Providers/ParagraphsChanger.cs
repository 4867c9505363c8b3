/*
 * Re-parses one Word paragraph after an edit and brings the document tree node for that paragraph
 * into line with it. The public overload that takes only a paragraph finds the node by editor id
 * or tree number and passes it to the main ParagraphChanged. The main overload skips unchanged
 * text and first re-parses a node before that asks for it. It then gets the new element from the
 * document element creator and sets, in order, the node's key, level, attachment placement, parent
 * symbol and errors. It returns the paragraph as Word should show it, plus the tree numbers of
 * later paragraphs whose parse may now differ. The tree, the document type and its paragraph
 * number are passed by reference, so nested parses and the caller all see the same updated values.
 */
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Errors;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using LegislatorWord.Document.Main.Providers.Interfaces;
using LegislatorWord.Document.UserControls.Views;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace LegislatorWord.Document.Main.Providers
{
    /// <summary>
    /// Keeps no parse state between calls, only the managers in its fields, so the tree, document
    /// type and error panels come in as parameters on every call.
    /// </summary>
    public class ParagraphsChanger : IParagraphsChanger
    {
        #region FIELDS
        /// <summary>
        /// Managers that the private wrappers below delegate to; they are set once in
        /// InitializeFields and never reassigned in this class.
        /// </summary>
        private IElementLevelManager _elementLevelManager;
        private IStructureElementsManager _structureElementsManager;
        private IDocumentElementCreator _documentElementCreator;
        private IErrorsManager _errorsManager;
        private IParagraphsFormater _paragraphsFormater;
        private IAttributesManager _attributesManager;
        private IAttachmentsManager _attachmentsManager;
        #endregion

        #region constructor
        public ParagraphsChanger()
        {
            // Must run before any parse, because every delegating wrapper dereferences these
            // fields.
            this.InitializeFields();
        }
        
        #endregion

        /// <summary>
        /// Entry point for a paragraph whose node is not yet known: an editor id, when set, is used
        /// before the tree number to find the node. prevNode goes in as null, so the main overload
        /// finds the node before by tree number. withFormatting is written into the caller's own
        /// args object and stays set after the call.
        /// </summary>
        public IWordParagraph ParagraphChanged(IWordParagraph paragraph, out List<int> nextParagraphsToParse,
                                               out bool undefinedElem, ref ITreeElem<IDocumentElement> tree, ref DocumentType documentType,
                                               List<DocumentType> docTypes,
                                               ILErrorPanel formErrorPanel, DocumentGroup documentGroup, ILErrorPanel errorPanel,
                                               ref int documentTypeParagraphNr,
                                               Formatting.IGlobalFormattingSettings formatting, ILTreeView formTree, IParsingArgs args)
        {
            ITreeElem<IDocumentElement> node = null;
            if (paragraph.EditorId.IsNotNull())
                node = tree.GetTreeElemOfEditorId(paragraph.EditorId);
            else
                node = tree.GetTreeElemOfParagraph(paragraph.NrOnTree);
            args.withFormatting = true;
            IWordParagraph result = this.ParagraphChanged(ref node, paragraph, out nextParagraphsToParse,
                                                                            null, out undefinedElem,
                                                                            ref tree, formErrorPanel, documentGroup, ref documentType, docTypes,
                                                                            errorPanel, ref documentTypeParagraphNr, formatting, formTree, args);
            // Gives the result the Word paragraph number of the paragraph that came in; a null
            // result means nothing has to be written back.
            if (result != null)
                result.NrInWord = paragraph.NrInWord;
            return result;
        }

        /// <summary>
        /// Parses one paragraph into its node: picks the structure element from the follow-on
        /// rules of the node before (DocumentElementCreator), puts the element into the node
        /// (SetNodeKey), moves the node to its level (SetNodeLevel), records errors and queues the
        /// following paragraphs whose parse may change. prevNode null means the paragraph before
        /// in the tree (its child when it holds a parent-child element, as in
        /// CreateNewTreeElementOfParagraph). undefinedElem tells that no structure element fits.
        /// Returns the paragraph as it should look in Word (label, text, formatting), or null when
        /// the text did not change and there is nothing to write back.
        /// </summary>
        public IWordParagraph ParagraphChanged(ref ITreeElem<IDocumentElement> node, IWordParagraph paragraph, out List<int> nextParagraphsToParse,
                                               ITreeElem<IDocumentElement> prevNode, out bool undefinedElem,
                                               ref ITreeElem<IDocumentElement> tree, ILErrorPanel formErrorPanel, DocumentGroup documentGroup,
                                               ref DocumentType documentType, List<DocumentType> docTypes, ILErrorPanel errorPanel,
                                               ref int documentTypeParagraphNr, Formatting.IGlobalFormattingSettings formatting,
                                               ILTreeView formTree, IParsingArgs args)
        {
            // The outputs are set before the guard, so even a null return gives an empty list and
            // undefinedElem false.
            nextParagraphsToParse = new List<int>();
            undefinedElem = false;
            if (node == null || paragraph == null || paragraph.TextFromWord == null)
            {
                return null;
            }
            try
            {
                // The node before is the paragraph numbered one lower on the tree; paragraph 1 has
                // none unless the caller passes one.
                int nrOnTree = node.ParagraphNumberOnTree;
                ITreeElem<IDocumentElement> prevNodeOfCreatingElem = prevNode;
                if (prevNodeOfCreatingElem == null && nrOnTree > 1)
                {
                    prevNodeOfCreatingElem = tree.GetTreeElemOfParagraph(nrOnTree - 1);
                }
                // When the node before holds a parent-child element, its child sits on the same
                // tree number and is the element the follow-on rules start from, so the child is
                // used. Example: node 5 holds a parent-child element and its child is also
                // numbered 5; for paragraph 6 that child becomes the node before.
                if (prevNodeOfCreatingElem != null && prevNodeOfCreatingElem.Key.ParentChildStructureElem != null
                    && prevNodeOfCreatingElem.Child != null && prevNodeOfCreatingElem.Child.ParagraphNumberOnTree == prevNodeOfCreatingElem.ParagraphNumberOnTree)
                {
                    prevNodeOfCreatingElem = prevNodeOfCreatingElem.Child;
                }

                // While the level is changing or the paragraph is parsed as a next paragraph,
                // TextChanged reports true without comparing the text.
                bool textChanged = TextChanged(paragraph, node, args.changingLevel, args.parsingAsNextParagraph);
                // Unchanged text outside a new-tree build only stores the current Word paragraph
                // and reports whether the node is already undefined. The null result tells the
                // caller that nothing needs writing.
                if (!textChanged && !args.creatingNewTree)
                {
                    node.Key.ParagraphTextInWord = paragraph.TextFromWord;
                    undefinedElem = node.Key.IsUndefinedElement();
                    return null;
                }

                // A node before that is parsed together with the next one (ParseIfNodeAfterIsParsed)
                // goes first; the nested parse sets parsingDuringRemoving, which stops the recursion.
                if (!args.parsingDuringRemoving && !args.creatingNewTree)
                {
                    ParseNodeBefore(prevNodeOfCreatingElem, paragraph, node, tree, ref documentType, docTypes, formErrorPanel, documentGroup,
                                    errorPanel, ref documentTypeParagraphNr, formatting, formTree, args.checkNoteReferences);
                }

                StructureElement.Levels levelOfNewDocElem;
                int level;
                ITreeElem<IDocumentElement> previousElemOfNewDocumentElem;
                IStructureElement prevNodeWithSyntacticError_correctElem;
                List<IStructureElement> possibleNextStructElems;
                // Besides the elements, the creator gives the node after which the new element
                // goes, its level relative to that node, the correct element when the node before
                // has a syntax error, and the elements allowed after the node before. SetNodeKey
                // reads newDocElems[1] as the child element whenever the first element holds a
                // parent-child element.
                List<IDocumentElement> newDocElems = CreateDocumentElementOfNode(node, prevNodeOfCreatingElem, paragraph, out levelOfNewDocElem, out level,
                    out previousElemOfNewDocumentElem, out prevNodeWithSyntacticError_correctElem, out possibleNextStructElems,
                    documentGroup, tree, documentType, docTypes, args.checkNoteReferences);
                // A null list counts as empty and null entries are dropped, so a result of [null,
                // null] leads into the undefined branch below.
                if (newDocElems == null)
                {
                    newDocElems = new List<IDocumentElement>();
                }
                newDocElems.RemoveAll(e => e == null);

                IDocumentElement newDocElem;
                // Cleared first, so a semantic error element from an earlier parse does not
                // outlive a parse that succeeds.
                node.SemanticErrorElement = null;
                if (newDocElems.Count == 0)
                {
                    // Nothing fits after the node before: the paragraph stays undefined. When it
                    // looks like a unit of another kind (a semantic error element), the error asks
                    // for one of the units allowed here.
                    undefinedElem = true;
                    newDocElem = new DocumentElement(StructureElement.CreateUndefined(documentGroup), "",
                        new EditorRange(paragraph.TextFromWord, args.checkNoteReferences));
                    int startRangeOfNoteAtTheEnd;
                    // The text for the semantic check is built from the paragraph using the
                    // group's footnote and endnote markers; the start of a note at the end is not
                    // needed here.
                    string textToParse = EditorRange.SetText(paragraph.TextFromWord, out startRangeOfNoteAtTheEnd, documentGroup.FootNoteTextBeforeValue,
                        documentGroup.FootNoteTextAfterValue, documentGroup.EndNoteTextBeforeValue, documentGroup.EndNoteTextAfterValue, args.checkNoteReferences);
                    IDocumentElement semanticErrorElem;
                    if (CreateSemanticErrorElement(paragraph.TextFromWord, textToParse, true, out semanticErrorElem, documentGroup, documentType) && semanticErrorElem != null)
                    {
                        node.SemanticErrorElement = semanticErrorElem;
                        // The error names the allowed units, so the user sees which element would
                        // fit at this place, for example two names joined by " lub ".
                        string possible = GetPossibleStructureElemsDescription(possibleNextStructElems);
                        if (!string.IsNullOrEmpty(possible))
                        {
                            newDocElem.ErrorDescription = "Zmień element jednostki redakcyjnej na: " + possible;
                        }
                    }
                    newDocElems.Add(newDocElem);
                }
                else
                {
                    // The first element is the one the node takes; a second one, if present, is
                    // the child element.
                    newDocElem = newDocElems[0];
                }
                // Every element, the child included, gets the current Word text and the node's
                // CreatedAsNextEnter flag, because these elements replace the node's keys further
                // down.
                foreach (IDocumentElement e in newDocElems)
                {
                    e.ParagraphTextInWord = paragraph.TextFromWord;
                    e.TextInWord = paragraph.TextFromWord.Text;
                    e.CreatedAsNextEnter = node.Key.CreatedAsNextEnter;
                }

                if (!undefinedElem)
                {
                    // Fields the user filled in content controls become attributes of the element;
                    // an attribute that creates a root element decides the structure element.
                    if (paragraph.TextFromWord.ContentControls != null && paragraph.TextFromWord.ContentControls.Count > 0)
                    {
                        // Passing false takes all attribute fields, not only user ones. A field
                        // whose symbol the element already has is skipped, so the element's own
                        // attributes win over content controls. A field with no Attribute
                        // definition is always added, because the symbol comparison never matches
                        // it.
                        foreach (IDocAttribute attr in GetUserFields(paragraph.TextFromWord, paragraph.TextFromWord.ContentControls, false, documentType, documentGroup))
                        {
                            if (!newDocElem.Attributes.Any(a => a.Attribute != null && attr.Attribute != null && a.Attribute.Symbol == attr.Attribute.Symbol))
                            {
                                newDocElem.Attributes.Add(attr);
                            }
                        }
                    }
                    if (newDocElem.Attributes.Count > 0)
                    {
                        // May replace the structure element, so it runs before the document type,
                        // attachment and title checks that read that element.
                        CheckAttributteRootElements(newDocElem, documentGroup);
                    }
                    // A document type attribute on this element can switch the shared document
                    // type and records this paragraph's tree number as its source.
                    SetDocumentType(newDocElem, nrOnTree, ref documentType, docTypes, ref documentTypeParagraphNr);
                    SetAttachmentProperties(newDocElem, paragraph.TextFromWord);
                    // Only par and art elements get a leading bracketed title split off their
                    // text.
                    CheckUnitTitle(newDocElem);
                    // CheckUnit may move previousElemOfNewDocumentElem up to an enclosing node
                    // through ref, and the level below then places the element after that node.
                    if (previousElemOfNewDocumentElem != null && previousElemOfNewDocumentElem.Key != null && previousElemOfNewDocumentElem.Parent != null
                        && CheckUnit(ref previousElemOfNewDocumentElem, newDocElem, documentGroup))
                    {
                        // A common part moved to an enclosing enumeration follows the unit it
                        // closes, at that unit's level.
                        levelOfNewDocElem = StructureElement.Levels.zero;
                    }
                }

                // Compared by symbol, not by reference, so a fresh element object with the same
                // symbols is no change. Two null elements, or a null element and one whose symbol
                // is null, also compare equal.
                bool structureElemChanged = SymbolOf(node.Key.StructureElem) != SymbolOf(newDocElem.StructureElem)
                    || SymbolOf(node.Key.ParentChildStructureElem) != SymbolOf(newDocElem.ParentChildStructureElem);
                // An undefined element never counts as a level change, whatever level the node had
                // before.
                bool levelChanged = !undefinedElem && LevelChanged(previousElemOfNewDocumentElem, levelOfNewDocElem, node.GetLevelOfNode());

                // Only a defined element updates the syntax error of the node before; an undefined
                // paragraph leaves that node's error as it was.
                if (prevNodeOfCreatingElem != null && !undefinedElem)
                {
                    // The flag passed on is true exactly when the creator found a correct element
                    // for the node before.
                    SetErrorOfPrevNodeOfCreatingElem(prevNodeOfCreatingElem, prevNodeWithSyntacticError_correctElem,
                        prevNodeWithSyntacticError_correctElem != null, args.creatingNewTree, errorPanel, formTree);
                }

                // The key is set first and the level second. SetNodeKey can insert or remove the
                // child node of a parent-child element, and it starts the list of paragraphs to
                // parse, which SetNextParagraphsToParse adds to later.
                SetNodeKey(node, newDocElems, newDocElem, nrOnTree, structureElemChanged, out nextParagraphsToParse, textChanged,
                           formTree, errorPanel, tree, args);

                SetNodeLevel(node, previousElemOfNewDocumentElem, levelOfNewDocElem, null, undefinedElem, structureElemChanged,
                             ref levelChanged, documentType, tree, documentGroup, formTree, args);

                // When the node's attachment properties call for another level than the node has
                // on the tree, the node is moved under or after the place found. Such a move
                // always counts as a level change, so later paragraphs are queued.
                if (node.Key.AttachmentProperties != null)
                {
                    bool setAsChild;
                    ITreeElem<IDocumentElement> attachmentPlace = SetLevelOfAttachment(tree, node, documentGroup, out setAsChild);
                    if (attachmentPlace != null)
                    {
                        // setAsChild means the place has no child yet, so the node becomes its
                        // first child at a low level; otherwise the node follows the place at the
                        // same level.
                        SetElementLevel(node, setAsChild ? StructureElement.Levels.low : StructureElement.Levels.zero, attachmentPlace, false, tree);
                        levelChanged = true;
                    }
                }

                if (!undefinedElem)
                {
                    // Some elements rename their parent's structure element; this is skipped for
                    // undefined paragraphs.
                    ChangeParentSymbol(node, documentGroup, formTree);
                }
                if (formatting != null)
                {
                    // The settings decide whether structure errors are cleared and whether
                    // multiple spaces are flagged; with no settings, both checks are skipped.
                    SetNodeError(node, formatting);
                }
                // a copy: SetNumberingError adds to the list it is given
                node.Key.SetNumberingError(node, new List<string>(documentGroup.MainHierarchicalRenumberingStructureElemsSymbols), tree);
                // Pushes the node's updated errors to the error panel after the numbering check
                // has run.
                RefreshErrorOnList(node, errorPanel);

                // Adds the tree numbers of later paragraphs whose parse may depend on the new
                // element or level.
                SetNextParagraphsToParse(ref nextParagraphsToParse, node, node.Next, nrOnTree, args.parseNextParagraphs, node.Key.CreatedAsNextEnter,
                                         undefinedElem, structureElemChanged, levelChanged, args.parsingBeforeNewParagraph, tree);

                // Builds the Word paragraph from the node's current key; the global left indent is
                // 0 when no formatting settings are given.
                IWordParagraph result = node.Key.GetWordParagraph(node, tree, documentType, formatting != null ? formatting.GlobalLeftIndent : 0f);
                if (result != null)
                {
                    result.NrOnTree = nrOnTree;
                    result.NrInWord = paragraph.NrInWord;
                    // An editor id set by GetWordParagraph is kept; otherwise the incoming
                    // paragraph's id carries over, so the caller can find the node again.
                    if (result.EditorId == null)
                    {
                        result.EditorId = paragraph.EditorId;
                    }
                    if (args.withFormatting && formatting != null)
                    {
                        SetParagraphFormatting(result, formatting);
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                // Wraps the error with the node's tree number so nested failures name the
                // paragraph. node is not null here, because the guard above already returned for a
                // null node.
                throw new Exception("ParagraphChanged: " + node.ParagraphNumberOnTree.ToString() + " " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Null-safe symbol reader used for the element change comparison.
        /// </summary>
        private static string SymbolOf(IStructureElement structureElement)
        {
            return structureElement == null ? null : structureElement.Symbol;
        }

        /// <summary>
        /// Sprawdza czy w tytule znajdują się dodatkowe znaki nie będące częścią tytułu.
        /// </summary>
        /// <param name="documentElement"></param>
        private void CheckUnitTitle(IDocumentElement documentElement)
        {
            // Any failure, such as a missing base symbol or missing text, is swallowed and leaves
            // the element as it was.
            try
            {
                string baseSymbol = documentElement.StructureElem.GetMainBaseElementSymbol();
                if (baseSymbol == "par" || baseSymbol == "art")
                {
                    string text = documentElement.Text.Text;
                    // TITLE is a bracketed run at the start of the text; TITLESTART is that run
                    // together with any whitespace in front of it. The lazy ".*?" stops at the first closing
                    // bracket.
                    Regex regex = new Regex(@"^(?<TITLESTART>\s*(?<TITLE>\[.*?\])).*");
                    Match match = regex.Match(text);
                    if (match.Success)
                    {
                        // Example: the text "  [Title] rest" with StartRangeOfText 10 gives TITLE
                        // "[Title]" and a TITLESTART of length 9. The title range then starts at
                        // 10, the text starts at 19, and the text length drops by 9.
                        documentElement.Text.StartRangeOfUnitTitle = documentElement.Text.StartRangeOfText;
                        documentElement.Text.MainUnitTitle = match.Groups["TITLE"].Value;
                        documentElement.Text.StartRangeOfText = documentElement.Text.StartRangeOfText + match.Groups["TITLESTART"].Value.Length;
                        documentElement.Text.LengthOfText = documentElement.Text.LengthOfText - match.Groups["TITLESTART"].Value.Length;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Sprawdza czy element leży w obszarze elementu unitarnego (ust, po ustępie, lit, tiret, punkt)
        /// </summary>
        /// <param name="previousElem"></param>
        /// <param name="documentElement"></param>
        /// <param name="dGroup"></param>
        /// <returns></returns>
        private bool CheckUnit(ref ITreeElem<IDocumentElement> previousElem, IDocumentElement documentElement, DocumentGroup dGroup)
        {
            // Only the two dot common parts are reconsidered. They change only when the
            // paragraph's indent (first line plus left indent) is smaller than the element before,
            // which places the paragraph outside the current list, closing an enclosing one.
            string elemSymbol = documentElement.StructureElem.GetMainBaseElementSymbol();
            if (elemSymbol == "lit_czesc_wpolna_kropka" ||
                elemSymbol == "tiret_czesc_wpolna_kropka")
            {
                // Case lit: the lit's parent must be the last node of its kind, with no next node
                // or a next node of another base symbol. If the paragraph also sits left of the
                // lit, the element becomes pkt_czesc_wpolna_wylicz and attaches after the lit's
                // parent. Example: a lit indented 36 and a paragraph indented 18 give 18 < 36, so
                // the element is switched.
                if (elemSymbol == "lit_czesc_wpolna_kropka" && previousElem.Key.StructureElem.GetMainBaseElementSymbol() == "lit")
                {
                    if (previousElem.Parent.Next.IsNull() || (previousElem.Parent.Next.IsNotNull() && previousElem.Parent.Next.Key.StructureElem.GetMainBaseElementSymbol() != previousElem.Parent.Key.StructureElem.GetMainBaseElementSymbol()))
                    {
                        float left = documentElement.ParagraphTextInWord.FirstLineIndent + documentElement.ParagraphTextInWord.LeftIndent;
                        float right = previousElem.Key.ParagraphTextInWord.FirstLineIndent + previousElem.Key.ParagraphTextInWord.LeftIndent;
                        if (left < right)
                        {
                            documentElement.StructureElem = this.GetStructureElement(dGroup, "pkt_czesc_wpolna_wylicz");
                            previousElem = previousElem.Parent;
                            return true;
                        }
                    }
                }
                // Case tiret: a paragraph left of the tiret closes either the pkt two levels up,
                // or, failing that, the tiret's parent as lit_czesc_wpolna_kropka.
                if (elemSymbol == "tiret_czesc_wpolna_kropka" && previousElem.Key.StructureElem.GetMainBaseElementSymbol() == "tiret")
                {
                    if (previousElem.Parent.Next.IsNull() || (previousElem.Parent.Next.IsNotNull() && previousElem.Parent.Next.Key.StructureElem.GetMainBaseElementSymbol() == "lit_czesc_wpolna_kropka" || previousElem.Parent.Next.Key.StructureElem.GetMainBaseElementSymbol() == "pkt_czesc_wpolna_wylicz"))
                    {
                        float left = documentElement.ParagraphTextInWord.FirstLineIndent + documentElement.ParagraphTextInWord.LeftIndent;
                        float right = previousElem.Key.ParagraphTextInWord.FirstLineIndent + previousElem.Key.ParagraphTextInWord.LeftIndent;
                        if (left < right)
                        {
                            if (previousElem.Parent.Parent.IsNotNull())
                            {
                                ITreeElem<IDocumentElement> pointElem = previousElem.Parent.Parent;
                                if (pointElem.Key.StructureElem.GetMainBaseElementSymbol() == "pkt")
                                {
                                    if (pointElem.Next == null || (pointElem.Next.IsNotNull() && pointElem.Next.Key.StructureElem.GetMainBaseElementSymbol() == "pkt_czesc_wpolna_wylicz"))
                                    {
                                        // The pkt is chosen only when the paragraph is also left
                                        // of the tiret's parent. Example: tiret 54, its parent 36,
                                        // paragraph 18 gives 18 < 36, so the pkt is closed.
                                        float dashRight = previousElem.Parent.Key.ParagraphTextInWord.FirstLineIndent + previousElem.Parent.Key.ParagraphTextInWord.LeftIndent;
                                        if (left < dashRight)
                                        {
                                            documentElement.StructureElem = this.GetStructureElement(dGroup, "pkt_czesc_wpolna_wylicz");
                                            previousElem = previousElem.Parent.Parent;
                                            return true;
                                        }
                                    }
                                }
                            }
                            documentElement.StructureElem = this.GetStructureElement(dGroup, "lit_czesc_wpolna_kropka");
                            previousElem = previousElem.Parent;
                            return true;
                        }
                    }
                }
            }
            // false leaves both previousElem and the element unchanged.
            return false;
        }

        /// <summary>
        /// Ustawia dane błędu węzła drzewa.
        /// </summary>
        /// <param name="node"></param>
        /// <returns>true - gdy dane błędu zostały zmienione.</returns>
        private bool SetNodeError(ITreeElem<IDocumentElement> node, Formatting.IGlobalFormattingSettings formatting)
        {
            // Returns whether the node's error data changed. With AllowUnitText set, a structure
            // error is removed.
            bool treeChanged = false;
            if (node.Key.Error.IsNotNull() && node.Key.Error.Type == ErrorType.structure && formatting.AllowUnitText)
            {
                node.Key.Error = null;
                treeChanged = true;
            }
            if (formatting.AnalyzeMultiSpaces)
            {
                // Inside an attachment marked Island, multiple spaces are not an error: the flag
                // is set to false and the method returns at once.
                ITreeElem<IDocumentElement> attachmentElem = node.GetFirstParentOfTypes(new List<string>() { "zalacznik", "zalacznik_zalacznika" });
                if (attachmentElem.IsNotNull())
                {
                    IAttachmentProperties lawAttPropertis = attachmentElem.Key.AttachmentProperties;
                    if (lawAttPropertis.IsNotNull() && lawAttPropertis.Island)
                    {
                        node.Key.MultiSpacesError = false;
                        return true;
                    }
                }
                try
                {
                    // Flags a double space, a leading space except in elements whose symbol
                    // contains podpis, a leading tab, or a vertical tab in a unit element. A
                    // missing text or symbol is swallowed by the catch.
                    if (node.Key.ParagraphTextInWord.Text.Contains("  ") ||
                        (node.Key.ParagraphTextInWord.Text.StartsWith(" ") && !node.Key.StructureElem.Symbol.ToLower().Contains("podpis")) ||
                        node.Key.ParagraphTextInWord.Text.StartsWith("\t") || node.Key.ParagraphTextInWord.Text.Contains("\v") && node.Key.StructureElem.IsUnit)
                    {
                        node.Key.MultiSpacesError = true;
                        treeChanged = true;
                    }
                }
                catch { }
            }
            return treeChanged;
        }

        /// <summary>
        /// Ustawia wlaściwości załącznika na element drzewa.
        /// </summary>
        /// <param name="tree">Drzewo.</param>
        /// <param name="node">Węzeł drzewa.</param>
        /// <param name="docGroup">Grupa dokumentu.</param>
        private ITreeElem<IDocumentElement> SetLevelOfAttachment(ITreeElem<IDocumentElement> tree, ITreeElem<IDocumentElement> node, DocumentGroup docGroup, out bool setAsChild)
        {
            // Returns the node to place the attachment against, or null when its tree level
            // already matches. Level 0 in the properties means zalacznik and any other level means
            // zalacznik_zalacznika, and the structure element is switched to match before the
            // search.
            IAttachmentProperties properties = node.Key.AttachmentProperties;
            setAsChild = false;
            int currentLevel = node.GetLevelOfNode();
            if (properties.IsNotNull() && properties.Level != currentLevel)
            {
                if (properties.Level == 0)
                {
                    if (node.Key.StructureElem.Symbol != "zalacznik")
                        node.Key.StructureElem = this.GetStructureElement(docGroup, "zalacznik");
                }
                else
                {
                    if (node.Key.StructureElem.Symbol != "zalacznik_zalacznika")
                        node.Key.StructureElem = this.GetStructureElement(docGroup, "zalacznik_zalacznika");
                }
                // Moving up: the nearest ancestor at the target level is returned and the node
                // goes after it at the same level. Example: a node at level 3 with properties
                // level 1 returns its level 1 ancestor.
                if (properties.Level < currentLevel)
                {
                    #region Ustawiamy załącznik jako rodzić najbliższego węzła odpowiedniego poziomu
                    foreach (ITreeElem<IDocumentElement> parNode in node.GetAllParentsOfNode())
                    {
                        if (parNode.GetLevelOfNode() == properties.Level)
                        {
                            return parNode;
                        }
                    }
                    #endregion
                }
                else
                {
                    #region Ustawiamy załącznik jako element po najbliższym węźle odpowiedniego poziomu
                    // Moving down starts from the nearest attachment before the node. If that
                    // attachment is one level above the target, the node becomes its first child
                    // when it has none, or follows the last of its children. Otherwise the nearest
                    // ancestor of that attachment at the target level is used.
                    ITreeElem<IDocumentElement> elemAsNode = node.GetFirstNodeBeforeOfSymbol(new List<string>(){ "zalacznik", "zalacznik_zalacznika" }, tree);
                    if (elemAsNode.IsNotNull() && elemAsNode.GetLevelOfNode() == properties.Level - 1)
                    {
                        if (elemAsNode.Child.IsNull())
                        {
                            setAsChild = true;
                            return elemAsNode;
                        }
                        else
                            return elemAsNode.Child.GetLastNextElemOfNode();
                    }
                    else if (elemAsNode.IsNotNull())
                    {
                        foreach (ITreeElem<IDocumentElement> parNode in elemAsNode.GetAllParentsOfNode())
                        {
                            if (parNode.GetLevelOfNode() == properties.Level)
                            {
                                return parNode;
                            }
                        }
                    }
                    #endregion
                }
            }
            return null;
        }

        /// <summary>
        /// Depth-first search over the tree view's nodes: each node is checked before its children,
        /// and the first tree element at the given level is returned, or null.
        /// </summary>
        private ITreeElem<IDocumentElement> FindNodeOfLevel(TreeNodeCollection nodes, int level)
        {
            foreach (TreeNode node in nodes)
            {
                ITreeElem<IDocumentElement> treeElem = node.Tag as ITreeElem<IDocumentElement>;
                if (treeElem.IsNotNull() && treeElem.GetLevelOfNode() == level)
                    return treeElem;
                ITreeElem<IDocumentElement> childTreeElem = this.FindNodeOfLevel(node.Nodes, level);
                if (childTreeElem.IsNotNull())
                    return childTreeElem;
            }
            return null;
        }

        /// <summary>
        /// Ustawia dodatkowe właściwości załącznika.
        /// Właściwości te są niezbędne do wyizolowania zaznaczęnia załącznika.
        /// </summary>
        /// <param name="newDocElem"></param>
        /// <param name="range"></param>
        private void SetAttachmentProperties(IDocumentElement newDocElem, IParagraphTextInEditor range)
        {
            try
            {
                // Only zalacznik and zalacznik_zalacznika elements get attachment properties, read
                // from the paragraph's range; a failure leaves them unset.
                if (newDocElem.StructureElem.Symbol == "zalacznik" || newDocElem.StructureElem.Symbol == "zalacznik_zalacznika")
                {
                    IEditorContentControl cControl;
                    newDocElem.AttachmentProperties = _attachmentsManager.GetPropertiesOfAttachment(null, null, null, range, out cControl);
                }
            }
            catch { }
        }

        private void InitializeFields()
        {
            // Each changer creates its own set of managers.
            this._elementLevelManager = new ElementLevelManager();
            this._structureElementsManager = new StructureElementsManager();
            this._documentElementCreator = new DocumentElementCreator();
            this._errorsManager = new ErrorsManager();
            this._paragraphsFormater = new ParagraphsFormater();
            this._attributesManager = new AttributesManager();
            this._attachmentsManager = new AttachmentsManager();
        }

        private void SetParagraphFormatting(IWordParagraph par, Formatting.IGlobalFormattingSettings formatting)
        {
            // Applies the global formatting settings to the outgoing paragraph; ParagraphChanged
            // calls it only when withFormatting is set and settings exist.
            this._paragraphsFormater.SetParagraphFormatting(par, formatting);
        }

        private void ParseNodeBefore(ITreeElem<IDocumentElement> prevNode, IWordParagraph nodeParagraph,
                                     ITreeElem<IDocumentElement> node,
                                     ITreeElem<IDocumentElement> tree,
                                     ref DocumentType documentType,
                                     List<DocumentType> docTypes,
                                     ILErrorPanel formErrorPanel, DocumentGroup documentGroup, ILErrorPanel errorPanel,
                                     ref int documentTypeParagraphNr, Formatting.IGlobalFormattingSettings formatting, ILTreeView formTree, bool checkNoteReferences)
        {
            try
            {
                // Jeżeli poprzedni węzeł w swoim pojęciu powinien zostać sparsowany razem z następnym to należy go sparsować przed sparsowaniem właściwego węzła.
                // Następuje to w przypadku zmiany elementu na naglowek_czesc_ogolna lub koniec_czesc_wspolna, ponieważ nie mogą one należeć do węzłów o kolejnych numerach.
                if (prevNode != null && prevNode.Key.StructureElem.ParseIfNodeAfterIsParsed)
                {
                    // The node before is rebuilt as a Word paragraph from its stored text and tree
                    // and Word numbers. It is re-parsed through the public overload, which finds
                    // its node again.
                    WordParagraph parBefore = new WordParagraph(prevNode.Key.ParagraphTextInWord, prevNode.ParagraphNumberOnTree, prevNode.ParagraphNumberInWord);
                    List<int> nextParagraphsToParse;
                    bool undefinedElem;
                    IStructureElement currentPrevNodeStructureElem = prevNode.Key.StructureElem;
                    // parsingDuringRemoving keeps the nested parse from calling ParseNodeBefore
                    // again. The same args object is reused for the second parse below.
                    IParsingArgs args = new ParsingArgs();
                    args.checkNoteReferences = checkNoteReferences;
                    args.parseNextParagraphs = true;
                    args.parsingBeforeNewParagraph = false;
                    args.changingLevel = false;
                    args.parsingAsNextParagraph = false;
                    args.parsingDuringRemoving = true;
                    this.ParagraphChanged(parBefore, out nextParagraphsToParse, out undefinedElem, ref tree, ref documentType, docTypes, formErrorPanel,
                                          documentGroup, errorPanel, ref documentTypeParagraphNr, formatting, formTree, args);
                    if (prevNode.Key.StructureElem != currentPrevNodeStructureElem)//Jeżeli po sparsowaniu poprzedniego elementu został zmieniony jego element to należy jeszcze raz sparsować(ponownie), ponieważ zmiana elementu poprzedniego elementu mogła spowodować błędne zaidentyfikowanie tego parsowanego.
                    {
                        //Nie wykonujemy poniższego kodu jeżeli zarówno wcześniejsza jak i obecna struktura należy do czesci_wspolnej np litery i lit_cz_wspolna.
                        if (!(prevNode.Key.StructureElem.Symbol.ToLower().Contains("czesc_wpolna") && currentPrevNodeStructureElem.Symbol.ToLower().Contains("czesc_wpolna")))
                        {
                            this.RefreshErrorOnList(prevNode, errorPanel);
                            // The current paragraph is parsed in full here without recursing; the
                            // outer call then carries on and parses it once more with its own
                            // arguments.
                            this.ParagraphChanged(nodeParagraph, out nextParagraphsToParse, out undefinedElem, ref tree, ref documentType, docTypes, formErrorPanel, documentGroup,
                                                  errorPanel, ref documentTypeParagraphNr, formatting, formTree, args);
                            this.RefreshErrorOnList(node, errorPanel);
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Decides whether a paragraph has to be parsed again. Equal text still counts as changed
        /// when the node was created by Enter and the text is only "\r", when a new attribute was
        /// created, or when the text is a binary file.
        /// </summary>
        private bool TextChanged(IWordParagraph paragraph, ITreeElem<IDocumentElement> node, bool changingLevel, bool parsingAsNextParagraph)
        {
            try
            {
                bool textChanged = true;
                if (!changingLevel && !parsingAsNextParagraph)
                {
                    try
                    {
                        // If the comparison throws, textChanged keeps its starting value of true,
                        // so a failure forces a parse.
                        textChanged = paragraph.TextFromWord.Text != node.Key.TextInWord;
                        if (!textChanged && node.Key.CreatedAsNextEnter && paragraph.TextFromWord.Text == "\r")
                            textChanged = true;
                    }
                    catch { }
                }// jeżeli zmienia się poziom węzła lub paragraph był parsowany jako następny to zmieniony został tekst nie jest sprawxdzany.)
                if (!textChanged)
                {
                    textChanged = paragraph.NewAttributeCreated;
                    if (!textChanged)
                    {
                        try
                        {
                            textChanged = paragraph.TextFromWord.BinaryFile;
                        }
                        catch { }
                    }
                }
                return textChanged;
            }
            catch (Exception ex)
            {
                throw new Exception("TextChanged: " + node.ParagraphNumberOnTree.ToString() + " " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Stores on the node before whether it has a syntax error and what its correct element is.
        /// When the flag turns false on a parent-child node, the parent's error and correct element
        /// are cleared too.
        /// </summary>
        private void SetErrorOfPrevNodeOfCreatingElem(ITreeElem<IDocumentElement> prevNodeOfCreatingElem,
                                                      IStructureElement prevNodeWithSyntacticError_correctElem,
                                                      bool prevNodeWithSemanticError, bool creatingNewTree, ILErrorPanel errorPanel,
                                                      ILTreeView formTree)
        {
            try
            {
                if (prevNodeOfCreatingElem != null)
                {
                    prevNodeOfCreatingElem.Key.SyntacticError_CorrectElement = prevNodeWithSyntacticError_correctElem;
                    if (prevNodeOfCreatingElem.Key.SyntacticError != prevNodeWithSemanticError)
                    {
                        prevNodeOfCreatingElem.Key.SyntacticError = prevNodeWithSemanticError;
                        if (!prevNodeWithSemanticError && prevNodeOfCreatingElem.Key.ParentChildStructureElem != null && prevNodeOfCreatingElem.Parent != null)
                        {
                            prevNodeOfCreatingElem.Parent.Key.SyntacticError = false;
                            prevNodeOfCreatingElem.Parent.Key.SyntacticError_CorrectElement = null;
                        }
                        if (!creatingNewTree)
                            this.FormTreeRefreshNode(prevNodeOfCreatingElem, formTree);
                        try
                        {
                            // Assigning the key to itself runs the Key setter again after the
                            // error fields have changed.
                            prevNodeOfCreatingElem.Key = prevNodeOfCreatingElem.Key;
                            errorPanel.RefreshError(prevNodeOfCreatingElem);
                        }
                        catch { }
                    }
                    else
                    {
                        // The flag did not change: the values are still rewritten, and the form
                        // tree and error panel are refreshed only outside a new-tree build.
                        prevNodeOfCreatingElem.Key.SyntacticError = prevNodeWithSemanticError;
                        prevNodeOfCreatingElem.Key.SyntacticError_CorrectElement = prevNodeWithSyntacticError_correctElem;
                        prevNodeOfCreatingElem.Key = prevNodeOfCreatingElem.Key;
                        if (!creatingNewTree)
                        {
                            this.FormTreeRefreshNode(prevNodeOfCreatingElem, formTree);
                            try
                            {
                                errorPanel.RefreshError(prevNodeOfCreatingElem);
                            }
                            catch { }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("SetErrorOfPrevNodeOfCreatingElem: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// The first creating-attribute element, in group order, whose creating symbol matches any
        /// attribute of the element replaces the structure element; the return value tells whether
        /// that happened. An attribute with no Attribute definition throws, and the error is
        /// rethrown with the method name.
        /// </summary>
        private bool CheckAttributteRootElements(IDocumentElement newDocElem, DocumentGroup documentGroup)
        {
            try
            {
                foreach (IStructureElement elem in documentGroup.CreatingAttributeElements)
                {
                    foreach (IDocAttribute attr in newDocElem.Attributes)
                    {
                        if (attr.Attribute.Symbol == elem.CreatingAttributeSymbol)
                        {
                            newDocElem.StructureElem = elem;
                            return true;
                        }
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                throw new Exception("CheckAttributteRootElements: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// The first document type attribute with a non-empty trimmed value that matches a type
        /// name, ignoring case, is used. Example: a value " Abc " matches a type named "abc".
        /// </summary>
        private void SetDocumentType(IDocumentElement docElem, int paragraphNrOnTree, ref DocumentType documentType, List<DocumentType> docTypes, ref int documentTypeParagraphNr)
        {
            try
            {
                DocumentType docType = null;
                if (docElem != null)
                {
                    foreach (IDocAttribute attr in docElem.Attributes)
                    {
                        if (attr.Attribute.DocumentTypeAttribute)
                        {
                            string docTypeSymbol = attr.Value.Trim();
                            if (!string.IsNullOrEmpty(docTypeSymbol))
                            {
                                foreach (DocumentType currDocType in docTypes)
                                {
                                    if (currDocType.Name.ToLower() == docTypeSymbol.ToLower())
                                    {
                                        docType = currDocType;
                                        break;
                                    }
                                }
                            }
                        }
                        if (docType != null)
                            break;
                    }
                    if (docType != null)
                    {
                        // The shared type is replaced, with its DocumentTypeAttribute cleared,
                        // only when its symbol differs. The paragraph number is updated on every
                        // match, so the last paragraph parsed with such an attribute owns it.
                        if (documentType == null || (documentType != null && documentType.Symbol.ToLower() != docType.Symbol.ToLower()))
                        {
                            documentType = docType;
                            documentType.DocumentTypeAttribute = null;
                        }
                        documentTypeParagraphNr = paragraphNrOnTree;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("SetDocumentType: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Removes duplicates by base element, or by the element itself when it has none, keeps
        /// first-seen order and joins names with " lub ". Example: A, B and C where B's base is A
        /// give "A lub C" by name. An empty list gives an empty string, which skips the error text.
        /// </summary>
        private string GetPossibleStructureElemsDescription(List<IStructureElement> possibleNextStructElems)
        {
            string structElemsDescription = "";
            List<IStructureElement> structElemsForDescription = new List<IStructureElement>();
            foreach (IStructureElement structElem in possibleNextStructElems)
            {
                IStructureElement elem = structElem.MainBaseStructureElem;
                if (elem == null)
                    elem = structElem;
                if (!structElemsForDescription.Contains(elem))
                {
                    structElemsForDescription.Add(elem);
                    structElemsDescription += (structElemsDescription == "" ? "" : " lub ") + elem.Name;
                }
            }
            return structElemsDescription;
        }

        /// <summary>
        /// For each rule, the parent matches by symbol, or also by base symbol when the rule asks
        /// for that. A matching parent that is not already on the new symbol gets that structure
        /// element and is redrawn. Rules run in order on the same parent, so a later rule sees a
        /// symbol set by an earlier one.
        /// </summary>
        private void ChangeParentSymbol(ITreeElem<IDocumentElement> node, DocumentGroup documentGroup, ILTreeView formTree)
        {
            try
            {
                if (node.Key.StructureElem.ChangeParentSymbols.Count > 0 && node.Parent != null)
                {
                    ITreeElem<IDocumentElement> nodeParent = node.Parent;
                    foreach (IChangeElement changeElem in node.Key.StructureElem.ChangeParentSymbols)
                    {
                        bool currentSymbolConformity = false;
                        if (changeElem.GetBaseStructureElementSymbol)
                        {
                            if (nodeParent.Key.StructureElem.BaseElementSymbol == changeElem.CurrentStructureElementSymbol ||
                                nodeParent.Key.StructureElem.Symbol == changeElem.CurrentStructureElementSymbol)
                            {
                                currentSymbolConformity = true;
                            }
                        }
                        else if (nodeParent.Key.StructureElem.Symbol == changeElem.CurrentStructureElementSymbol)
                        {
                            currentSymbolConformity = true;
                        }
                        if (currentSymbolConformity && nodeParent.Key.StructureElem.Symbol != changeElem.NewStructureElementSymbol)
                        {
                            nodeParent.Key.StructureElem = this.GetStructureElement(documentGroup, changeElem.NewStructureElementSymbol);
                            this.FormTreeRefreshNode(nodeParent, formTree);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("ChangeParentSymbol: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Puts the new element into the node and keeps the child node of parent-child elements in
        /// step with it. There are three cases: the new element is parent-child, the old one was
        /// and the new one is not, or neither is. endCharsChanged is true only when SpecialEndChar
        /// goes from null to set or from set to null.
        /// </summary>
        private void SetNodeKey(ITreeElem<IDocumentElement> node, List<IDocumentElement> newDocElems,
                                IDocumentElement newDocElem, int newNodeParagraphNrOnTree,
                                bool structureElemChanged, out List<int> nextParagraphsToParse, bool textChanged,
                                ILTreeView formTree, ILErrorPanel errorPanel, ITreeElem<IDocumentElement> tree, IParsingArgs args)
        {
            nextParagraphsToParse = new List<int>();
            try
            {
                bool endCharsChanged = false;
                if ((node.Key.SpecialEndChar == null && newDocElem.SpecialEndChar != null) || (node.Key.SpecialEndChar != null && newDocElem.SpecialEndChar == null))
                    endCharsChanged = true;
                if (newDocElem.ParentChildStructureElem != null)
                {
                    if (structureElemChanged)
                    {
                        // Becoming parent-child: a new child node with the same tree and Word
                        // numbers is inserted under the node, and the node's old children move
                        // under it. Outside a new-tree build the oldest ancestor is queued, so the
                        // whole subtree is parsed again from its top.
                        ITreeElem<IDocumentElement> currentChildNode = node.Child;
                        if (node.Key.ParentChildStructureElem == null)
                        {
                            node.Key = newDocElem;
                            TreeElem<IDocumentElement> newChild = new TreeElem<IDocumentElement>(newDocElems[1], newNodeParagraphNrOnTree);
                            newChild.ParagraphNumberInWord = node.ParagraphNumberInWord;
                            node.Child = newChild;
                            newChild.Child = currentChildNode;
                            if (currentChildNode != null)
                                currentChildNode.SetParentOfNodeAndNextNodes(newChild);
                            if (!args.creatingNewTree)
                            {
                                ITreeElem<IDocumentElement> oldestElement = node.GetTheOldestElement();
                                if (oldestElement != null)
                                    nextParagraphsToParse.Add(oldestElement.ParagraphNumberOnTree);
                            }
                        }
                        else
                        {
                            // From one parent-child element to another: the existing child node
                            // keeps its place and only takes the new child element.
                            node.Key = newDocElem;
                            if (currentChildNode != null)
                            {
                                currentChildNode.Key = newDocElems[1];
                                try
                                {
                                    errorPanel.RefreshError(currentChildNode);
                                }
                                catch { }
                            }
                        }
                    }
                    else
                    {
                        // Same structure element: both keys are replaced, and the form tree is
                        // redrawn only when args asks for drawing.
                        node.Key = newDocElem;
                        if (args.drawTreeOnForm)
                            this.FormTreeRefreshNode(node, formTree);
                        if (node.Child != null)
                        {
                            node.Child.Key = newDocElems[1];
                            try
                            {
                                errorPanel.RefreshError(node.Child);
                            }
                            catch { }
                            if (args.drawTreeOnForm)
                                this.FormTreeRefreshNode(node.Child, formTree);
                        }
                    }
                }
                else if (structureElemChanged)
                {
                    // Ustawia rodziców elementów podrzędnych dla starego rodzica, gdy poprzednio rodzic posiadał znaki podrzędne
                    if (node.Key.ParentChildStructureElem != null)
                    {
                        ITreeElem<IDocumentElement> currentChildNode = node.Child;
                        if (currentChildNode != null)
                        {
                            ITreeElem<IDocumentElement> childOfChildNode = currentChildNode.Child;
                            ITreeElem<IDocumentElement> nextOfCurrentChildNode = currentChildNode.Next;
                            // Dropping parent-child removes the child node that held the child
                            // element. Example: node, child C with next D, grandchildren G1 and G2
                            // becomes node with children G1, G2, D, all re-parented to the node.
                            // With no grandchildren, D simply becomes the node's child.
                            if (childOfChildNode == null)
                            {
                                node.Child = nextOfCurrentChildNode;//koniec node.ch.ch ustawione do node.ch.next
                            }
                            else
                            {
                                ITreeElem<IDocumentElement> lastNextOfChildOfChildNode = childOfChildNode.GetLastNextElemOfNode();
                                node.Child = childOfChildNode;
                                lastNextOfChildOfChildNode.Next = nextOfCurrentChildNode;
                                childOfChildNode.SetParentOfNodeAndNextNodes(node);
                            }
                            node.Key = newDocElem;
                            tree.ClearNode(currentChildNode);//koniec usunęło node.ch z tree i klucz node ustawione na podany parametr
                            if (!args.creatingNewTree)
                            {
                                ITreeElem<IDocumentElement> theOldestElement = node.GetTheOldestElement();
                                if (theOldestElement != null)
                                    nextParagraphsToParse.Add(theOldestElement.ParagraphNumberOnTree);
                            }
                        }
                    }
                    else
                    {
                        // Another element with no child: only the key changes, and the form tree
                        // is redrawn when the text changed.
                        node.Key = newDocElem;
                        if (textChanged)
                            this.FormTreeRefreshNode(node, formTree);
                    }
                }
                else
                {
                    node.Key = newDocElem;
                    if (textChanged)
                        this.FormTreeRefreshNode(node, formTree);
                }
                // Written on every path, so a value left from an earlier parse is overwritten.
                node.EndCharsChanged = endCharsChanged;
                try
                {
                    errorPanel.RefreshError(node);
                }
                catch { }
            }
            catch (Exception ex)
            {
                throw new Exception("SetNodeKey: " + ex.Message, ex);
            }
        }

        private void FormTreeRefreshNode(ITreeElem<IDocumentElement> node, ILTreeView formTree)
        {
            // The form tree can be null, for parses that run without a view.
            if (formTree.IsNotNull())
            {
                formTree.RefreshNode(node);
            }
        }

        private void SetNodeLevel(ITreeElem<IDocumentElement> node, ITreeElem<IDocumentElement> previousElemOfNewDocumentElem, StructureElement.Levels levelOfNewDocElem,
                                  IStructureElement parentMainStructElem, bool undefinedElem, bool structureElemChanged, ref bool levelChanged, DocumentType documentType,
                                  ITreeElem<IDocumentElement> tree, DocumentGroup documentGroup, ILTreeView formTree, IParsingArgs args)
        {
            // parentMainStructElem is always null when called from this class.
            _elementLevelManager.SetNodeLevel(node, previousElemOfNewDocumentElem, levelOfNewDocElem,
                                            parentMainStructElem, undefinedElem, structureElemChanged, ref levelChanged, documentType, tree, documentGroup, formTree, args);
        }

        /// <summary>
        /// Adds tree numbers to the list SetNodeKey started, without duplicates. The paragraph
        /// right after is queued only when the caller asked for next paragraphs, that paragraph
        /// exists, the element or level changed, and the parse is not running before a new
        /// paragraph. Example: node 7 with a changed level queues 8.
        /// </summary>
        private void SetNextParagraphsToParse(ref List<int> nextParagraphsToParse, ITreeElem<IDocumentElement> node, ITreeElem<IDocumentElement> nextOfNode, int newNodeParagraphNrOnTree,
                                              bool parseNextParagraphs, bool createdAsNextEnter, bool undefinedElem, bool structureElemChanged,
                                              bool levelChanged, bool parsingBeforeNewParagraph, ITreeElem<IDocumentElement> tree)
        {
            try
            {
                int nextParagraphNrOnTree = 0;
                bool parseNextParagraphsRequested = parseNextParagraphs;
                if (parseNextParagraphs && tree.GetTreeElemOfParagraph(newNodeParagraphNrOnTree + 1) != null)
                    nextParagraphNrOnTree = newNodeParagraphNrOnTree + 1;

                parseNextParagraphs = structureElemChanged || levelChanged;
                if (parseNextParagraphs && parseNextParagraphsRequested && nextParagraphNrOnTree > 0 && !parsingBeforeNewParagraph)
                {
                    if (!nextParagraphsToParse.Contains(nextParagraphNrOnTree))
                        nextParagraphsToParse.Add(nextParagraphNrOnTree);
                }
                int nearestInvalidElemAfterNrOnTree = 0;
                if (nextOfNode != null)
                {
                    // When only the level changed, the node's next sibling is queued; the test
                    // against 0 passes for any positive tree number.
                    if (nextOfNode.ParagraphNumberOnTree > nearestInvalidElemAfterNrOnTree && !structureElemChanged && levelChanged)
                    {
                        if (!nextParagraphsToParse.Contains(nextOfNode.ParagraphNumberOnTree))
                            nextParagraphsToParse.Add(nextOfNode.ParagraphNumberOnTree);
                    }
                }
                // If any node from GetNextElems is undefined, a change of element or level also
                // queues the next sibling, because it may now fit.
                List<ITreeElem<IDocumentElement>> nextElems = node.GetNextElems();
                bool undefElemAfterNode = false;
                foreach (ITreeElem<IDocumentElement> currElem in nextElems)
                {
                    if (currElem.Key.IsUndefinedElement())
                    {
                        undefElemAfterNode = true;
                        break;
                    }
                }
                if (undefElemAfterNode)
                {
                    if ((structureElemChanged || levelChanged) && nextOfNode != null)
                    {
                        if (!nextParagraphsToParse.Contains(nextOfNode.ParagraphNumberOnTree))
                            nextParagraphsToParse.Add(nextOfNode.ParagraphNumberOnTree);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("SetNextParagraphsToParse: " + node.ParagraphNumberOnTree.ToString() + ex.Message, ex);
            }
        }

        /// <summary>
        /// Reads attribute fields from content controls that have both text and tag and whose tag
        /// contains attr_field_ in all lower or all upper case. onlyUserFields also requires _user
        /// or _USER. Controls for which no attribute is found are skipped.
        /// </summary>
        private List<IDocAttribute> GetUserFields(IParagraphTextInEditor editorRange, List<IEditorContentControl> cControls, bool onlyUserFields,
                                                  DocumentType documentType, DocumentGroup documentGroup)
        {
            List<IDocAttribute> userFields = new List<IDocAttribute>();
            try
            {
                foreach (IEditorContentControl cControl in cControls)
                {
                    if (cControl.Text != null && cControl.Tag != null)
                    {
                        if (cControl.Tag.Contains("attr_field_".ToLower()) || cControl.Tag.Contains("attr_field_".ToUpper()))
                        {
                            if (!onlyUserFields || cControl.Tag.Contains("_user".ToLower()) || cControl.Tag.Contains("_user".ToUpper()))
                            {
                                IDocAttribute attr = this.GetAttribute(cControl.Tag, cControl.Text, documentType, documentGroup);
                                if (attr != null)
                                    userFields.Add(attr);
                            }
                        }
                    }
                }
                return userFields;
            }
            catch (Exception ex)
            {
                throw new Exception("GetuserFields:" + ex.Message, ex);
            }
        }

        /// <summary>
        /// For an undefined node before that is not a parent, its follow-on elements that are not
        /// at low level are appended to the given list. When there are none, those of the element
        /// named by its main base symbol are used. Otherwise all follow-on elements are
        /// concatenated into a new list.
        /// </summary>
        private List<INextElement> GetNextElemsOfPrevNode(bool prevNodeUndefinedElem, bool parentNode, IStructureElement prevNodeStructureElem, List<INextElement> nextElemsOfPrevNode, DocumentGroup documentGroup)
        {
            if (prevNodeUndefinedElem && parentNode == false)
            {
                foreach (INextElement nextOfNextElem in prevNodeStructureElem.NextElems)
                {
                    if (nextOfNextElem.LevelOnTree != StructureElement.Levels.low)
                        nextElemsOfPrevNode.Add(nextOfNextElem);
                }
                if (nextElemsOfPrevNode.Count == 0)
                {
                    foreach (INextElement nextElem in this.GetStructureElement(documentGroup, prevNodeStructureElem.GetMainBaseElementSymbol()).NextElems)
                    {
                        if (nextElem.LevelOnTree != StructureElement.Levels.low)
                            nextElemsOfPrevNode.Add(nextElem);
                    }
                }
            }
            else
            {
                nextElemsOfPrevNode = nextElemsOfPrevNode.Concat<INextElement>(prevNodeStructureElem.NextElems).ToList<INextElement>();
            }
            return nextElemsOfPrevNode;
        }

        private bool CreateSemanticErrorElement(IParagraphTextInEditor textFromWord,
                                                string textToParse, bool createDocumentElement,
                                                out IDocumentElement newDocElem, DocumentGroup documentGroup, DocumentType documentType)
        {
            // ParagraphChanged calls this with createDocumentElement true and also checks the out
            // element for null before using it.
            return _structureElementsManager.CreateSemanticErrorElement(textFromWord, textToParse, createDocumentElement, out newDocElem, documentGroup, documentType);
        }

        /// <summary>
        /// Zwraca strukturę elementu dla podanego symbolu
        /// </summary>
        /// <param name="symbol"></param>
        /// <returns></returns>
        private IStructureElement GetStructureElement(DocumentGroup docGroup, string symbol)
        {
            return _structureElementsManager.GetStructureElement(docGroup, symbol);
        }

        /// <summary>
        /// Sprawdza czy poziom hierarchiczny elementu, który ma być ustawiony jest inny od obecnego poziomu.
        /// </summary>
        /// <returns>
        /// true - poziom jest inny, false - poziom jest taki sam
        /// </returns>
        private bool LevelChanged(ITreeElem<IDocumentElement> previousElemOfNewDocumentElem, StructureElement.Levels levelOfNewDocElem,
                                  int currentLevelOfNode)
        {
            return _elementLevelManager.LevelChanged(previousElemOfNewDocumentElem, levelOfNewDocElem, currentLevelOfNode);
        }

        /// <summary>
        /// Tworzy element dokumentu typu IDocumentElement na podstawie obiektu Paragraph
        /// </summary>
        /// <param name="node"></param>
        /// <param name="levelOfNewDocElem"></param>
        /// <returns>
        /// lista dwóch elementów - pierwszym jest element utworzony, jeżeli nie możliwe było utworzenie elementu, zwracany jest null, drugi element listy używany jest tylko dla podrzędnego elementu wspólnego dla składnika wyliczenia i jest zwracany jako null dla pozostałych mozliwości.
        /// </returns>
        private List<IDocumentElement> CreateDocumentElementOfNode(ITreeElem<IDocumentElement> node, ITreeElem<IDocumentElement> prevNodeOfCreatingElem, IWordParagraph paragraph, out StructureElement.Levels levelOfNewDocElem,
                                           out int level,
                                           out ITreeElem<IDocumentElement> previousElemOfNewDocumentElem,
                                           out IStructureElement prevNodeWithSyntacticError_correctElem,
                                           out List<IStructureElement> possibleNextStructElems, DocumentGroup documentGroup,
                                           ITreeElem<IDocumentElement> tree,
                                           DocumentType documentType, List<DocumentType> docTypes,
                                           bool checkNoteReferences)
        {
            return _documentElementCreator.CreateDocumentElementOfNode(node, prevNodeOfCreatingElem, paragraph, out levelOfNewDocElem, out level,
                                                               out previousElemOfNewDocumentElem, out prevNodeWithSyntacticError_correctElem,
                                                               out possibleNextStructElems,
                                                               documentGroup, tree, documentType, docTypes, checkNoteReferences);
        }

        /// <summary>
        /// Ustawia poziom elementu w drzewie na podstawie hierarchii elementu przed wstawionym elementem i poziomu ustawionego w dokumencie
        /// </summary>
        /// <param name="node"></param>
        /// <param name="levelOfNewDocElem"></param>
        /// <param name="previousElemOfNewDocumentElem"></param>
        private void SetElementLevel(ITreeElem<IDocumentElement> node, StructureElement.Levels levelOfNewDocElem, ITreeElem<IDocumentElement> previousElemOfNewDocumentElem,
                                     bool parsingDuringRemoving, ITreeElem<IDocumentElement> tree)
        {
            // From the attachment move, parsingDuringRemoving is passed as false.
            _elementLevelManager.SetElementLevel(node, levelOfNewDocElem, previousElemOfNewDocumentElem, parsingDuringRemoving, tree);
        }

        private void RefreshErrorOnList(ITreeElem<IDocumentElement> node, ILErrorPanel errorPanel)
        {
            // Errors go through the errors manager, which pushes the node's state to the given
            // panel.
            _errorsManager.RefreshErrorOnList(node, errorPanel);
        }

        /// <summary>
        /// Zwraca obiekt IDocAttribute z podanymi paramteramii
        /// </summary>
        /// <param name="rangeOfCode">Kod pola atrybutu</param>
        /// <param name="rangeOfResult">Wartość atrybutu</param>
        /// <returns>
        /// Obiekt IDocAttribute z podanymi parametrami
        /// </returns>
        private IDocAttribute GetAttribute(string rangeOfCode, string rangeOfResult, DocumentType documentType, DocumentGroup documentGroup)
        {
            return _attributesManager.GetAttribute(rangeOfCode, rangeOfResult, documentType, documentGroup);
        }
    }
}
