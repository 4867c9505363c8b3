/*
 * Turns one Word paragraph into document elements by finding which structure element it can be,
 * given the tree node before it. CreateDocumentElementOfNode picks the candidates: the group's
 * root elements when there is no previous node or the text follows an undefined top-level node,
 * otherwise the rules of what may follow the previous node, its special end characters or the
 * nearest defined node before an undefined one. GetDocumentElement walks these next-element rules
 * in list order, recursing into entered elements and back into CreateDocumentElementOfNode for
 * earlier nodes, and stops at the first rule that yields elements. When nothing matches, fallbacks
 * retry with alternative end characters and syntactic-error rules and tag the result with error
 * data. Parsing, rule conditions and level bookkeeping are delegated to the structure elements
 * manager, text parser and level manager created in the constructor.
 */
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using LegislatorWord.Document.Main.Models;
using static LegislatorWord.DocTree.Logic.StructureElement;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LegislatorWord.Document.Main.Providers
{
    /// <summary>
    /// Holds no per-paragraph state between calls apart from the cached paragraph rules, so the
    /// same instance can be used for successive paragraphs of a tree.
    /// </summary>
    public class DocumentElementCreator : IDocumentElementCreator
    {
        /// <summary>
        /// Most of the matching work, including condition checks, parsing against structure
        /// elements and parent-child element creation, is delegated to this manager.
        /// </summary>
        private IStructureElementsManager _structureElementsManager;
        private ITextParser _textParser;
        private IElementLevelManager _elementLevelManager;

        /// <summary>
        /// Lazily filled cache of the paragraph next-element rules used for attachments; empty
        /// means not built yet.
        /// </summary>
        private List<INextElement> _paragraphNextElems = new List<INextElement>();

        public DocumentElementCreator()
        {
            // Collaborators must exist before any helper runs, because every private wrapper below
            // calls one of them.
            InitializeFields();
        }


        /// <summary>
        /// Returns the elements the paragraph of node becomes, or an empty list when nothing
        /// matches. Out values describe placement: levelOfNewDocument and level say how far the new
        /// element moves relative to previousElem, prevNodeWithSyntacticError_correctElem names the
        /// structure element prevNode should have had, and possibleNextStructElems lists the
        /// structure elements that were considered. Also called recursively from GetDocumentElement
        /// with an earlier node standing in as prevNode.
        /// </summary>
        public List<IDocumentElement> CreateDocumentElementOfNode(ITreeElem<IDocumentElement> node, ITreeElem<IDocumentElement> prevNode, IWordParagraph paragraph, out Levels levelOfNewDocument,
            out int level, out ITreeElem<IDocumentElement> previousElem, out IStructureElement prevNodeWithSyntacticError_correctElem, out List<IStructureElement> possibleNextStructElems,
            DocumentGroup documentGroup, ITreeElem<IDocumentElement> tree, DocumentType documentType, List<DocumentType> docTypes, bool checkNoteReferences)
        {
            try
            {
                IParagraphTextInEditor paragraphTextFromWord = paragraph.TextFromWord;
                bool prevNodeUndefinedElem = false;
                possibleNextStructElems = new List<IStructureElement>();
                int startRangeOfFootNoteAtTheEnd = 0;
                // SetText returns the text to parse according to the group's footnote and endnote
                // marker texts and checkNoteReferences, and reports through
                // startRangeOfFootNoteAtTheEnd where a trailing note starts; the last step of this
                // method only uses that value when it is above zero.
                string textToParse = EditorRange.SetText(paragraphTextFromWord, out startRangeOfFootNoteAtTheEnd, documentGroup.FootNoteTextBeforeValue,
                    documentGroup.FootNoteTextAfterValue, documentGroup.EndNoteTextBeforeValue, documentGroup.EndNoteTextAfterValue, checkNoteReferences);

                // Starts from the correct element already recorded on prevNode; the matching calls
                // below overwrite it through their out parameter whenever they run.
                if (prevNode != null) prevNodeWithSyntacticError_correctElem = prevNode.Key.SyntacticError_CorrectElement;
                else prevNodeWithSyntacticError_correctElem = null;

                bool parentNode = false;
                var newDocElems = new List<IDocumentElement>();
                levelOfNewDocument = Levels.zero;
                level = 0;
                previousElem = null;

                List<IStructureElement> nextStructElems = new List<IStructureElement>();
                bool ownDescription = false;
                // parentNode is true when prevNode sits at the top of the tree; it is only passed
                // on to SetNewDocElems.
                if (prevNode != null)
                    parentNode = prevNode.Parent == null;

                // Three cases decide where candidates come from: no previous node means root
                // elements; an undefined previous node needs the special handling below; any
                // defined previous node means its own next-element rules.
                if (prevNode == null)
                {
                    nextStructElems = documentGroup.RootElements;
                    ownDescription = true;
                }
                else if (prevNode.Key.StructureElem.Symbol == StructureElement.UndefinedElementSymbol)
                {
                    // A top-level undefined node is matched again against root elements, with
                    // previousElem pointing at the oldest element reachable from it.
                    if (prevNode.Parent == null)
                    {
                        nextStructElems = documentGroup.RootElements;
                        ownDescription = true;
                        previousElem = prevNode.GetTheOldestElement();
                        ITreeElem<IDocumentElement> node2 = prevNode.GetFirstPreviousNodeNotUndefinedElem();
                        // If the nearest defined node before it is not a root element, matching
                        // continues from that node instead of the root elements; when that node is
                        // a root element or none exists, root elements are used.
                        if (node2 != null && !node2.Key.StructureElem.RootElement)
                        {
                            prevNodeUndefinedElem = true;
                        }
                    }
                    else
                    {
                        // A nested undefined node always continues from a defined node before it
                        // or from its parent.
                        prevNodeUndefinedElem = true;
                    }
                }
                else
                {
                    ownDescription = false;
                }

                // Root-element parsing happens only when no rule of an earlier node has to be
                // consulted.
                if (ownDescription && !prevNodeUndefinedElem)
                {
                    newDocElems = CreateDocumentElementOfRootElement(nextStructElems, paragraphTextFromWord, textToParse, startRangeOfFootNoteAtTheEnd, documentGroup, documentType, docTypes, checkNoteReferences);
                }
                else
                {
                    // This branch is reached only with a non-null prevNode, because a null
                    // prevNode sets ownDescription and leaves prevNodeUndefinedElem false.
                    // prevNode1 is the node whose rules decide what may follow, and parentNode1
                    // turns false once it is a defined previous node rather than a parent.
                    ITreeElem<IDocumentElement> prevNode1 = prevNode;
                    bool parentNode1 = true;
                    IStructureElement structureElementForPrevNode = prevNode1.Key.StructureElem;
                    // A node built as a parent-child element is judged by its parent-child
                    // structure element rather than its plain one.
                    if (prevNode1.Key.ParentChildStructureElem != null)
                        structureElementForPrevNode = prevNode1.Key.ParentChildStructureElem;
                    if (prevNodeUndefinedElem)
                    {
                        ITreeElem<IDocumentElement> node2 = prevNode.GetFirstPreviousNodeNotUndefinedElem();
                        if (node2 != null)
                        {
                            prevNode1 = node2;
                            parentNode1 = false;
                        }
                        else
                        {
                            // Not null here: the top-level undefined case sets the flag only when
                            // a defined node exists, so falling back to the parent happens only
                            // for a nested node.
                            prevNode1 = prevNode.Parent;
                        }
                        if (prevNode1.Key.ParentChildStructureElem != null)
                        {
                            // After an undefined node, the rules come from the structure element
                            // of the child symbol of prevNode1's parent-child element, or from
                            // that element's main base element when it has one.
                            structureElementForPrevNode = GetStructureElement(documentGroup, prevNode1.Key.ParentChildStructureElem.ParentChildElementType_ChildSymbol);
                            if (structureElementForPrevNode.MainBaseStructureElem != null)
                            {
                                structureElementForPrevNode = structureElementForPrevNode.MainBaseStructureElem;
                            }
                        }
                        else
                        {
                            structureElementForPrevNode = prevNode1.Key.StructureElem;
                        }
                    }

                    var nextElemsOfPrevNode = new List<INextElement>();
                    // Keeps previousElem as set above (the oldest element in the top-level
                    // undefined case, null otherwise), because GetDocumentElement overwrites it;
                    // SetNewDocElems receives this snapshot.
                    var _prevElem = previousElem;
                    var nextStructElems1 = new List<IStructureElement>();

                    // When prevNode1 ended with a special end character, the next-element rules
                    // attached to each of its special end characters are tried in order and the
                    // first one that yields elements wins.
                    if (prevNode1.Key.SpecialEndChar != null)
                    {
                        foreach (var spch in prevNode1.Key.SpecialEndChars)
                        {
                            nextElemsOfPrevNode = spch.NextElems;
                            newDocElems = GetDocumentElement(nextElemsOfPrevNode, paragraph, node, prevNode1, out levelOfNewDocument, out level, out previousElem, true, out prevNodeWithSyntacticError_correctElem, textToParse, startRangeOfFootNoteAtTheEnd, ref nextStructElems1, tree, documentType, documentGroup, docTypes, checkNoteReferences);
                            possibleNextStructElems = nextStructElems1;
                            if (newDocElems.Count > 0)
                            {
                                // A character found in ErrorEndChars was marked there by
                                // ProcessSpecialEChars on an earlier paragraph; matching with it
                                // confirms it as the correct end character.
                                if ((prevNode1.Key.ErrorEndChars.Contains(spch)))
                                {
                                    prevNode1.Key.Error_CorrectEndChar = spch;
                                    break;
                                }
                                else break;
                            }
                        }
                        if (newDocElems.Count == 0)
                        {
                            // None of the node's own end characters led to a match, so the other
                            // end characters its structure element allows are tried.
                            ProcessSpecialEChars(node, prevNode, paragraph, ref levelOfNewDocument, ref level, ref previousElem, ref prevNodeWithSyntacticError_correctElem, ref possibleNextStructElems, startRangeOfFootNoteAtTheEnd, textToParse, ref newDocElems, prevNode1, ref nextElemsOfPrevNode, ref nextStructElems1, tree, documentType, documentGroup, docTypes, checkNoteReferences);
                        }
                    }
                    else
                    {
                        // Without a special end character the candidates are the next-element
                        // rules of structureElementForPrevNode, filtered for undefined nodes and
                        // attachments.
                        nextElemsOfPrevNode = GetNextElemsOfPrevNode(prevNodeUndefinedElem, parentNode1, structureElementForPrevNode, nextElemsOfPrevNode, documentGroup, node);
                        newDocElems = GetDocumentElement(nextElemsOfPrevNode, paragraph, node, prevNode1,
                            out levelOfNewDocument, out level, out previousElem, true, out prevNodeWithSyntacticError_correctElem,
                            textToParse, startRangeOfFootNoteAtTheEnd, ref nextStructElems1, tree, documentType, documentGroup, docTypes, checkNoteReferences);
                        possibleNextStructElems = nextStructElems1;
                    }

                    // Both fallbacks run only while nothing matched: the manager first searches
                    // the structure elements collected in nextStructElems1, then SetNewDocElems
                    // tries the syntactic-error rules.
                    if (newDocElems.Count == 0)
                    {
                        GetNextStructElemsOfElems(node, ref levelOfNewDocument, ref level, ref previousElem, ref prevNodeWithSyntacticError_correctElem, paragraphTextFromWord, startRangeOfFootNoteAtTheEnd, textToParse, ref newDocElems, prevNode1, nextStructElems1, tree, documentType, docTypes, documentGroup);

                        SetNewDocElems(node, prevNode, paragraph, ref levelOfNewDocument, ref level, ref previousElem, ref prevNodeWithSyntacticError_correctElem, prevNodeUndefinedElem, startRangeOfFootNoteAtTheEnd, textToParse, parentNode, ref newDocElems, prevNode1, parentNode1, _prevElem, tree, documentType, documentGroup, docTypes, checkNoteReferences);
                    }

                    if (prevNodeUndefinedElem)
                    {
                        // After an undefined node the level manager corrects previousElem and
                        // levelOfNewDocument relative to prevNode1.
                        SetPreviousElementAndLevelOfDocumentForPrevNodeUndefinedElem(prevNode, ref levelOfNewDocument, ref previousElem, prevNode1, parentNode1);
                    }
                }
                // A single element with empty text but a trailing note gets the note's start
                // relative to the paragraph. Example: a Word paragraph starting at 1200 with the
                // note at 1215 stores 15; for other editor types one is subtracted, so 16 stores
                // 15.
                if (newDocElems.Count == 1 && newDocElems[0].Text.LengthOfText == 0 && startRangeOfFootNoteAtTheEnd > 0)
                {
                    newDocElems[0].Text.StartRangeOfNoteAtTheEnd = startRangeOfFootNoteAtTheEnd - (paragraphTextFromWord.Type == ParagraphTextInEditor.EditorType.MSWord ? paragraphTextFromWord.ParagraphTextInWord.Start : 1);
                }
                return newDocElems;
            }
            catch (Exception ex)
            {
                // Rethrows with the method name prefixed and the original as inner exception, so
                // nested calls build a readable chain.
                throw new Exception("CreateDocumentElementOfNode: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Element that the node's paragraph becomes when it is re-matched as the given candidate:
        /// the candidate's structure element with the node's value and text, and the attributes the
        /// matching regular expression sets.
        /// </summary>
        public IDocumentElement CreateNewDocumentElement(StructElemWithRegEx newStructElemOfNode, ITreeElem<IDocumentElement> node, DocumentGroup documentGroup)
        {
            var docElem = CreateNewDocumentElement(newStructElemOfNode.StructElem, node, documentGroup);
            // Without a regular expression the element is returned as the overload built it, with
            // no attributes set.
            if (newStructElemOfNode.RegEx != null)
            {
                docElem.RegEx = newStructElemOfNode.RegEx;
                new AttributesManager().SetAttributesFromRegularExpression(docElem, newStructElemOfNode.RegEx);
            }
            return docElem;
        }

        /// <summary>
        /// Element of the given structure element for the node's paragraph. It keeps the node's
        /// value (a new value when the node has none) and text; renumbering corrects the value
        /// later. A parent-child element (e.g. an article with its first section) returns the
        /// parent, whose child starts with the first value of the child element. During a level
        /// change the node's paragraph is the element it is changing into (KeyOfChangedLevel).
        /// </summary>
        public IDocumentElement CreateNewDocumentElement(IStructureElement newStructElemOfNode, ITreeElem<IDocumentElement> node, DocumentGroup documentGroup)
        {
            // KeyOfChangedLevel takes precedence over Key when set; with a null node there is no
            // key, so value and text come only from the structure element and a new empty
            // EditorRange.
            IDocumentElement key = node != null ? node.KeyOfChangedLevel ?? node.Key : null;
            IEditorRange text = key != null ? key.Text : null;
            IDocElemValue value = key != null ? key.Value : null;
            if (newStructElemOfNode.ElemType == StructureElementType.value_parentChild)
            {
                var parentStructElem = GetStructureElement(documentGroup, newStructElemOfNode.ParentChildElementType_ParentSymbol);
                var childStructElem = GetStructureElement(documentGroup, newStructElemOfNode.ParentChildElementType_ChildSymbol);
                var firstValue = childStructElem.NewValueOfFirstElement_inParentChildStructureElem;
                // The first child value is looked up on the child element, then on its main base
                // element.
                if (firstValue == null && childStructElem.MainBaseStructureElem != null)
                {
                    firstValue = childStructElem.MainBaseStructureElem.NewValueOfFirstElement_inParentChildStructureElem;
                }
                // If neither defines a first value, the child gets the child element's
                // GetNewValue().
                IDocElemValue childValue = firstValue != null ? new DocElemValue(firstValue) : childStructElem.GetNewValue();
                // Parent and child both receive the node's text range; the first item of the
                // manager's list is the parent element.
                return _structureElementsManager.CreateParentChildDocumentElement(newStructElemOfNode,
                    value ?? parentStructElem.GetNewValue(), text, childValue, text, documentGroup)[0];
            }
            // Value and text fall back to a new value and an empty range only when the node
            // supplies none.
            var docElem = new DocumentElement(newStructElemOfNode, value ?? newStructElemOfNode.GetNewValue(), text ?? new EditorRange());
            if (key != null)
            {
                docElem.SpecialStartChar = key.SpecialStartChar;
                // SpecialEndChars is set to an empty list instead of null when the key has none,
                // so later Count checks on it work.
                docElem.SpecialEndChars = key.SpecialEndChars ?? new List<ISpecialEndChar>();
                docElem.StartingNotesExists = key.StartingNotesExists;
            }
            return docElem;
        }

        /// <summary>
        /// Creates the three collaborators that the private wrappers delegate to; the constructor
        /// runs this before any other member can be called.
        /// </summary>
        private void InitializeFields()
        {
            _structureElementsManager = new StructureElementsManager();
            _textParser = new TextParser();
            _elementLevelManager = new ElementLevelManager();

        }

        /// <summary>
        /// Parses the paragraph against the given root structure elements through the text parser,
        /// returning an empty list when the text is null or nothing matches.
        /// </summary>
        private List<IDocumentElement> CreateDocumentElementOfRootElement(List<IStructureElement> nextElems,
            IParagraphTextInEditor paragraphTextFromWord, string textToParse1, int startRangeOfFootNoteAtTheEnd1,
            DocumentGroup documentGroup, DocumentType documentType, List<DocumentType> docTypes, bool checkNoteReferences)
        {
            try
            {
                var newDocElems = new List<IDocumentElement>(); IDocumentElement newDocElem = null;
                string textToParse = ""; int startRangeOfFootNoteAtTheEnd = startRangeOfFootNoteAtTheEnd1;
                // With no prepared text, the text is recomputed through SetText, which also
                // refreshes startRangeOfFootNoteAtTheEnd; the plain paragraph text assigned first
                // is replaced by that result.
                if (string.IsNullOrEmpty(textToParse1))
                {
                    textToParse = paragraphTextFromWord.Text;

                    textToParse = EditorRange.SetText(paragraphTextFromWord, out startRangeOfFootNoteAtTheEnd,
                    documentGroup.FootNoteTextBeforeValue, documentGroup.FootNoteTextAfterValue,
                    documentGroup.EndNoteTextBeforeValue, documentGroup.EndNoteTextAfterValue, checkNoteReferences);
                }
                else
                {
                    textToParse = textToParse1;
                    
                }
                // A null text skips parsing and yields an empty list.
                if (textToParse != null)
                {
                    // The parser fills newDocElems by reference; newDocElem is only a working slot
                    // for it.
                    ParseText(nextElems, paragraphTextFromWord, ref newDocElems, ref newDocElem, textToParse, startRangeOfFootNoteAtTheEnd, documentType, docTypes, documentGroup);
                }
                
                return newDocElems;
            }
            catch (Exception ex)
            {
                throw new Exception("CreateDocumentElementOfRootElement: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Tries the previous node's NextElemsWithSyntacticError rules one at a time and returns
        /// the elements of the first rule that matches, tagged with that rule's error data. Used by
        /// SetNewDocElems as the first syntactic-error fallback.
        /// </summary>
        private List<IDocumentElement> CreateDocumentElementOfNodeOfNextElemsWithSyntacticError(ITreeElem<IDocumentElement> node, ITreeElem<IDocumentElement> prevNode,
            IWordParagraph paragraph, out Levels levelOfNewDocument, out int level, out ITreeElem<IDocumentElement> previousElem, out IStructureElement prevNodeWithSyntacticError_correctElement,
            bool nodeBeforeUndefined, bool isNextElem, string textToParse, int startRangeOfFootNoteAtTheEnd, out List<IStructureElement> possibleNextStructElems, DocumentGroup documentGroup, ITreeElem<IDocumentElement> tree, DocumentType documentType, List<DocumentType> docTypes, bool checkNoteReferences)
        {
            try
            {
                var newDocElems = new List<IDocumentElement>();
                possibleNextStructElems = new List<IStructureElement>();
                levelOfNewDocument = Levels.zero;
                level = 0;
                previousElem = null;

                var syntacticError = prevNode.Key.SyntacticError;
                prevNodeWithSyntacticError_correctElement = null;

                if (prevNode == null) return newDocElems;

                // Empty text can never match, so no rule is tried.
                if (string.IsNullOrEmpty(textToParse)) return newDocElems;

                var structureElement = prevNode.Key.StructureElem;
                var nextElemsOfPrevNode = new List<INextElement>();
                foreach (var nextElement in structureElement.NextElemsWithSyntacticError)
                {
                    nextElemsOfPrevNode = new List<INextElement>();
                    // The condition reduces to this: when the node before is undefined, rules that
                    // would place the new element at Levels.low are skipped; otherwise every rule
                    // is tried.
                    if (!nodeBeforeUndefined || nextElement.LevelOnTree != Levels.low || (nodeBeforeUndefined == false))
                    {
                        if (nextElement.StructureElemOfNewElem != null)
                        {
                            // Each rule is passed alone, so GetDocumentElement's first-match
                            // behaviour cannot pick a different rule of the list.
                            nextElemsOfPrevNode.Add(nextElement);

                            List<IStructureElement> nextStructElems1 = new List<IStructureElement>();
                            // Special end character conditions are not checked for these rules,
                            // unlike the ordinary path.
                            newDocElems = GetDocumentElement(nextElemsOfPrevNode, paragraph, node, prevNode,
                                    out levelOfNewDocument, out level, out previousElem, false,
                                    out prevNodeWithSyntacticError_correctElement, textToParse, startRangeOfFootNoteAtTheEnd, ref nextStructElems1, tree, documentType, documentGroup, docTypes, checkNoteReferences);

                            if (newDocElems.Count > 0)
                            {
                                // Only the first element receives the rule's error description,
                                // type and kind and the flags telling later processing how to
                                // treat the parent and the following elements of the same type.
                                newDocElems[0].ErrorDescription = nextElement.ErrorDescription;
                                newDocElems[0].ErrorType = nextElement.ErrorType;
                                newDocElems[0].ErrorKind = nextElement.ErrorKind;
                                newDocElems[0].ClearParentSyntacticError = nextElement.ClearParentSyntacticError;
                                newDocElems[0].CorrectStructElemSymbolOfElemAndNextElemsOfTheSameType = nextElement.CorrectStructElemSymbolOfElemAndNextElemsOfTheSameType;
                                break;
                            }

                        }
                    }
                }

                return newDocElems;
            }
            catch (Exception ex)
            {
                throw new Exception("CreateDocumentElementOfNodeWithSyntacticError: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Second syntactic-error fallback: supposes prevNode was really one of the alternative
        /// structure elements the manager lists for its element, and tries what may follow each
        /// alternative in turn. A match through the alternative's ordinary rules reports it as the
        /// correct element; a match through its syntactic-error rules also marks the new element as
        /// erroneous.
        /// </summary>
        private List<IDocumentElement> CreateDocumentElementOfNodeWithSyntacticError(ITreeElem<IDocumentElement> node, ITreeElem<IDocumentElement> prevNode,
            IWordParagraph paragraph, out Levels levelOfNewDocument, out int level, out ITreeElem<IDocumentElement> previousElem, out IStructureElement prevNodeWithSyntacticError_correctElement,
            bool nodeBeforeUndefined, bool isNextElem, string textToParse, int startRangeOfFootNoteAtTheEnd, out List<IStructureElement> possibleNextStructElems,
            ITreeElem<IDocumentElement> tree, DocumentType documentType, DocumentGroup documentGroup, List<DocumentType> docTypes, bool checkNoteReferences)
        {
            try
            {
                IParagraphTextInEditor paragraphTextFromWord = paragraph.TextFromWord;
                var newDocElems = new List<IDocumentElement>();
                possibleNextStructElems = new List<IStructureElement>();
                levelOfNewDocument = Levels.zero;
                level = 0;
                previousElem = null;

                var syntacticError = prevNode.Key.SyntacticError;
                prevNodeWithSyntacticError_correctElement = null;
                
                if (string.IsNullOrEmpty(textToParse)) return newDocElems;

                var structureElement = prevNode.Key.StructureElem;
                // A parent-child element is judged by its parent-child structure element, as in
                // the main method.
                if (prevNode.Key.ParentChildStructureElem != null)
                    structureElement = prevNode.Key.ParentChildStructureElem;
                List<IStructureElement> sameStructureElemsError = new List<IStructureElement>();
                // Alternatives are looked up only when prevNode has no special end character;
                // otherwise the list stays empty and the method returns no elements.
                if (prevNode.Key.SpecialEndChar == null)
                    sameStructureElemsError = GetErrorSameStructureElems(structureElement);
              
                var nextElemsOfPrevNode = new List<INextElement>();
                foreach (var sEl in sameStructureElemsError)
                {
                    nextElemsOfPrevNode = new List<INextElement>();
                    // The manager fills nextElemsOfPrevNode with sEl's next-element rules, taking
                    // nodeBeforeUndefined into account.
                    GetNextElemsOfPrevNode(nodeBeforeUndefined, nextElemsOfPrevNode, sEl);
                    List<IStructureElement> nextStructElems1 = new List<IStructureElement>();
                    newDocElems = GetDocumentElement(nextElemsOfPrevNode, paragraph, node, prevNode, out levelOfNewDocument, out level, out previousElem, true,
                                    out prevNodeWithSyntacticError_correctElement, textToParse, startRangeOfFootNoteAtTheEnd, ref nextStructElems1, tree, documentType, documentGroup, docTypes, checkNoteReferences);
                    if (newDocElems.Count > 0)
                    {
                        // Set after GetDocumentElement, because that call resets the out value to
                        // null.
                        prevNodeWithSyntacticError_correctElement = sEl;
                        break;
                    }
                    // Next the manager searches the structure elements collected for sEl; it may
                    // fill newDocElems itself.
                    GetNextStructElemsOfElems(node, prevNode, ref levelOfNewDocument, ref level, ref previousElem, ref prevNodeWithSyntacticError_correctElement,
                                                        textToParse, startRangeOfFootNoteAtTheEnd, ref possibleNextStructElems, paragraphTextFromWord, ref newDocElems, sEl, nextStructElems1, tree, documentType, docTypes, documentGroup);
                    if (newDocElems.Count == 0)
                    {
                        // Last resort for this alternative: its own syntactic-error rules, tried
                        // one at a time.
                        GetNextElemsOfPrevNodeForNextElemsWithSyntacticError(node, prevNode, paragraph, ref levelOfNewDocument,
                            ref level, ref previousElem, ref prevNodeWithSyntacticError_correctElement, nodeBeforeUndefined,
                            textToParse, startRangeOfFootNoteAtTheEnd, ref newDocElems, ref nextElemsOfPrevNode, sEl, ref nextStructElems1, tree, documentType, documentGroup, docTypes, checkNoteReferences);
                        if (newDocElems.Count > 0)
                        {
                            newDocElems[0].SyntacticError = true;
                            newDocElems[0].SyntacticError_CorrectElement = sEl;
                            // When sEl is prevNode's own structure element only the new element is
                            // marked; a different sEl is also reported through
                            // prevNodeWithSyntacticError_correctElement.
                            if (!(sEl.Symbol != prevNode.Key.StructureElem.Symbol))
                                break;
                            else
                            {
                                prevNodeWithSyntacticError_correctElement = sEl;
                                break;
                            }
                        }
                    }

                    // Any result from the manager search also ends the loop, so later alternatives
                    // are not tried.
                    if (newDocElems.Count > 0 || (newDocElems.Count > 0))
                    {
                        break;
                    }
                }
                return newDocElems;
            }
            catch (Exception ex)
            {
                throw new Exception("CreateDocumentElementOfNodeWithSyntacticError: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Core matcher: walks the next-element rules in order and returns the elements of the
        /// first rule whose conditions hold and whose structure element the paragraph text matches.
        /// Enter rules recurse with the entered element's own rules, node-before rules re-run
        /// CreateDocumentElementOfNode from an earlier node, and all other rule types go to the
        /// manager. The out values describe the placement of the found element; they are left at
        /// zero, zero and null when nothing matches.
        /// </summary>
        private List<IDocumentElement> GetDocumentElement(List<INextElement> nextElemsOfPrevNode, IWordParagraph paragraph, ITreeElem<IDocumentElement> node,
            ITreeElem<IDocumentElement> prevNode, out Levels levelOfNewDocument, out int level, out ITreeElem<IDocumentElement> previousElem, bool checkConditionsOfSpecialEndChars,
            out IStructureElement prevNodeWithSyntacticError_correctElem, string textToParse, int startRangeOfFootNoteAtTheEnd, ref List<IStructureElement> nextStructElems,
            ITreeElem<IDocumentElement> tree, DocumentType documentType, DocumentGroup documentGroup, List<DocumentType> docTypes, bool checkNoteReferences)
        {
            try
            {
                IParagraphTextInEditor paragraphTextFromWord = paragraph.TextFromWord;
                prevNodeWithSyntacticError_correctElem = null;
                int treeElemsParNrOnTree = node.ParagraphNumberOnTree;
                IDocumentElement newDocElem = null;
                List<IDocumentElement> newDocElems = new List<IDocumentElement>();
                previousElem = null;
                level = 0;
                levelOfNewDocument = Levels.zero;
                var _prevElem = tree.GetTreeElemOfParagraph(node.ParagraphNumberOnTree - 1);
                bool prevElem_isParent = true;
                // List order decides between rules that could both match, since the loop stops at
                // the first element found.
                foreach (var nElem in nextElemsOfPrevNode)
                {
                    if (((nElem.ElemType == NextElement.NextElementType.nextEnterElementOfElem) || (nElem.ElemType == NextElement.NextElementType.nextEnterElementOfElemAndBaseElemsOfElem)
                        || (nElem.ElemType == NextElement.NextElementType.nextEnterOfNodeBefore)))
                    {
                        // The manager evaluates the rule's conditions against prevNode, the tree
                        // and the document type before any text is parsed.
                        if (ConditionOfNextElemFullfilled(nElem, prevNode, node.ParagraphNumberOnTree, tree, documentType))
                        {
                            IStructureElement structureElement;
                            if ((nElem.ElemType == NextElement.NextElementType.nextEnterElementOfElem) || (nElem.ElemType == NextElement.NextElementType.nextEnterElementOfElemAndBaseElemsOfElem))
                            {
                                // Entering an element means the paragraph is matched against the
                                // rules of what may follow that element, using the same prevNode.
                                structureElement = nElem.StructureElemOfNewElem;
                                newDocElems = GetDocumentElement(structureElement.NextElems, paragraph, node, prevNode,
                                    out levelOfNewDocument, out level, out previousElem, checkConditionsOfSpecialEndChars,
                                    out prevNodeWithSyntacticError_correctElem, textToParse, startRangeOfFootNoteAtTheEnd, ref nextStructElems, tree, documentType, documentGroup, docTypes, checkNoteReferences);
                                if (newDocElems.Count > 0)
                                {
                                    // A match whose structure element exists only with an end
                                    // character is dropped when the parsed paragraph has none,
                                    // leaving the list empty so later rules are tried.
                                    if (newDocElems[0].StructureElem.ExistsOnlyWithEndChar && newDocElems[0].SpecialEndChars.Count == 0)
                                    {
                                        newDocElems = new List<IDocumentElement>();
                                    }
                                    else
                                    {
                                        // The rule's request to change the parent's structure
                                        // element is carried on the new element for later
                                        // processing.
                                        if (nElem.ChangeParentElemTostructElemSymbol != null)
                                        {
                                            newDocElems[0].ChangeParentElemTostructElemSymbol = nElem.ChangeParentElemTostructElemSymbol;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A node-before rule asks what could follow the node before
                                // prevNode, so that node is found first.
                                ITreeElem<IDocumentElement> prevNodePrevNode = null;

                                bool noExistsPrevNodePrevNode = false;
                                // The node before is the previous sibling, or the parent when
                                // there is none; noExistsPrevNodePrevNode records that the search
                                // moved up to the parent.
                                if (prevNode.Previous != null)
                                {
                                    prevNodePrevNode = prevNode.Previous;
                                }
                                else
                                {
                                    if (prevNode.Parent != null)
                                    {
                                        prevNodePrevNode = prevNode.Parent;
                                        noExistsPrevNodePrevNode = true;
                                    }
                                }
                                // If the node before has prevNode's symbol, the whole run of such
                                // siblings is skipped to reach the node before the run.
                                if ((prevNodePrevNode != null) && (prevNodePrevNode.Key.StructureElem.Symbol == prevNode.Key.StructureElem.Symbol))
                                {
                                    bool runEnded = false;
                                    var treeElem = prevNodePrevNode;

                                    while (runEnded == false && noExistsPrevNodePrevNode == false)
                                    {
                                        if (treeElem.Previous != null)
                                        {
                                            prevNodePrevNode = treeElem.Previous;
                                        }
                                        else
                                        {
                                            if (treeElem.Parent != null)
                                            {
                                                prevNodePrevNode = treeElem.Parent;
                                                noExistsPrevNodePrevNode = true;
                                            }
                                            else
                                                prevNodePrevNode = null;
                                        }
                                        // These two symbols count as the same for the run, so a
                                        // mix of them is skipped as one run.
                                        var komorkiSameInLevel = new List<string>(new string[] { "trescJednostki", "trescJednostkiDwukropek" });

                                        if (prevNodePrevNode != null)
                                        {
                                            // Example: for siblings B, A, A, A where the last A is
                                            // prevNode, the walk passes the earlier As and stops
                                            // at B; if the run reaches the first child, it stops
                                            // at the parent with the flag set.
                                            if (prevNodePrevNode.Key.StructureElem.Symbol == treeElem.Key.StructureElem.Symbol ||
                                                (komorkiSameInLevel.Contains(prevNodePrevNode.Key.StructureElem.Symbol) && komorkiSameInLevel.Contains(treeElem.Key.StructureElem.Symbol)))
                                            {
                                                treeElem = prevNodePrevNode;
                                                if (treeElem != null)
                                                    continue;
                                                else
                                                    runEnded = true;
                                            }
                                            else
                                                runEnded = true;
                                        }
                                        else
                                        {
                                            runEnded = true;

                                        }
                                    }
                                }
                                if (prevNodePrevNode != null)
                                {
                                    var prevNodeStructElem = prevNodePrevNode.Key.StructureElem;
                                    // For rules naming a new element that is not a parent-child
                                    // element, the earlier node is made to look like that element
                                    // for the recursive call, and the flag is set as if the search
                                    // had moved to a parent.
                                    if (!string.IsNullOrEmpty(nElem.SymbolOfNewElem) && nElem.StructureElemOfNewElem.ElemType != StructureElementType.value_parentChild)
                                    {
                                        prevNodePrevNode.Key.StructureElem = GetStructureElement(documentGroup, nElem.SymbolOfNewElem);
                                        noExistsPrevNodePrevNode = true;
                                    }

                                    // Recursion with the earlier node as previous node;
                                    // nextStructElems is replaced by what that call considered.
                                    newDocElems = CreateDocumentElementOfNode(node, prevNodePrevNode, paragraph,
                                       out levelOfNewDocument, out level, out previousElem,
                                        out prevNodeWithSyntacticError_correctElem, out nextStructElems, documentGroup, tree, documentType, docTypes, checkNoteReferences);

                                    // Puts back the earlier node's structure element once the call
                                    // returns, so the temporary change does not stay in the tree.
                                    prevNodePrevNode.Key.StructureElem = prevNodeStructElem;

                                    if (newDocElems.Count > 0)
                                    {

                                        prevElem_isParent = false;
                                        // Placement relative to the earlier node is converted to
                                        // placement relative to prevNode.
                                        if (previousElem == prevNodePrevNode)
                                        {
                                            if (!noExistsPrevNodePrevNode)
                                            {
                                                previousElem = prevNode;
                                            }
                                            if (noExistsPrevNodePrevNode)
                                            {
                                                // Example for the moved-up case: a result of
                                                // Levels.zero with level 0 becomes Levels.up with
                                                // level 1; a result of Levels.up with level 1
                                                // becomes level 3; Levels.low stays low unless the
                                                // rule's LevelOnTree is zero.
                                                if (levelOfNewDocument == Levels.low)
                                                {
                                                    if (nElem.LevelOnTree == Levels.zero)
                                                        levelOfNewDocument = Levels.zero;
                                                    previousElem = prevNode;
                                                }
                                                else if (levelOfNewDocument == Levels.zero)
                                                {
                                                    levelOfNewDocument = Levels.up;
                                                    level = level + 1;
                                                }
                                                else
                                                {
                                                    level = level + 2;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            if(newDocElems.Count > 0)
                            {
                                newDocElem = newDocElems[0];

                                // For enter rules the level comes from the rule itself, overriding
                                // what the recursion returned; node-before results keep the values
                                // adjusted above.
                                if (prevElem_isParent)
                                {
                                    levelOfNewDocument = nElem.LevelOnTree;
                                    level = nElem.LevelsUpCount;
                                }
                            }
                            if (newDocElem != null) break;
                        }
                    }
                    else
                    {
                        // Other rule types: the manager lists the structure elements the rule
                        // allows and sets the placement, then parses the text against them.
                        List<IStructureElement> nextStructElems1 = GetNextStructureElements(nElem, prevNode, out levelOfNewDocument, out level, out previousElem, treeElemsParNrOnTree, tree, documentType, documentGroup);
                        if (nextStructElems1 != null)
                        {
                            newDocElems = GetNewDocElemOfStructureElems(nextStructElems1, nElem, paragraphTextFromWord, node, prevNode,
                                    out levelOfNewDocument, out level, out previousElem, checkConditionsOfSpecialEndChars,
                                    out prevNodeWithSyntacticError_correctElem, textToParse, startRangeOfFootNoteAtTheEnd,
                                    ref nextStructElems, tree, documentType, documentGroup, docTypes);
                            if (newDocElems.Count > 0)
                            {
                                newDocElem = newDocElems[0];
                                break;
                            }
                            else
                                if (newDocElem != null) break;
                        }
                    }
                    // The first element found ends the search over the remaining rules.
                    if (newDocElem != null) break;
                }

                return newDocElems;
            }
            catch (Exception ex)
            {
                // The paragraph number on the tree is included in the message to locate the
                // failing paragraph.
                throw new Exception("GetDocumentElement (" + node.ParagraphNumberOnTree.ToString() + "): " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Tries the special end characters the manager allows for prevNode1's structure element
        /// other than the one it actually has. On the first match the actual character is added to
        /// ErrorEndChars and the matching one becomes Error_CorrectEndChar, which the main method
        /// reads on later paragraphs.
        /// </summary>
        private void ProcessSpecialEChars(ITreeElem<IDocumentElement> node, ITreeElem<IDocumentElement> prevNode, IWordParagraph paragraph, ref Levels levelOfNewDocument, 
            ref int level, ref ITreeElem<IDocumentElement> previousElem, ref IStructureElement prevNodeWithSyntacticError_correctElem, ref List<IStructureElement> possibleNextStructElems,
            int startRangeOfFootNoteAtTheEnd, string textToParse, ref List<IDocumentElement> newDocElems, ITreeElem<IDocumentElement> prevNode1, ref List<INextElement> nextElemsOfPrevNode,
            ref List<IStructureElement> nextStructElems, ITreeElem<IDocumentElement> tree, DocumentType documentType, DocumentGroup documentGroup, List<DocumentType> docTypes, bool checkNoteReferences)
        {
            List<ISpecialEndChar> specialEndChars = GetSpecialEndCharsOfStructElem(prevNode1.Key.StructureElem, prevNode1, tree, documentType);
            try
            {
                // The node's own character was already tried by the caller, so it is removed; any
                // exception from the removal is ignored.
                specialEndChars.Remove(prevNode1.Key.SpecialEndChar);
            }
            catch { }
            foreach (var spch in specialEndChars)
            {
                nextElemsOfPrevNode = spch.NextElems;
                newDocElems = GetDocumentElement(nextElemsOfPrevNode, paragraph, node, prevNode1, out levelOfNewDocument,
                                out level, out previousElem, true, out prevNodeWithSyntacticError_correctElem,
                                textToParse, startRangeOfFootNoteAtTheEnd, ref nextStructElems, tree, documentType, documentGroup, docTypes, checkNoteReferences);
                // The caller receives the structure elements considered in the last attempt even
                // when nothing matched.
                possibleNextStructElems = nextStructElems;
                if (newDocElems.Count > 0)
                {
                    prevNode1.Key.ErrorEndChars.Add(prevNode1.Key.SpecialEndChar);
                    prevNode1.Key.Error_CorrectEndChar = spch;
                    return;
                }
            }
        }

        /// <summary>
        /// Tries sEl's NextElemsWithSyntacticError rules one at a time, skipping Levels.low rules
        /// after an undefined node, and copies the first matching rule's error data onto the new
        /// element.
        /// </summary>
        private void GetNextElemsOfPrevNodeForNextElemsWithSyntacticError(ITreeElem<IDocumentElement> node, ITreeElem<IDocumentElement> prevNode, IWordParagraph paragraph,
            ref Levels levelOfNewDocument, ref int level, ref ITreeElem<IDocumentElement> previousElem, ref IStructureElement prevNodeWithSyntacticError_correctElement,
            bool nodeBeforeUndefined, string textToParse, int startRangeOfFootNoteAtTheEnd, ref List<IDocumentElement> newDocElems, ref List<INextElement> nextElemsOfPrevNode,
            IStructureElement sEl, ref List<IStructureElement> nextStructElems, ITreeElem<IDocumentElement> tree, DocumentType documentType, DocumentGroup documentGroup, List<DocumentType> docTypes, bool checkNoteReferences)
        {
            foreach (var nextElement in sEl.NextElemsWithSyntacticError)
            {
                nextElemsOfPrevNode = new List<INextElement>();
                if (!nodeBeforeUndefined || nextElement.LevelOnTree != Levels.low || (nodeBeforeUndefined == false))
                {
                    if (nextElement.StructureElemOfNewElem != null)
                    {
                        nextElemsOfPrevNode.Add(nextElement);
                        newDocElems = GetDocumentElement(nextElemsOfPrevNode, paragraph, node, prevNode,
                                out levelOfNewDocument, out level, out previousElem, false,
                                out prevNodeWithSyntacticError_correctElement, textToParse, startRangeOfFootNoteAtTheEnd, ref nextStructElems, tree, documentType, documentGroup, docTypes, checkNoteReferences);

                        if (newDocElems.Count > 0)
                        {
                            newDocElems[0].ErrorDescription = nextElement.ErrorDescription;
                            newDocElems[0].ErrorType = nextElement.ErrorType;
                            newDocElems[0].ErrorKind = nextElement.ErrorKind;
                            newDocElems[0].ClearParentSyntacticError = nextElement.ClearParentSyntacticError;
                            newDocElems[0].CorrectStructElemSymbolOfElemAndNextElemsOfTheSameType = nextElement.CorrectStructElemSymbolOfElemAndNextElemsOfTheSameType;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the two syntactic-error fallbacks in order, the second only when the first finds
        /// nothing. The caller passes its top-level flag as prevNodeIsRootElem and parentNode1 as
        /// parentNode.
        /// </summary>
        private void SetNewDocElems(ITreeElem<IDocumentElement> node, ITreeElem<IDocumentElement> prevNode, IWordParagraph paragraph, ref Levels levelOfNewDocument,
            ref int level, ref ITreeElem<IDocumentElement> previousElem, ref IStructureElement prevNodeWithSyntacticError_correctElem, bool prevNodeUndefinedElem,
            int startRangeOfFootNoteAtTheEnd, string textToParse, bool prevNodeIsRootElem, ref List<IDocumentElement> newDocElems, ITreeElem<IDocumentElement> prevNode1,
            bool parentNode, ITreeElem<IDocumentElement> _prevElem, ITreeElem<IDocumentElement> tree, DocumentType documentType, DocumentGroup documentGroup, List<DocumentType> docTypes, bool checkNoteReferences)
        {
            {
                if (newDocElems.Count == 0)
                {

                    // The isNextElem argument is true when prevNode's Word paragraph directly
                    // precedes node's.
                    newDocElems = CreateDocumentElementOfNodeOfNextElemsWithSyntacticError(node, prevNode1, paragraph, out levelOfNewDocument,
                        out level, out previousElem, out prevNodeWithSyntacticError_correctElem, prevNodeUndefinedElem && !parentNode,
                        ((prevNode.ParagraphNumberInWord == node.ParagraphNumberInWord - 1)),
                        textToParse, startRangeOfFootNoteAtTheEnd, out List<IStructureElement> _possibleNextStructElems1, documentGroup, tree, documentType, docTypes, checkNoteReferences);
                }
                if (newDocElems.Count == 0)
                {
                    levelOfNewDocument = Levels.zero;
                    level = 0;
                    previousElem = _prevElem;
                    if (newDocElems.Count == 0)
                    {
                        {
                            // The out parameters of this call overwrite the level and previous
                            // element reset just above.
                            newDocElems = CreateDocumentElementOfNodeWithSyntacticError(node, prevNode1, paragraph,
                                out levelOfNewDocument, out level, out previousElem, out prevNodeWithSyntacticError_correctElem,
                                prevNodeUndefinedElem && !parentNode, ((prevNode.ParagraphNumberInWord == node.ParagraphNumberInWord - 1)),
                                textToParse, startRangeOfFootNoteAtTheEnd, out List<IStructureElement> possibleNextStructElems2, tree, documentType, documentGroup, docTypes, checkNoteReferences);
                        }
                    }

                }

            }
        }

        /// <summary>
        /// Builds the list of rules that may follow prevNodeStructureElem. After an undefined node
        /// only rules not placing the element at Levels.low are kept, taken from the main base
        /// element when the element itself has none. Otherwise all its rules are used, adjusted for
        /// attachments.
        /// </summary>
        private List<INextElement> GetNextElemsOfPrevNode(bool prevNodeUndefinedElem, bool parentNode, IStructureElement prevNodeStructureElem,
            List<INextElement> nextElemsOfPrevNode, DocumentGroup documentGroup, ITreeElem<IDocumentElement> node)
        {
            // Rules are added to the list the caller passed in.
            if (prevNodeUndefinedElem && !parentNode)
            {
                foreach (var nextEl in prevNodeStructureElem.NextElems)
                {
                    if (nextEl.LevelOnTree != Levels.low)
                    {
                        nextElemsOfPrevNode.Add(nextEl);
                    }
                }
                if (nextElemsOfPrevNode.Count == 0)
                {
                    foreach (var nextEl in GetStructureElement(documentGroup, prevNodeStructureElem.GetMainBaseElementSymbol()).NextElems)
                    {
                        if (nextEl.LevelOnTree != Levels.low)
                        {
                            nextElemsOfPrevNode.Add(nextEl);
                        }
                    }
                }
            }
            else
            {
                // Concat makes a new list, so the caller's list object is not changed in this
                // branch.
                nextElemsOfPrevNode = nextElemsOfPrevNode.Concat(prevNodeStructureElem.NextElems).ToList();
                IAttachmentProperties _attachmentProperties = null;
                // Attachment properties come from node itself when prevNode's structure symbol is
                // "zalacznik" or "zalacznik_zalacznika", otherwise from node's parent when the
                // parent has one of those symbols.
                if (prevNodeStructureElem.Symbol == "zalacznik" ||
                    prevNodeStructureElem.Symbol == "zalacznik_zalacznika")
                {
                    _attachmentProperties = node.Key.AttachmentProperties;
                }
                else
                if (node.Parent != null)
                    {
                    if (node.Parent.Key.StructureElem.Symbol == "zalacznik" ||
                    node.Parent.Key.StructureElem.Symbol == "zalacznik_zalacznika")
                    {
                        _attachmentProperties = node.Parent.Key.AttachmentProperties;
                    }
                   }
                if (_attachmentProperties != null)
                {
                    // Paragraph rules are put first, so GetDocumentElement tries them before the
                    // element's own rules.
                    if( _attachmentProperties.ParagraphAttachment)
                        nextElemsOfPrevNode = ParagraphNextElems(documentGroup).Concat(nextElemsOfPrevNode).ToList();
                    else
                    {
                        // Otherwise every rule whose SymbolOfNewElem equals that of any paragraph
                        // rule is removed, so paragraph elements cannot be matched.
                        var newElements = new List<INextElement>();
                        foreach (var nextEl in nextElemsOfPrevNode)
                        {
                            bool exists = false;
                            foreach (var _nEl in ParagraphNextElems(documentGroup))
                                if (_nEl.SymbolOfNewElem == nextEl.SymbolOfNewElem)
                                {
                                    exists = true;
                                    break; 
                                }

                            if (!exists)
                                newElements.Add(nextEl);
                        }
                        nextElemsOfPrevNode = newElements;
                    }
                    
                }
            }
            return nextElemsOfPrevNode;
        }

        /// <summary>
        /// Returns the cached paragraph rules, building them on the first call that finds the cache
        /// empty.
        /// </summary>
        private List<INextElement> ParagraphNextElems(DocumentGroup docGroup)
        {
            if (_paragraphNextElems.Count == 0)
            {
                // The rules come with symbols only; each is resolved to a structure element of the
                // group given on the building call, and later calls reuse them whatever group they
                // pass.
                _paragraphNextElems = TestUtils.GetParagraphsElements();
                foreach (var it in _paragraphNextElems)
                {
                    it.StructureElemOfNewElem = _structureElementsManager.GetStructureElement(docGroup, it.SymbolOfNewElem);
                    it.StructureElemsOfNewElemsAtTheSameLevel = new List<IStructureElement>();
                    foreach (var structElemSymb in it.SymbolsOfNewElemsAtTheSameLevel)
                    {
                        var structElem = _structureElementsManager.GetStructureElement(docGroup, structElemSymb);
                        it.StructureElemsOfNewElemsAtTheSameLevel.Add(structElem);
                    }
                    foreach (var structureSymbParent in it.ParentsSymbolsOfNewElem)
                    {
                        var structElemParent = _structureElementsManager.GetStructureElement(docGroup, structureSymbParent);
                        // A parent structure element is added only when not already listed, so the
                        // parents list holds no duplicates from this loop.
                        if(!it.ParentsStructureElemsOfNewElem.Contains(structElemParent))
                            it.ParentsStructureElemsOfNewElem.Add(_structureElementsManager.GetStructureElement(docGroup, structureSymbParent));
                    }
                }
            }
            return _paragraphNextElems;
        }

        /// <summary>
        /// The manager decides which special end characters the structure element allows, given the
        /// previous node, tree and document type.
        /// </summary>
        private List<ISpecialEndChar> GetSpecialEndCharsOfStructElem(IStructureElement structureElement, ITreeElem<IDocumentElement> prevNode, ITreeElem<IDocumentElement> tree, DocumentType documentType)
        {
            return _structureElementsManager.GetSpecialEndCharsOfStructElem(structureElement, prevNode, tree, documentType);
        }

        /// <summary>
        /// Fills the given list in place through the manager.
        /// </summary>
        private void GetNextElemsOfPrevNode(bool nodeBeforeUndefined, List<INextElement> nextElemsOfPrevNode, IStructureElement sEl)
        {
            _structureElementsManager.GetNextElemsOfPrevNode(nodeBeforeUndefined, nextElemsOfPrevNode, sEl);
        }

        private IStructureElement GetStructureElement(DocumentGroup documentGroup, string symbol)
        {
            return _structureElementsManager.GetStructureElement(documentGroup, symbol);
        }

        /// <summary>
        /// True when the manager finds the rule's conditions met for the paragraph at
        /// nodeParagraphNrOnTree.
        /// </summary>
        private bool ConditionOfNextElemFullfilled(INextElement nElem, ITreeElem<IDocumentElement> prevNode, int nodeParagraphNrOnTree, ITreeElem<IDocumentElement> tree, DocumentType documentType)
        {
            return _structureElementsManager.ConditionOfNextElemFullfilled(nElem, prevNode, nodeParagraphNrOnTree, tree, documentType);
        }

        /// <summary>
        /// Parses the text against the given structure elements for rule nElem and returns the
        /// elements found, with their placement in the out values.
        /// </summary>
        private List<IDocumentElement> GetNewDocElemOfStructureElems(List<IStructureElement> sElems, INextElement nElem, IParagraphTextInEditor paragraphTextFromWord,
            ITreeElem<IDocumentElement> node, ITreeElem<IDocumentElement> prevNode, out Levels levelOfNewDocument, out int level,
            out ITreeElem<IDocumentElement> previousElem, bool checkConditionsOfSpecialEndChars, out IStructureElement prevNodeWithSyntacticError_correctElem,
            string textToParse, int startRangeOfFootNoteAtTheEnd, ref List<IStructureElement> nextStructElems, ITreeElem<IDocumentElement> tree,
            DocumentType documentType, DocumentGroup documentGroup, List<DocumentType> docTypes)
        {
            return _structureElementsManager.GetNewDocElemOfStructureElems(sElems, nElem, paragraphTextFromWord, node, prevNode, out levelOfNewDocument, out level,
                                    out previousElem, checkConditionsOfSpecialEndChars, out prevNodeWithSyntacticError_correctElem, textToParse,
                                    startRangeOfFootNoteAtTheEnd, ref nextStructElems, tree, documentType, documentGroup, docTypes);
        }

        /// <summary>
        /// Returns the structure elements rule nElem allows, or null, and sets the placement they
        /// would have.
        /// </summary>
        private List<IStructureElement> GetNextStructureElements(INextElement nElem, ITreeElem<IDocumentElement> prevNode, out Levels levelOfNewDocument, out int level,
            out ITreeElem<IDocumentElement> previousElem, int nodeParagraphNrOnTree, ITreeElem<IDocumentElement> tree, DocumentType documentType, DocumentGroup documentGroup)
        {
            return _structureElementsManager.GetNextStructureElements(nElem, prevNode, out levelOfNewDocument, out level, out previousElem, nodeParagraphNrOnTree, tree, documentType, documentGroup);
        }

        /// <summary>
        /// The parser adds any elements it creates to newDocElems by reference.
        /// </summary>
        private void ParseText(List<IStructureElement> nextElems, IParagraphTextInEditor paragraphTextFromWord,
            ref List<IDocumentElement> newDocElems, ref IDocumentElement newDocElem, string textToParse, int startRangeOfFootNoteAtTheEnd, DocumentType documentType, List<DocumentType> docTypes, DocumentGroup documentGroup)
        {
            _textParser.ParseText(nextElems, paragraphTextFromWord, ref newDocElems, ref newDocElem, textToParse, startRangeOfFootNoteAtTheEnd,
                documentType, docTypes, documentGroup);
        }

        /// <summary>
        /// Overload used by the syntactic-error fallback: searches the structure elements collected
        /// for alternative sEl and also updates possibleNextStructElems.
        /// </summary>
        private void GetNextStructElemsOfElems(ITreeElem<IDocumentElement> node, ITreeElem<IDocumentElement> prevNode, ref Levels levelOfNewDocument, ref int level,
            ref ITreeElem<IDocumentElement> previousElem, ref IStructureElement prevNodeWithSyntacticError_correctElement, string textToParse, int startRangeOfFootNoteAtTheEnd,
            ref List<IStructureElement> possibleNextStructElems, IParagraphTextInEditor paragraphTextFromWord, ref List<IDocumentElement> newDocElems, IStructureElement sEl,
            List<IStructureElement> nextStructElems, ITreeElem<IDocumentElement> tree, DocumentType documentType, List<DocumentType> docTypes, DocumentGroup documentGroup)
        {
            _structureElementsManager.GetNextStructElemsOfElems(node, prevNode, ref levelOfNewDocument, ref level, ref previousElem, ref prevNodeWithSyntacticError_correctElement,
                                                        textToParse, startRangeOfFootNoteAtTheEnd, ref possibleNextStructElems, paragraphTextFromWord, ref newDocElems, sEl,
                                                        nextStructElems, tree, documentType, documentGroup, docTypes);
        }

        /// <summary>
        /// Overload used by the main method after the rules of prevNode1 found nothing.
        /// </summary>
        private void GetNextStructElemsOfElems(ITreeElem<IDocumentElement> node, ref Levels levelOfNewDocument, ref int level,
            ref ITreeElem<IDocumentElement> previousElem, ref IStructureElement prevNodeWithSyntacticError_correctElem, IParagraphTextInEditor paragraphTextFromWord,
            int startRangeOfFootNoteAtTheEnd, string textToParse, ref List<IDocumentElement> newDocElems, ITreeElem<IDocumentElement> prevNode1,
            List<IStructureElement> nextStructElems, ITreeElem<IDocumentElement> tree, DocumentType documentType, List<DocumentType> docTypes, DocumentGroup documentGroup)
        {
            _structureElementsManager.GetNextStructElemsOfElems(node, ref levelOfNewDocument, ref level, ref previousElem, ref prevNodeWithSyntacticError_correctElem, paragraphTextFromWord, startRangeOfFootNoteAtTheEnd, textToParse, ref newDocElems, prevNode1, nextStructElems, tree, documentType, documentGroup, docTypes);
        }

        /// <summary>
        /// Returns the alternative structure elements the manager lists for prevNodeStructureElem.
        /// </summary>
        private List<IStructureElement> GetErrorSameStructureElems(IStructureElement prevNodeStructureElem)
        {
            return _structureElementsManager.GetErrorSameStructureElems(prevNodeStructureElem);
        }

        /// <summary>
        /// Adjusts previousElem and levelOfNewDocument in place when the node before was undefined.
        /// </summary>
        private void SetPreviousElementAndLevelOfDocumentForPrevNodeUndefinedElem(ITreeElem<IDocumentElement> prevNode, ref Levels levelOfNewDocument,
            ref ITreeElem<IDocumentElement> previousElem, ITreeElem<IDocumentElement> prevNode1, bool parentNode)
        {
            _elementLevelManager.SetPreviousElementAndLevelOfDocumentForPrevNodeUndefinedElem(prevNode, ref levelOfNewDocument, ref previousElem, prevNode1, parentNode);
        }
    }
}
