/*
 * Turns the text of one editor paragraph into document elements by trying the candidate structure
 * elements, in order, against their regular expressions. The first candidate that produces an
 * element wins. The new element's attributes are set from the matching expression, and attribute
 * or binary-file kinds may also switch the document type. Creating parent-child and semantic-error
 * elements and setting attributes are handed to the structure-elements and attributes managers
 * built in the constructor.
 */
using LegislatorWord.Document.Main.Providers.Interfaces;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using System.Collections.Generic;

namespace LegislatorWord.Document.Main.Providers
{
    public class TextParser : ITextParser
    {
        #region Fields
        private IAttributesManager _attributesManager;
        private IStructureElementsManager _structureElementsManager;
        #endregion

        #region Constructor
        /// <summary>
        /// Each parser builds its own pair of managers, and the private delegating methods below go
        /// through them.
        /// </summary>
        public TextParser()
        {
            _attributesManager = new AttributesManager();
            _structureElementsManager = new StructureElementsManager();
        }
        #endregion

        #region ParseText
        /// <summary>
        /// Results come back through newDocElems and newDocElem. If newDocElem arrives non-null,
        /// the loop ends after the first candidate, whatever that candidate matched.
        /// </summary>
        public void ParseText(List<IStructureElement> nextElems, IParagraphTextInEditor paragraphTextFromWord, 
                              ref List<IDocumentElement> newDocElems, ref IDocumentElement newDocElem, 
                              string textToParse, int startRangeOfFootNoteAtTheEnd,
                              DocumentType documentType,
                              List<DocumentType> docTypes,
                              DocumentGroup documentGroup)
        {
            IDocElemValue value;
            IEditorRange text=null;
            // Candidates are tried in list order, so an earlier structure element wins when
            // several could match the same text.
            foreach (IStructureElement s in nextElems)
            {
                if (s.ElemType == StructureElement.StructureElementType.value_simple)
                {
                    // Within one candidate, the first matching expression is used and the rest are
                    // skipped by the break.
                    foreach (RegularExpression r in s.RegEx)
                    {
                        // The matcher gets the footnote start offset and returns the parsed value
                        // together with the matched editor range.
                        if (r.IsMatch(paragraphTextFromWord, textToParse, startRangeOfFootNoteAtTheEnd, out value, out text, documentType))
                        {
                            newDocElem = new DocumentElement(s, value, text);
                            // The matched range may be null, in which case the element keeps its
                            // default starting-notes flag.
                            if(text!=null)
                            {
                                newDocElem.StartingNotesExists = text.StartingNotesExists;
                            }
                            this.SetAttributesFromRegularExpression(newDocElem, r);
                            newDocElems.Add(newDocElem);
                            break;
                        }
                    }
                }
                else if (s.ElemType == StructureElement.StructureElementType.value_parentChild)//Type = 2 PARENT-child
                {
                    IDocElemValue value2 = null;
                    IEditorRange text2= null;
                    foreach (RegularExpression r in s.RegEx)
                    {
                        if (r.IsMatch(paragraphTextFromWord, textToParse, startRangeOfFootNoteAtTheEnd, out value, 
                                      out text, out value2, out text2, documentType))
                        {
                            // The list from the manager replaces newDocElems outright, so anything
                            // the caller put in it is dropped.
                            newDocElems = this.CreateParentChildDocumentElement(s, value, text, value2, text2, documentGroup);
                            newDocElem = newDocElems[1];//Pierwszy jest domyslny parent

                            //Notki startowe
                            if (text2 == null) //nie ma lewego może być paragraph
                            {
                                // With no second range, the parent and child keep their default
                                // starting-notes flags and get no attributes from the expression.
                                break;
                            }
                            // Parent and child both take the starting-notes flag from the second
                            // range, and both get the same expression's attributes.
                            newDocElems[0].StartingNotesExists = text2.StartingNotesExists;
                            this.SetAttributesFromRegularExpression(newDocElems[0], r);
                            newDocElems[1].StartingNotesExists = text2.StartingNotesExists;
                            this.SetAttributesFromRegularExpression(newDocElems[1], r);
                            break;
                        }
                    }

                }
                else if (s.ElemType == StructureElement.StructureElementType.attr ||
                         s.ElemType == StructureElement.StructureElementType.binaryFile)//Type 3/4 - akceptacje
                {
                    foreach (RegularExpression r in s.RegEx)
                    {
                        string val;
                        string val2;
                        IEditorRange text_1;
                        List<IDocAttribute> lockedAttributes;
                        // This overload yields two plain strings, a range and a list of locked
                        // attributes instead of an IDocElemValue, and the resulting element is
                        // filled from them.
                        if (r.IsMatch(paragraphTextFromWord, textToParse, out val, out val2,out text_1, out lockedAttributes, documentType, true))
                        {
                            newDocElem = new DocumentElement(s);
                            newDocElem.Value = new DocElemValue(val);
                            newDocElem.Attributes = lockedAttributes;
                            newDocElem.Value2 = new DocElemValue(val2);
                            newDocElem.Text = text_1;

                            this.SetAttributesFromRegularExpression(newDocElem, r);
                            // A type assigned here through ref lands in this method's own
                            // documentType parameter, and that is the value the next line uses.
                            this.SetNewDocumentType(r.DocumentTypeSymbol, docTypes, ref documentType);
                            this.SetDocumentTypeAttribute(r.DocumentTypeAttributeSymbol, documentType);
                            
                            newDocElems.Add(newDocElem);
                            break;
                        }
                    }
                }
                else if (s.ElemType == StructureElement.StructureElementType.unitText)//Type = 5 SemanticError                         
                {
                    // Unit text is considered only for paragraphs that contain no content
                    // controls.
                    if (paragraphTextFromWord.ContentControls.Count == 0)
                    {
                        IDocumentElement errorDocElem;
                        // If the manager classifies the paragraph as a semantic error, no element
                        // is added here. Only otherwise are the unit-text expressions tried.
                        if (!CreateSemanticErrorElement(paragraphTextFromWord, textToParse, false, out errorDocElem, documentGroup, documentType))
                        {
                            foreach (RegularExpression r in s.RegEx)
                            {
                                // Unlike the value_simple branch, the footnote start offset is
                                // passed as 0 here.
                                if (r.IsMatch(paragraphTextFromWord, textToParse, 0, out value, out text, documentType))
                                {
                                    newDocElem = new DocumentElement(s, value, text);
                                    if (text != null)
                                    {
                                        newDocElem.StartingNotesExists = text.StartingNotesExists;
                                    }
                                    this.SetAttributesFromRegularExpression(newDocElem, r);
                                    newDocElems.Add(newDocElem);
                                    break;
                                }
                            }
                        }
                    }
                }
                // Stops at the first candidate that left an element. A candidate without a match
                // lets the next one run.
                if (newDocElem != null)
                {
                    break;
                }
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Podział na parenta i dziecko
        /// </summary>
        /// <param name="sEl"></param>
        /// <param name="value"></param>
        /// <param name="text"></param>
        /// <returns></returns>
        private List<IDocumentElement> CreateParentChildDocumentElement(IStructureElement sEl, IDocElemValue value, 
                                                                        IEditorRange text, 
                                                                        IDocElemValue value2, IEditorRange text2,
                                                                        DocumentGroup documentGroup)
        {
            return _structureElementsManager.CreateParentChildDocumentElement(sEl, value, text, value2, text2, documentGroup);
        }

        /// <summary>
        /// Returns true when the manager treats the paragraph as a semantic error. Any created
        /// element comes back through newDocElem.
        /// </summary>
        private bool CreateSemanticErrorElement(IParagraphTextInEditor paragraphTextFromWord, string textToParse, bool createDocumentElement, out IDocumentElement newDocElem, DocumentGroup documentGroup, DocumentType documentType)
        {
            return _structureElementsManager.CreateSemanticErrorElement(paragraphTextFromWord, textToParse, createDocumentElement, out newDocElem, documentGroup, documentType);
        }

        /// <summary>
        /// documentType is passed by ref so the manager can replace it using the symbol and the
        /// list of known types.
        /// </summary>
        private void SetNewDocumentType(string docTypeSymbol, List<DocumentType> docTypes, ref DocumentType documentType)
        {
            _structureElementsManager.SetNewDocumentType(docTypeSymbol, docTypes, ref documentType);
        }

        private void SetDocumentTypeAttribute(string attrSymbol, DocumentType documentType)
        {
            _attributesManager.SetDocumentTypeAttribute(attrSymbol, documentType);
        }

        private void SetAttributesFromRegularExpression(IDocumentElement newDocElem, RegularExpression regEx)
        {
            _attributesManager.SetAttributesFromRegularExpression(newDocElem, regEx);
        }
        #endregion
    }
}
