/*
 * Builds the structure-element model used to recognise paragraphs, and answers queries against it
 * while a document tree is parsed. LoadDocumentGroups creates one DocumentGroup with its symbol
 * lists. SetDocumentGroup then loads attributes and structure elements into it, registers root
 * elements, loads document types and resolves parent elements by symbol. SetElementStructures
 * numbers every element (LP) and turns symbol strings into element references through
 * GetStructureElement, so it must finish before any matching. At parse time
 * GetNextStructureElements turns a next-element rule and a tree node into candidate elements, and
 * GetNewDocElemOfStructureElems tries them in order through GetDocumentElemOfStructElem.
 * Candidates carry scratch state in _NextElem, _NextElemLevel and _NextElemLevelCount: the Get*
 * helpers write it, and it is read back when a match is found, so it always reflects the most
 * recent query.
 */
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using LegislatorWord.Document.UserSettings;
using LegislatorWord.Document.Main.Comparer;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LegislatorWord.Document.Main.Providers
{
    /// <summary>
    /// This class implements IStructureElementsManager interface, which is responsible for  defining structure of document elements.
    /// </summary>
    public class StructureElementsManager : IStructureElementsManager
    {
        /// <summary>
        /// Receives every attribute operation of this class: group and type loading, lookup by
        /// symbol, and copying attributes from a matched regular expression. It is assigned only in
        /// InitializeFields, so all calls share one manager and its state for the life of this
        /// object.
        /// </summary>
        private IAttributesManager _attributesManager;

        /// <summary>
        /// The default constructor
        /// </summary>
        public StructureElementsManager()
        {
            // Creates the attribute manager before any other member can run, because the private
            // wrappers at the end of the class forward to it without a null check.
            InitializeFields();
        }

        /// <summary>
        /// Load user settings which group and type of the document can be used in LegislatorWord application.
        /// </summary>
        /// <returns>user settings which group and type of the document can be used in LegislatorWord application </returns>
        public List<UserDocumentTypeSettings> LoadUserDocTypeSetting()
        {
            // Each call asks SettingsFile again; nothing is cached or filtered here, so the result
            // reflects the settings source at the time of the call.
            return SettingsFile.GetTemplateSettings();
        }

        /// <summary>
        /// Loads document groups
        /// </summary>
        /// <returns>document groups</returns>
        public List<DocumentGroup> LoadDocumentGroups()
        {
            // Any failure, including one raised deep inside SetDocumentGroup, is rethrown as a new
            // Exception whose message gets a method prefix and whose InnerException keeps the
            // original, so the full chain of prefixes shows the call path.
            try
            {
                List<DocumentGroup> documentGroups = new List<DocumentGroup>();
                // Symbols that SetDocumentGroup later resolves into
                // docGroup.ParentsStructureElems, one GetStructureElement lookup per symbol in
                // this order; a symbol with no matching element yields a null entry there.
                List<string> parentsStructureElemsSymbols = new List<string>()
                {
                    "ustep_kropka", "art", "par", "rozdzial", "dzial", "tytul"
                };
                // These lists are stored on the group exactly as written. A symbol may occur in
                // several lists, for example "art" is both a parent symbol and a main renumbering
                // symbol, and each list is read independently.
                List<string> mainRenumberingStructureElemsSymbols = new List<string>()
                {
                    "art", "par", "zalacznik", "zalacznik_zalacznika"
                };
                // Read back in GetNewElementChildOfRenumeberingGroupStructureElem, which searches
                // backwards for the nearest earlier node whose element has one of these symbols
                // and anchors the new element under it.
                List<string> renumberingGroupsStructureElemsSymbols = new List<string>()
                {
                    "zalacznik", "zalacznik_zalacznika"
                };
                // A separate list for hierarchical renumbering; no method in this class reads it,
                // so its meaning lies with the code that consumes the group.
                List<string> mainHierarchicalRenumberingStructureElemsSymbols = new List<string>()
                {
                    "czesc", "ksiega", "tytul", "dzial", "rozdzial", "oddzial"
                };
                // Only one group is built, and SetDocumentGroup reads docGroups[0] only, so this
                // is the group that receives every structure element, root element and document
                // type below.
                DocumentGroup docGroup1 = new DocumentGroup("Akty prawne", "AKTY PRAWNE");
                docGroup1.ParentsStructureElemsSymbols = parentsStructureElemsSymbols;
                docGroup1.MainRenumberingStructureElemsSymbols = mainRenumberingStructureElemsSymbols;
                docGroup1.RenumberingGroupsStructureElemsSymbols = renumberingGroupsStructureElemsSymbols;
                docGroup1.MainHierarchicalRenumberingStructureElemsSymbols = mainHierarchicalRenumberingStructureElemsSymbols;
                // Parent symbols used for error descriptions of undefined elements; stored on the
                // group and not read by this class.
                docGroup1.UndefinedElem_ErrorDescription_ParentSymbols = new List<string>()
                    {
                        "zalacznik", "zalacznik_zalacznika", "art", "par"
                    };
                // Quotation marks kept on the group as one-character strings; this class does not
                // read them.
                docGroup1.AllQuotationSigns = new List<string>() { "”", "“", "”", "\"", "„"};
                documentGroups.Add(docGroup1);
                // The group is filled before it is returned, so callers receive a group whose
                // elements, root elements and parent elements are already resolved. Any exception
                // thrown in there leaves this method through the catch below, and the half-built
                // list is discarded.
                SetDocumentGroup(documentGroups);
                return documentGroups;
            }
            catch (Exception exc)
            {
                throw new Exception("LoadDocumentGroups: " + exc.Message, exc);
            }
        }
        /// <summary>
        /// Loads document types
        /// </summary>
        /// <param name="docGroup"></param>
        /// <returns>List of document types</returns>
        public List<DocumentType> LoadDocumentTypes(DocumentGroup docGroup)
        {
            // Builds the fixed list of document types for docGroup, each in its own block: create,
            // give it the shared parent symbols, add it to docTypes, then either add it to
            // templates or call a type-specific attribute loader. The order of the blocks is the
            // order of the returned list, and GetDocumentType returns the first type whose Symbol
            // matches.
            try
            {
                List<DocumentType> docTypes = new List<DocumentType>();
                // One list object shared by reference by every type that is assigned it, so
                // modifying it through one type's ParentsStructureElemsSymbols changes what all of
                // them see.
                List<string> parentsStructureElemsSymbols = new List<string>() { 
                    "ustep_kropka", "art", "par", "oddzial",
                    "rozdzial", "dzial", "tytul", "ksiega",
                    "czesc", "zalacznik"};
                // templates collects the types that receive standard attributes in one
                // LoadStandardAttributes call after all types exist; types left out of it are
                // given attributes by a type-specific loader called right after they are created.
                List<DocumentType> templates = new List<DocumentType>();
                List<DocumentType> charts = new List<DocumentType>();
                // 'ustawa'
                DocumentType docTyp1 = new DocumentType("USTAWA", "USTAWA");

                // Every type except the supervisory one below receives the shared parent symbol
                // list; the loop after the last block resolves those symbols into structure
                // elements.
                docTyp1.ParentsStructureElemsSymbols = parentsStructureElemsSymbols;
                templates.Add(docTyp1);
                docTypes.Add(docTyp1);
                // 'uchwała'
                docTyp1 = new DocumentType("UCHWAŁA", "UCHWAŁA");
                docTyp1.ParentsStructureElemsSymbols = parentsStructureElemsSymbols;
                docTypes.Add(docTyp1);
                templates.Add(docTyp1);

            
                // 'rozstrzygnięcie nadzorcze'
                docTyp1 = new DocumentType("ROZSTRZYGNIĘCIE NADZORCZE", "ROZSTRZYG_NADZ");
                // Unlike the others, this type is not given the shared parent list and is not
                // added to templates. Its attributes come from
                // LoadAttributes_DECYZJA_ROZSTRZYGNIECIE, the same loader used for DECYZJA.
                docTypes.Add(docTyp1);
                LoadAttributes_DECYZJA_ROZSTRZYGNIECIE(docTyp1, docGroup);
                // 'zarządzenie'
                docTyp1 = new DocumentType("ZARZĄDZENIE", "ZARZĄDZENIE");
                docTyp1.ParentsStructureElemsSymbols = parentsStructureElemsSymbols;
                docTypes.Add(docTyp1);
                templates.Add(docTyp1);
                // 'rozporządzenie'
                docTyp1 = new DocumentType("ROZPORZĄDZENIE", "ROZPORZĄDZENIE");
                docTyp1.ParentsStructureElemsSymbols = parentsStructureElemsSymbols;
                docTypes.Add(docTyp1);
                templates.Add(docTyp1);
                // 'obwieszczenie'
                docTyp1 = new DocumentType("OBWIESZCZENIE", "OBWIESZCZENIE");
                docTyp1.ParentsStructureElemsSymbols = parentsStructureElemsSymbols;
                docTypes.Add(docTyp1);
                templates.Add(docTyp1);
                // 'decyzja'
                docTyp1 = new DocumentType("DECYZJA", "DECYZJA");
                docTyp1.ParentsStructureElemsSymbols = parentsStructureElemsSymbols;
                docTypes.Add(docTyp1);
                // DECYZJA shares the attribute loader of the supervisory type above and, like it,
                // stays out of templates, so LoadStandardAttributes never sees it.
                LoadAttributes_DECYZJA_ROZSTRZYGNIECIE(docTyp1, docGroup);
                // 'porozumienie'
                docTyp1 = new DocumentType("POROZUMIENIE", "POROZUMIENIE");
                docTyp1.ParentsStructureElemsSymbols = parentsStructureElemsSymbols;
                docTypes.Add(docTyp1);
                templates.Add(docTyp1);
                // 'postanowienie'
                docTyp1 = new DocumentType("POSTANOWIENIE", "POSTANOWIENIE");
                docTyp1.ParentsStructureElemsSymbols = parentsStructureElemsSymbols;
                docTypes.Add(docTyp1);
                // Type-specific loader; POSTANOWIENIE is not added to templates.
                LoadAttributes_POSTANOWIENIE(docTyp1, docGroup);
                // 'wyrok'
                docTyp1 = new DocumentType("WYROK", "WYROK");
                docTyp1.ParentsStructureElemsSymbols = parentsStructureElemsSymbols;
                docTypes.Add(docTyp1);
                // WYROK also has its own loader and stays out of templates.
                LoadAttributes_WYROK(docTyp1, docGroup);
                // 'komunikat'
                docTyp1 = new DocumentType("KOMUNIKAT", "KOMUNIKAT");
                docTyp1.ParentsStructureElemsSymbols = parentsStructureElemsSymbols;
                docTypes.Add(docTyp1);
                templates.Add(docTyp1);
                // 'instrukcja'
                docTyp1 = new DocumentType("INSTRUKCJA", "INSTRUKCJA");
                docTyp1.ParentsStructureElemsSymbols = parentsStructureElemsSymbols;
                docTypes.Add(docTyp1);
                templates.Add(docTyp1);
                // 'informacja'
                docTyp1 = new DocumentType("INFORMACJA", "INFORMACJA");
                docTyp1.ParentsStructureElemsSymbols = parentsStructureElemsSymbols;
                docTypes.Add(docTyp1);
                templates.Add(docTyp1);
                // 'umowa'
                docTyp1 = new DocumentType("UMOWA", "UMOWA");
                docTyp1.ParentsStructureElemsSymbols = parentsStructureElemsSymbols;
                docTypes.Add(docTyp1);
                templates.Add(docTyp1);
                // 'zaświadczenie'
                docTyp1 = new DocumentType("ZAŚWIADCZENIE", "ZAŚWIADCZENIE");
                docTyp1.ParentsStructureElemsSymbols = parentsStructureElemsSymbols;
                docTypes.Add(docTyp1);
                // ZASWIADCZENIE gets its own loader and no standard attributes.
                LoadAttributes_ZASWIADCZENIE(docTyp1, docGroup);
                // 'konstytucja'
                docTyp1 = new DocumentType("KONSTYTUCJA", "KONSTYTUCJA");
                docTyp1.ParentsStructureElemsSymbols = parentsStructureElemsSymbols;
                docTypes.Add(docTyp1);
                templates.Add(docTyp1);
                // 'rozkaz'
                docTyp1 = new DocumentType("ROZKAZ", "ROZKAZ");
                docTyp1.ParentsStructureElemsSymbols = parentsStructureElemsSymbols;
                docTypes.Add(docTyp1);
                templates.Add(docTyp1);
                // 'traktat'
                docTyp1 = new DocumentType("TRAKTAT", "TRAKTAT");
                docTyp1.ParentsStructureElemsSymbols = parentsStructureElemsSymbols;
                docTypes.Add(docTyp1);
                templates.Add(docTyp1);
                // 'aneks'
                docTyp1 = new DocumentType("ANEKS", "ANEKS");
                docTyp1.ParentsStructureElemsSymbols = parentsStructureElemsSymbols;
                docTypes.Add(docTyp1);
                templates.Add(docTyp1);
                // 'sprawozdanie'
                docTyp1 = new DocumentType("SPRAWOZDANIE", "SPRAWOZDANIE");
                docTyp1.ParentsStructureElemsSymbols = parentsStructureElemsSymbols;
                docTypes.Add(docTyp1);
                templates.Add(docTyp1);
                // 'ogłoszenie'
                docTyp1 = new DocumentType("OGŁOSZENIE", "OGŁOSZENIE");
                docTyp1.ParentsStructureElemsSymbols = parentsStructureElemsSymbols;
                docTypes.Add(docTyp1);
                templates.Add(docTyp1);
                // 'apel'
                docTyp1 = new DocumentType("APEL", "APEL");
                docTyp1.ParentsStructureElemsSymbols = parentsStructureElemsSymbols;
                docTypes.Add(docTyp1);
                templates.Add(docTyp1);
                // 'umowa'
                docTyp1 = new DocumentType("UMOWA", "UMOWA");
                docTyp1.ParentsStructureElemsSymbols = parentsStructureElemsSymbols;
                docTypes.Add(docTyp1);
                templates.Add(docTyp1);
                // 'umowa_partnerstwa'
                docTyp1 = new DocumentType("UMOWA PARTNERSTWA", "UMOWA-PARTNERSTWA");
                docTyp1.ParentsStructureElemsSymbols = parentsStructureElemsSymbols;
                docTypes.Add(docTyp1);
                templates.Add(docTyp1);

                // Parent symbols are resolved only now, after every type exists, and they need the
                // group's structure elements to be loaded already; SetDocumentGroup ensures this
                // by calling LoadStructureElements first. Each symbol adds one GetStructureElement
                // result, which is null when no element carries that symbol.
                foreach (DocumentType docType in docTypes)
                {
                    foreach (string parentsSymbol in docType.ParentsStructureElemsSymbols)
                    {
                        docType.ParentsStructureElems.Add(GetStructureElement(docGroup, parentsSymbol));
                    }
                }
                // Standard attributes go to the template types first. The loop below then gives
                // LoadDocumentTypeAttributes to every type that still has no attributes, so a type
                // touched by neither the batch nor a specific loader is still filled.
                LoadStandardAttributes(templates, docGroup);

                templates = new List<DocumentType>();
                foreach (DocumentType docT in docTypes)
                {
                    // An attribute count of 0 is the only test that no earlier loader filled this
                    // type; a loader that adds nothing leaves the type eligible here.
                    if(docT.Attributes.Count == 0)
                    {
                        LoadDocumentTypeAttributes(docGroup, docT);
                    }
                }
                return docTypes;
            }
            catch (Exception exc)
            {
                throw new Exception("LoadDocumentGroups: " + exc.Message, exc);
            }
        }
        /// <summary>
        /// Load structure elements and document groups.
        /// </summary>
        /// <param name="docGroups">document groups</param>
        public void SetDocumentGroup( List<DocumentGroup> docGroups)
        {
            // Order matters: attributes are loaded before structure elements, and structure
            // elements before root registration and LoadDocumentTypes, because both of those look
            // elements up by symbol in the already loaded group.
            try
            {
                // Only the first group is used. An empty list throws ArgumentOutOfRangeException
                // here, which the catch below wraps with the method prefix.
                DocumentGroup docGroup = docGroups[0];
                LoadAttributes(docGroups[0]);
                LoadStructureElements(docGroups[0]);

                // Root elements are registered in this fixed order through the group's own
                // GetStructureElement. GetNextElementsOfNode returns RootElements as the candidate
                // list after an undefined node, so this order is the order in which root
                // candidates are tried.
                docGroup.AddRootStructureElement(docGroup.GetStructureElement("podpis"));
                docGroup.AddRootStructureElement(docGroup.GetStructureElement("projektNr"));
                docGroup.AddRootStructureElement(docGroup.GetStructureElement("projekt"));
                docGroup.AddRootStructureElement(docGroup.GetStructureElement("typDokumentu"));
                docGroup.AddRootStructureElement(docGroup.GetStructureElement("zalacznik"));
                docGroup.AddRootStructureElement(docGroup.GetStructureElement("zalaczniki"));
                docGroup.AddRootStructureElement(docGroup.GetStructureElement("czesc"));
                docGroup.AddRootStructureElement(docGroup.GetStructureElement("ksiega"));
                docGroup.AddRootStructureElement(docGroup.GetStructureElement("tytul"));
                docGroup.AddRootStructureElement(docGroup.GetStructureElement("dzial"));
                docGroup.AddRootStructureElement(docGroup.GetStructureElement("rozdzial"));
                docGroup.AddRootStructureElement(docGroup.GetStructureElement("oddzial"));
                docGroup.AddRootStructureElement(docGroup.GetStructureElement("art_zm_gl"));
                docGroup.AddRootStructureElement(docGroup.GetStructureElement("art_zm_dod"));
                docGroup.AddRootStructureElement(docGroup.GetStructureElement("art_zm_uchyl"));
                docGroup.AddRootStructureElement(docGroup.GetStructureElement("art_zm"));
                docGroup.AddRootStructureElement(docGroup.GetStructureElement("art_ustep_pierwszy_slubowanie"));
                docGroup.AddRootStructureElement(docGroup.GetStructureElement("art_par_pierwszy_slubowanie"));
                docGroup.AddRootStructureElement(docGroup.GetStructureElement("art_slubowanie"));
                docGroup.AddRootStructureElement(docGroup.GetStructureElement("art_ustep_pierwszy_dwukropek"));
                docGroup.AddRootStructureElement(docGroup.GetStructureElement("art_ustep_pierwszy_kropka"));
                docGroup.AddRootStructureElement(docGroup.GetStructureElement("art_wstep_do_wylicz"));
                // The article variants above are registered before plain "art", and the paragraph
                // variants before plain "par", so the more specific variants come first in the
                // root candidate list.
                docGroup.AddRootStructureElement(docGroup.GetStructureElement("art"));
                docGroup.AddRootStructureElement(docGroup.GetStructureElement("par_zm_gl"));
                docGroup.AddRootStructureElement(docGroup.GetStructureElement("par_zm_dod"));
                docGroup.AddRootStructureElement(docGroup.GetStructureElement("par_zm_uchyl"));
                docGroup.AddRootStructureElement(docGroup.GetStructureElement("par_zm"));
                docGroup.AddRootStructureElement(docGroup.GetStructureElement("par_ustep_pierwszy_slubowanie"));
                docGroup.AddRootStructureElement(docGroup.GetStructureElement("par_pierwszy_slubowanie"));
                docGroup.AddRootStructureElement(docGroup.GetStructureElement("par_slubowanie"));
                docGroup.AddRootStructureElement(docGroup.GetStructureElement("par_ustep_pierwszy_dwukropek"));
                docGroup.AddRootStructureElement(docGroup.GetStructureElement("par_ustep_pierwszy_kropka"));
                docGroup.AddRootStructureElement(docGroup.GetStructureElement("par_wstep_do_wylicz"));
                docGroup.AddRootStructureElement(docGroup.GetStructureElement("par"));
                docGroup.AddRootStructureElement(docGroup.GetStructureElement("data_dokumentu_glowna"));
                docGroup.AddRootStructureElement(docGroup.GetStructureElement("uzasadnienie"));
                // Runs only after structure elements and root elements exist, because
                // LoadDocumentTypes resolves each type's parent symbols against the loaded
                // elements.
                LoadDocumentTypes(docGroup);

                // The group's parent list is recreated on each call, so running SetDocumentGroup
                // again replaces it instead of appending; a symbol with no element adds null.
                docGroup.ParentsStructureElems = new List<IStructureElement>();
                foreach (string sym in docGroup.ParentsStructureElemsSymbols)
                {
                    docGroup.ParentsStructureElems.Add(GetStructureElement(docGroup, sym));
                }
            }
            catch (Exception exc)
            {
                throw new Exception("SetDocumentGroup: " + exc.Message, exc);
            }
        }
        /// <summary>
        /// Set document types.
        /// </summary>
        /// <param name="symbol">symbol</param>
        /// <param name="docTypes">document types</param>
        /// <param name="documentType">document type</param>
        public void SetDocumentType(string symbol, List<DocumentType> docTypes, ref DocumentType documentType)
        {
            try
            {
                // The out value is cleared first, so a null or empty symbol, or one that matches
                // no type, leaves documentType null.
                documentType = null;

                if (symbol != null && symbol != "")
                {
                    foreach (DocumentType docType in docTypes)
                    {
                        // First match wins. DocumentTypeAttribute is reset to null on the
                        // DocumentType object in the list itself, so every holder of that object
                        // sees the reset, not just the caller.
                        if (docType.Symbol == symbol)
                        {
                            documentType = docType;
                            documentType.DocumentTypeAttribute = null;
                            break;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                throw new Exception("SetDocumentType: " + exc.Message, exc);
            }
        }
        /// <summary>
        /// Set new document type
        /// </summary>
        /// <param name="docTypeSymbol"></param>
        /// <param name="docTypes"></param>
        /// <param name="documentType"></param>
        public void SetNewDocumentType(string docTypeSymbol, List<DocumentType> docTypes, ref DocumentType documentType)
        {
            // Unlike SetDocumentType, a null or empty symbol leaves the caller's documentType
            // unchanged rather than clearing it, so in GetDocumentElemOfStructElem a regular
            // expression that names no document type keeps the current type.
            if (docTypeSymbol != null && docTypeSymbol != "")
            {
                SetDocumentType(docTypeSymbol, docTypes, ref documentType);
            }
        }
        /// <summary>
        /// Get document type
        /// </summary>
        /// <param name="symbol">symbol</param>
        /// <param name="docTypes">document types</param>
        /// <returns>document type</returns>
        public DocumentType GetDocumentType(string symbol, List<DocumentType> docTypes)
        {
            try
            {
                // Linear search by Symbol returning the first match or null; unlike
                // SetDocumentType it does not reset DocumentTypeAttribute.
                foreach (DocumentType docType in docTypes)
                {
                    if (docType.Symbol == symbol)
                    {
                        return docType;
                    }
                }
                return null;
            }
            catch (Exception exc)
            {
                throw new Exception("SetDocumentType: " + exc.Message, exc);
            }
        }
        /// <summary>
        /// Gets special endChars of structure element.
        /// </summary>
        /// <param name="sEl">structure element</param>
        /// <param name="node">node in a tree</param>
        /// <param name="tree">tree</param>
        /// <param name="documentType">document type</param>
        /// <returns>special endChars of structure element.</returns>
        public List<ISpecialEndChar> GetSpecialEndCharsOfStructElem(IStructureElement sEl, ITreeElem<IDocumentElement> node, ITreeElem<IDocumentElement> tree, DocumentType documentType)
        {
            // Keeps each special end char whose conditions all pass; one with no conditions is
            // always kept. Each condition goes through DocumentElement.ConditionFulfilled with 0
            // as its last argument, checking stops at the first failure, and the result keeps the
            // order of sEl.SpecialEndChars.
            List<ISpecialEndChar> list = new List<ISpecialEndChar>();
            if (sEl.SpecialEndChars.Count > 0)
            {
                foreach (ISpecialEndChar spec in sEl.SpecialEndChars)
                {
                    bool add = true;
                    foreach (ICondition con in spec.Conditions)
                    {
                        if (!DocumentElement.ConditionFulfilled(con, node, tree, documentType, 0))
                        {
                            add = false;
                            break;
                        }
                    }
                    if (add)
                    {
                        list.Add(spec);
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// Create document element.
        /// </summary>
        /// <param name="sEl">structure element</param>
        /// <param name="value">document element value</param>
        /// <param name="text">text</param>
        /// <param name="value2">document element value</param>
        /// <param name="text2">text</param>
        /// <param name="documentGroup">document group</param>
        /// <returns>list of document elements</returns>
        public List<IDocumentElement> CreateParentChildDocumentElement(IStructureElement sEl, IDocElemValue value, IEditorRange text, IDocElemValue value2, IEditorRange text2, DocumentGroup documentGroup)
        {
            // Produces exactly two elements for one parent-child structure element: first the
            // parent, built from ParentChildElementType_ParentSymbol with value and text, then the
            // child, built from ParentChildElementType_ChildSymbol with value2 and text2. Each one
            // holds the other's value in Value2, and both point back to sEl through
            // ParentChildStructureElem.
            List<IDocumentElement> list = new List<IDocumentElement>();
            IDocumentElement newDocElem = null;
            newDocElem = new DocumentElement(GetStructureElement(documentGroup, sEl.ParentChildElementType_ParentSymbol), value, text);
            newDocElem.Value2 = value2; //uwaga: zgodnie z regulami Tutaj używane są takie wartości aby element drugi, dziecko, miał swój symbol, a nie symbol z pierwszego elementu
            // Text is overwritten with text2 after construction, so the parent ends up holding
            // text2 rather than the text it was built with.
            newDocElem.Text = text2;
            newDocElem.ParentChildStructureElem = sEl;
            list.Add(newDocElem);
            newDocElem = new DocumentElement(GetStructureElement(documentGroup, sEl.ParentChildElementType_ChildSymbol), value2, text2);
            newDocElem.Value2 = value;
            newDocElem.Text = text2;
            newDocElem.ParentChildStructureElem = sEl;
            list.Add(newDocElem);
            return list;
        }
        /// <summary>
        /// Check if condition is fulfilled.
        /// </summary>
        /// <param name="condition">condtion</param>
        /// <param name="tree">tree</param>
        /// <param name="documentType">document type</param>
        /// <returns>true/false</returns>
        public bool ConditionFulfilled(ICondition condition, ITreeElem<IDocumentElement> tree, DocumentType documentType)
        {
            // isDocumentType passes when a type is set and its Symbol is in Params;
            // isNoDocumentType passes when no type is set or its Symbol is not in Params. The
            // attribute cases compare Params[0] with each attribute symbol from the node, its
            // following nodes and its children. Any type without a case, and isDocumentType with a
            // null type, yield false.
            bool fullfilled = false;
            switch (condition.Type)
            {
                case Condition.ConditionType.isDocumentType:
                    if (documentType != null)
                    {
                        return condition.Params.Contains(documentType.Symbol);
                    }
                    break;
                case Condition.ConditionType.isNoDocumentType:
                    if (documentType == null)
                    {
                        return true;
                    }
                    else if (!condition.Params.Contains(documentType.Symbol))
                    {
                        return true;
                    }
                    break;
                  case Condition.ConditionType.hasAttribute:
                    // Example: with Params[0] equal to S, hasAttribute returns true at the first
                    // attribute whose Symbol is S, while hasNoAttribute returns false at that
                    // point and true only after scanning every attribute. An empty Params list
                    // throws as soon as one attribute is examined.
                    foreach (IDocAttribute docAttr in tree.GetAllAttributesOfNodeAndNextNodesAndChildNodes())
                    {
                        if (docAttr.Attribute.Symbol == condition.Params[0])
                        {
                            return true;
                        }
                    }
                    break;
              case Condition.ConditionType.hasNoAttribute:                   
                    foreach (IDocAttribute docAttr in tree.GetAllAttributesOfNodeAndNextNodesAndChildNodes())
                    {
                        if (docAttr.Attribute.Symbol == condition.Params[0])
                        {
                            return false;
                        }
                    }
                    return true;
            }
            return fullfilled;
        }
        /// <summary>
        /// Gets all structure elemnents of the base element
        /// </summary>
        /// <param name="docType">document group</param>
        /// <param name="baseElemSymbol">base element</param>
        /// <returns>structure elemnents</returns>
        public List<IStructureElement> GetAllStructureElementsOfBaseElement(DocumentGroup docType, string baseElemSymbol)
        {
            // Collects elements derived from baseElemSymbol, in AllStructureElements order. An
            // element with base symbols is included when any of them equals the argument; one
            // without bases only when its own Symbol does. Example: an element X with bases [A, B]
            // is returned for B, but not for X itself.
            List<IStructureElement> sElems = new List<IStructureElement>();
            try
            {
                foreach (IStructureElement sEl in docType.AllStructureElements)
                {
                    List<string> symbols = sEl.GetAllBaseElementsSymbols();
                    if (symbols.Count > 0)
                    {
                        foreach (string sym in symbols)
                        {
                            if (baseElemSymbol == sym)
                            {
                                sElems.Add(sEl);
                            }
                        }
                    }
                    else
                    {
                        if (sEl.Symbol == baseElemSymbol)
                        {
                            sElems.Add(sEl);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                throw new Exception("GetAllStructureElementsOfSymbols: " + exc.Message, exc);
            }
            return sElems;
        }
        /// <summary>
        /// Gets all structure elemnents of the base element
        /// </summary>
        /// <param name="docType">document group</param>
        /// <param name="baseNextEnterElemSymbol">base element</param>
        /// <returns>structure elements</returns>
        public List<IStructureElement> GetAllStructureElementsOfBaseNextEnterElement(DocumentGroup docType, string baseNextEnterElemSymbol)
        {
            // A plain filter on BaseNextEnterElementSymbol in AllStructureElements order; base
            // chains are not followed. The result is a new list, so callers may append to it
            // without touching stored data.
            List<IStructureElement> sElems = new List<IStructureElement>();
            try
            {
                foreach (IStructureElement sEl in docType.AllStructureElements)
                {
                    if (sEl.BaseNextEnterElementSymbol == baseNextEnterElemSymbol)
                    {
                        sElems.Add(sEl);
                    }
                }
            }
            catch (Exception exc)
            {
                throw new Exception("GetAllStructureElementsOfBaseNextEnterElement: " + exc.Message, exc);
            }
            return sElems;
        }
        /// <summary>
        /// Gets all structure elements of the list of elements
        /// </summary>
        /// <param name="docType">document group</param>
        /// <param name="sameElements">list of elements</param>
        /// <returns>structure elemnets</returns>
        public List<IStructureElement> GetAllStructureElementsOfSameElements(DocumentGroup docType, List<string> sameElements)
        {
            // The result follows the order of AllStructureElements, not the order of sameElements,
            // and symbols that match no element are ignored.
            List<IStructureElement> sElems = new List<IStructureElement>();
            try
            {
                foreach (IStructureElement sEl in docType.AllStructureElements)
                {
                    if (sameElements.Contains(sEl.Symbol))
                    {
                        sElems.Add(sEl);
                    }
                }
            }
            catch (Exception exc)
            {
                throw new Exception("GetAllStructureElementsOfSameElements: " + exc.Message, exc);
            }
            return sElems;
        }
        /// <summary>
        /// Sets structure elements
        /// </summary>
        /// <param name="tree">tree</param>
        /// <param name="documentGroup">document group</param>
        public void SetStructureElements(ITreeElem<IDocumentElement> tree, DocumentGroup documentGroup)
        {
            // Entry point for the whole tree; SetStructureElement does the work by walking it
            // depth-first from the root.
            SetStructureElement(tree, documentGroup);
        }
        /// <summary>
        /// Sets structure element
        /// </summary>
        /// <param name="n">node</param>
        /// <param name="documentGroup">document group</param>
        public void SetStructureElement(ITreeElem<IDocumentElement> n, DocumentGroup documentGroup)
        {
            // Only nodes without a structure element are resolved, so existing assignments
            // survive. The lookup uses the node's StructureElementSymbol. When it fails and the
            // symbol is "?", an undefined element is created for the group; any other unknown
            // symbol leaves StructureElem null.
            if (n.Key.StructureElem == null)
            {
                n.Key.StructureElem = GetStructureElement(documentGroup, n.StructureElementSymbol);
                if (n.Key.StructureElem == null && n.StructureElementSymbol == "?")
                {
                    n.Key.StructureElem = StructureElement.CreateUndefined(documentGroup);
                }
            }
            // The child chain is visited before the sibling chain, so a subtree is finished before
            // its next sibling; each level of nesting and each sibling adds one call frame.
            if (n.Child != null)
            {
                SetStructureElement(n.Child, documentGroup);
            }
            if (n.Next != null)
            {
                SetStructureElement(n.Next, documentGroup);
            }
        }
        /// <summary>
        /// Load structure elements
        /// </summary>
        /// <param name="docGroup"></param>
        public void LoadStructureElements(DocumentGroup docGroup)
        {
            // Calls a fixed sequence of TestUtils methods on the group, then SetElementStructures.
            // If these calls append to docGroup.AllStructureElements, their order sets LP
            // numbering, the order of CompareElemsByLP sorts, and which element
            // GetStructureElement returns first for a repeated symbol.
            try
            {
                TestUtils.Podpis(docGroup);
                TestUtils.PowinnoByc(docGroup);
                TestUtils.Paragraf_Zm_Glowna(docGroup);
                TestUtils.Paragraf_Zm_Dodajacy(docGroup);
                TestUtils.Paragraf_Zm(docGroup);
                TestUtils.Paragraf_Zm_Uchylenie(docGroup);
                TestUtils.ParagrafPierwszyKropka(docGroup);
                TestUtils.ParagrafPierwszyDwukropek(docGroup);
                TestUtils.ParagrafUstepPierwszySlubowanie(docGroup);
                TestUtils.ParagrafSlubowanie(docGroup);
                TestUtils.ParagrafUstepPierwszyDwukropek(docGroup);
                TestUtils.ParagrafUstepPierwszyKropka(docGroup);
                TestUtils.ParagrafWstepDoWyliczenia(docGroup);
                TestUtils.ParagrafPusty(docGroup);
                TestUtils.Paragraf(docGroup);
                TestUtils.Artykul_Zm_Glowna(docGroup);
                TestUtils.Artykul_Zm_Dodajacy(docGroup);
                TestUtils.Artykul_Zm(docGroup);
                TestUtils.Artykul_Zm_Uchylenie(docGroup);
                TestUtils.ArtykulUstepPierwszySlubowanie(docGroup);
                TestUtils.ArtykulParagrafPierwszySlubowanie(docGroup);
                TestUtils.ArtykułSlubowanie(docGroup);
                TestUtils.Slubowanie_PierwszyAkapit(docGroup);
                TestUtils.ArtykulUstepPierwszyDwukropek(docGroup);
                TestUtils.ArtykulUstepPierwszyKropka(docGroup);
                TestUtils.ArtykulParagrafPierwszyDwukropek(docGroup);
                TestUtils.ArtykulParagrafPierwszyKropka(docGroup);
                TestUtils.UstepSlubowanie(docGroup);
                TestUtils.Ustep_Zm(docGroup);
                TestUtils.UstepPierwszyKropka(docGroup);
                TestUtils.UstepPierwszyDwukropek(docGroup);
                TestUtils.UstepDwukropek(docGroup);
                TestUtils.UstepKropka(docGroup);
                TestUtils.ArtykulWstepDoWyliczenia(docGroup);
                TestUtils.ArtykulPusty(docGroup);
                TestUtils.Artykul(docGroup);
                /******obwieszczenie********** **/
                TestUtils.Obwieszczenie_UstepPierwszyDwukropek(docGroup);
                TestUtils.Obwieszczenie_Punkt_Srednik(docGroup);
                TestUtils.Obwieszczenie_Punkt_Kropka(docGroup);
                TestUtils.Obwieszczenie_Punkt_BrakZnaku(docGroup);
                TestUtils.Obwieszczenie_Punkt_StanPrawny(docGroup);
                TestUtils.Obwieszczenie_UstepDrugiDwukropek_KtoryStanowi(docGroup);
                TestUtils.Obwieszczenie_UstepDrugiDwukropek(docGroup);
                TestUtils.Obwieszczenie_Punkt_UstepuDrugiego(docGroup);
                TestUtils.Punkt_Zm_Dodajacy(docGroup);
                TestUtils.Punkt_Zm(docGroup);
                TestUtils.Punkt_Zm_Uchylenie_Srednik(docGroup);
                TestUtils.Punkt_Zm_Uchylenie_Kropka(docGroup);
                TestUtils.Punkt_CzescWspolnaWyliczenia(docGroup);
                TestUtils.Punkt_Srednik(docGroup);
                TestUtils.Punkt_Dwukropek(docGroup);
                TestUtils.Punkt_Kropka(docGroup);
                TestUtils.Punkt_Lub(docGroup);
                TestUtils.Punkt_BrakZnaku(docGroup);
                TestUtils.Obwieszczenie_Litera_PunktyUstepuDrugiego(docGroup);
                TestUtils.Litera_Zm_Dodajaca(docGroup);
                TestUtils.Litera_Zm(docGroup);
                TestUtils.Litera_Zm_Uchylenie_Srednik(docGroup);
                TestUtils.Litera_Zm_Uchylenie_Przecinek(docGroup);
                TestUtils.Litera_Zm_Uchylenie_Kropka(docGroup);
                TestUtils.Litera_CzescWspolna_Kropka(docGroup);
                TestUtils.Litera_Kropka(docGroup);
                TestUtils.Litera_Przecinek(docGroup);
                TestUtils.Litera_Srednik(docGroup);
                TestUtils.Litera_Lub(docGroup);
                TestUtils.Litera_CzescWspolna_Srednik(docGroup);
                TestUtils.Litera_Dwukropek(docGroup);
                TestUtils.Litera_BrakZnaku(docGroup);
                TestUtils.TiretPodwojne_CzescWspolna_Kropka(docGroup);
                TestUtils.TiretPodwojne_CzescWspolna_Srednik(docGroup);
                TestUtils.TiretPodwojne_CzescWspolna_Przecinek(docGroup);
                TestUtils.TiretPodwojne_Kropka(docGroup);
                TestUtils.TiretPodwojne_Przecinek(docGroup);
                TestUtils.TiretPodwojne_Srednik(docGroup);
                TestUtils.TiretPodwojne_BrakZnaku(docGroup);
                TestUtils.CyfraRzymska(docGroup);
                TestUtils.WielkaLitera(docGroup);
                TestUtils.TrescJednostkiCyfraRzymskaWielkaLitera(docGroup);
                TestUtils.Tiret_Zm_Dodajacy(docGroup);
                TestUtils.Tiret_Zm(docGroup);
                TestUtils.Tiret_Zm_Uchylenie_Przecinek(docGroup);
                TestUtils.Tiret_Zm_Uchylenie_Kropka(docGroup);
                TestUtils.Tiret_Zm_Uchylenie_Srednik(docGroup);
                TestUtils.Tiret_CzescWspolna_Kropka(docGroup);
                TestUtils.Tiret_CzescWspolna_Srednik(docGroup);
                TestUtils.Tiret_CzescWspolna_Przecinek(docGroup);
                TestUtils.Tiret_Kropka(docGroup);
                TestUtils.Tiret_Przecinek(docGroup);
                TestUtils.Tiret_Srednik(docGroup);
                TestUtils.Tiret_Dwukropek(docGroup);
                TestUtils.Tiret_Lub(docGroup);
                TestUtils.Tiret_BrakZnaku(docGroup);
                TestUtils.Czesc(docGroup);
                TestUtils.CzescTytul(docGroup);
                TestUtils.Ksiega(docGroup);
                TestUtils.KsiegaTytul(docGroup);
                TestUtils.Tytul(docGroup);
                TestUtils.TytulTytul(docGroup);
                TestUtils.Dzial(docGroup);
                TestUtils.DzialTytul(docGroup);
                TestUtils.Rozdzial(docGroup);
                TestUtils.RozdzialTytul(docGroup);
                TestUtils.Oddzial(docGroup);
                TestUtils.OddzialTytul(docGroup);
                TestUtils.WielkaLiteraWyzszegoRzedu(docGroup);
                TestUtils.CyfraRzymskaWyzszegoRzedu(docGroup);
                TestUtils.ProjektNr(docGroup);
                TestUtils.ProjektData(docGroup);
                TestUtils.Projekt(docGroup);
                TestUtils.GlownaDataDokumentu(docGroup);
                TestUtils.OrganWydajacyDecyzja(docGroup);
                TestUtils.TypDokumentu(docGroup);
                TestUtils.DataDokumentu(docGroup);
                TestUtils.PrzedmiotRegulacji(docGroup);
                TestUtils.TekstPublikacja(docGroup);
                TestUtils.OrganWydajacy(docGroup);
                TestUtils.PodstawaPrawna(docGroup);
                TestUtils.StwierdzenieNiewaznosci(docGroup);
                TestUtils.Uzasadnienie(docGroup);                
                TestUtils.Rozstrzygniecie(docGroup);
                TestUtils.Uzasadnienie(docGroup);
                TestUtils.TrescUzasadnienia(docGroup);
                TestUtils.Rozpatrzenie(docGroup);
                TestUtils.NrSprawy(docGroup);
                TestUtils.DoWiadomosci(docGroup);
                TestUtils.TrescDoWiadomosci(docGroup);
                TestUtils.Strona(docGroup);
                TestUtils.DataZawarciaPomiedzy_Strona(docGroup);
                TestUtils.DataZawarciaPomiedzy(docGroup);
                TestUtils.DataZawarcia(docGroup);                
                TestUtils.Pomiedzy_Strona(docGroup);
                TestUtils.Pomiedzy(docGroup);
                TestUtils.Pomiedzy_A(docGroup);
                TestUtils.StronaPorozumienia(docGroup);
                TestUtils.StronyPostanawiaja(docGroup);
                TestUtils.ZalacznikBinarny(docGroup);
                TestUtils.Zalacznik(docGroup);
                TestUtils.ZalacznikZalacznika(docGroup);
                TestUtils.ZalacznikOrganWydajacy(docGroup);
                TestUtils.ZalacznikDataDokumentu(docGroup);
                TestUtils.ZalacznikTytul(docGroup);
                TestUtils.ZalacznikTytulParagrafowy(docGroup);
                TestUtils.ZalacznikTytulParagrafowy_DalszaCzesc(docGroup);
                TestUtils.ZalacznikTypDokumentu(docGroup);
                TestUtils.Zalaczniki(docGroup);
                TestUtils.ZalacznikiZalacznika(docGroup);
                TestUtils.ZalacznikiOrganWydajacy(docGroup);
                TestUtils.ZalacznikiDataDokumentu(docGroup);
                TestUtils.ZalacznikPrzedmiotRegulacji(docGroup);
                TestUtils.TrescMetrykowa(docGroup);
                TestUtils.Preambula(docGroup);
                TestUtils.TrescUmowy(docGroup);
                TestUtils.TrescDokumentu(docGroup);
                TestUtils.ZalacznikParagrafowyPustaLinia(docGroup);
                TestUtils.ZalacznikPustaLinia(docGroup);
                TestUtils.ZalacznikPustaLiniaPoZalaczniku(docGroup);
                TestUtils.TrescMetrykowaZalacznikowa(docGroup);
                TestUtils.TrescZalacznikowa(docGroup);                
                TestUtils.Przypisy(docGroup);
                TestUtils.Srodtytul(docGroup);
                TestUtils.TrescAkapitowa(docGroup);
                TestUtils.Cytowanie(docGroup);
                TestUtils.KoniecCytowania(docGroup);
                TestUtils.StronaPorozumieniaPustaLinia(docGroup);
                TestUtils.PustaLiniaPoCytowaniu(docGroup);
                TestUtils.TrescJednostkiDwukropek(docGroup);
                TestUtils.TrescJednostki(docGroup);  
                // Runs last, once every element exists, because it resolves references between
                // elements by symbol; a reference to an element not yet present at that moment
                // would resolve to null.
                SetElementStructures(docGroup);
            }
            catch (Exception exc)
            {
                throw new Exception("LoadStructureElement: " + exc.Message, exc);
            }
        }
        /// <summary>
        /// Sets element structures
        /// </summary>
        /// <param name="docGroup">document group</param>
        public void SetElementStructures(DocumentGroup docGroup)
        {
            // Three passes over AllStructureElements. The first assigns LP; the second sets
            // DocumentGroup and BaseStructureElem and collects error elements; the third resolves
            // every remaining symbol reference. The third pass reads BaseStructureElem of the
            // element it is working on, which the second pass has already set for every element.
            try
            {
                // Example: a list of three elements gives them LP 1, 2 and 3; candidate lists in
                // the up-level helpers are later sorted with CompareElemsByLP.
                int i = 1;
                foreach(IStructureElement sEl in docGroup.AllStructureElements)
                {
                    sEl.LP = i;
                    i++;
                }
                foreach (IStructureElement sEl in docGroup.AllStructureElements)
                {
                    sEl.DocumentGroup = docGroup;
                    if (!string.IsNullOrEmpty(sEl.BaseElementSymbol))
                    {
                        sEl.BaseStructureElem = GetStructureElement(docGroup, sEl.BaseElementSymbol);
                    }
                    // AllErrorElements collects the elements flagged SemanticError, and those
                    // whose MainBaseStructureElem is so flagged; CreateSemanticErrorElement later
                    // scans this list in the same order.
                    if (sEl.SemanticError || (sEl.MainBaseStructureElem != null && sEl.MainBaseStructureElem.SemanticError))
                    {
                        docGroup.AllErrorElements.Add(sEl);
                    }
                }
                foreach (IStructureElement sEl in docGroup.AllStructureElements)
                {
                    // Single-reference links resolved by symbol. Each is set only when its symbol
                    // is non-empty, so an element with no symbol keeps its previous link value.
                    if (!string.IsNullOrEmpty(sEl.XmlConfig_BaseElementSymbol))
                    {
                        sEl.XmlConfig_BaseElement = GetStructureElement(docGroup, sEl.XmlConfig_BaseElementSymbol);
                    }
                    if (!string.IsNullOrEmpty(sEl.BaseNextEnterElementSymbol))
                    {
                        sEl.BaseNextEnterStructureElem = GetStructureElement(docGroup, sEl.BaseNextEnterElementSymbol);
                    }
                    if (!string.IsNullOrEmpty(sEl.LevelUpStructureElemSymbol))
                    {
                        sEl.LevelUpStructureElem = GetStructureElement(docGroup, sEl.LevelUpStructureElemSymbol);
                    }
                    if (!string.IsNullOrEmpty(sEl.LevelLowStructureElemSymbol))
                    {
                        sEl.LevelLowStructureElem = GetStructureElement(docGroup, sEl.LevelLowStructureElemSymbol);
                    }
                    // Each next-element rule gets its target element, the elements allowed at the
                    // same level and its parent elements. Parents are appended only when not
                    // already present, while the same-level list is rebuilt for every rule.
                    foreach (INextElement nElem in sEl.NextElems)
                    {
                        nElem.StructureElemOfNewElem = GetStructureElement(docGroup, nElem.SymbolOfNewElem);
                        nElem.StructureElemsOfNewElemsAtTheSameLevel = new List<IStructureElement>();
                        foreach (string symbol in nElem.SymbolsOfNewElemsAtTheSameLevel)
                        {
                            IStructureElement stEl = GetStructureElement(docGroup, symbol);
                            nElem.StructureElemsOfNewElemsAtTheSameLevel.Add(stEl);
                        }
                        foreach (string symbol in nElem.ParentsSymbolsOfNewElem)
                        {
                            IStructureElement stEl = GetStructureElement(docGroup, symbol);
                            if (!nElem.ParentsStructureElemsOfNewElem.Contains(stEl))
                            {
                                nElem.ParentsStructureElemsOfNewElem.Add(GetStructureElement(docGroup, symbol));
                            }
                        }
                    }
                    // Rules used for syntactic-error handling and rules attached to special end
                    // chars need only their target element resolved.
                    foreach (INextElement nElem in sEl.NextElemsWithSyntacticError)
                    {
                        nElem.StructureElemOfNewElem = GetStructureElement(docGroup, nElem.SymbolOfNewElem);
                    }
                    foreach (ISpecialEndChar spChar in sEl.SpecialEndChars)
                    {
                        foreach (INextElement nElem in spChar.NextElems)
                        {
                            nElem.StructureElemOfNewElem = GetStructureElement(docGroup, nElem.SymbolOfNewElem);
                        }
                    }
                    // Indent entries of type NewValueOfElementOfSymbol name another element by
                    // symbol and are linked to it here. Any exception while doing so is caught and
                    // ignored, and processing moves on to the next step for this element.
                    try
                    {
                        if (sEl.Paragraph_LeftIndent.IsNotNull())
                        {
                            foreach (ITextType_Indent indent in sEl.Paragraph_LeftIndent.TextTypeIndents)
                            {
                                if (indent.Type == TextType_Indent.TextType.NewValueOfElementOfSymbol)
                                {
                                    indent.ElementStructureOfNewValue = GetStructureElement(docGroup, indent.ElementSymbolOfNewValue);
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                    try
                    {
                        if (sEl.Paragraph_FirstLineIndent.IsNotNull())
                        {
                            foreach (ITextType_Indent indent in sEl.Paragraph_FirstLineIndent.TextTypeIndents)
                            {
                                if (indent.Type == TextType_Indent.TextType.NewValueOfElementOfSymbol)
                                {
                                    indent.ElementStructureOfNewValue = GetStructureElement(docGroup, indent.ElementSymbolOfNewValue);
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                    // Special indents are handled the same way. For the left indent each entry has
                    // its own guard; for the first-line indent the guard covers the whole loop, so
                    // one failure there skips the remaining entries of that loop.
                    foreach (ISpecialIndents spIndent in sEl.SpecialIndents)
                    {
                        foreach (ITextType_Indent indent in spIndent.Paragraph_LeftIndent.TextTypeIndents)
                        {
                            try
                            {
                                if (indent.Type == TextType_Indent.TextType.NewValueOfElementOfSymbol)
                                {
                                    indent.ElementStructureOfNewValue = GetStructureElement(docGroup, indent.ElementSymbolOfNewValue);
                                }
                            }
                            catch
                            {
                            }
                        }
                        try
                        {
                            foreach (ITextType_Indent indent in spIndent.Paragraph_FirstLineIndent.TextTypeIndents)
                            {
                                if (indent.Type == TextType_Indent.TextType.NewValueOfElementOfSymbol)
                                {
                                    indent.ElementStructureOfNewValue = GetStructureElement(docGroup, indent.ElementSymbolOfNewValue);
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                    // Alternative-element lists: SameElements feed the candidate lists built in
                    // GetNewElement and GetSameElement, and ErrorSameElements feed the
                    // syntactic-error retries through GetErrorSameStructureElems.
                    foreach (string item in sEl.SameElementsSymbols)
                    {
                        sEl.SameElements.Add(GetStructureElement(docGroup, item));
                    }
                    foreach (string item in sEl.ErrorSameElementsSymbols)
                    {
                        sEl.ErrorSameElements.Add(GetStructureElement(docGroup, item));
                    }
                    // The element computes its main base symbol itself, and the symbol is then
                    // resolved to an element; AllBaseElements is rebuilt from the element's own
                    // list of base symbols.
                    sEl.MainBaseStructureElemSymbol = sEl.GetMainBaseElementSymbol();
                    sEl.MainBaseStructureElem = GetStructureElement(docGroup, sEl.MainBaseStructureElemSymbol);
                    sEl.AllBaseElements = new List<IStructureElement>();
                    foreach (string item in sEl.GetAllBaseElementsSymbols())
                    {
                        sEl.AllBaseElements.Add(GetStructureElement(docGroup, item));
                    }
                    // Only elements without a base element receive AllStructureElemsOfBaseElement.
                    // The up-level helpers expand a matched node into this list by way of its
                    // MainBaseStructureElem.
                    if (sEl.BaseStructureElem == null)
                    {
                        sEl.AllStructureElemsOfBaseElement = new List<IStructureElement>();
                        sEl.AllStructureElemsOfBaseElement = GetAllStructureElementsOfBaseElement(docGroup, sEl.Symbol);
                    }
                    // Each regular expression is linked back to its element, its main base and its
                    // child element. The child lookup uses ParentChildElementType_ChildSymbol, so
                    // for elements without a child symbol ChildElem is whatever
                    // GetStructureElement returns for that value, normally null. Each regex
                    // attribute is resolved by symbol through the attribute manager.
                    foreach (RegularExpression regEx in sEl.RegEx)
                    {
                        regEx.StructElem = sEl;
                        regEx.MainStructElem = sEl.MainBaseStructureElem;
                        regEx.ChildElem = GetStructureElement(docGroup, sEl.ParentChildElementType_ChildSymbol);
                        foreach (IRegExAttribute attr in regEx.Attributes)
                        {
                            attr.Attribute = GetAttribute(docGroup, attr.AttributeSymbol);
                        }
                    }
                    foreach (string item in sEl.BaseElemsSymbolsInChangingLevel)
                    {
                        sEl.BaseElemsInChangingLevel.Add(GetStructureElement(docGroup, item));
                    }
                    // CreatingAttributeElements receives each element with a creating-attribute
                    // symbol once, guarded by Contains, so repeated runs do not add it twice.
                    if (!string.IsNullOrEmpty(sEl.CreatingAttributeSymbol) && !docGroup.CreatingAttributeElements.Contains(sEl))
                    {
                        docGroup.CreatingAttributeElements.Add(sEl);
                    }
                }                
            }
            catch (Exception exc)
            {
                throw new Exception("SetElementStructures: " + exc.Message, exc);
            }
        }
        /// <summary>
        /// Gets structure element
        /// </summary>
        /// <param name="docGroup">document group</param>
        /// <param name="symbol">symbol</param>
        /// <returns>structure element</returns>
        public IStructureElement GetStructureElement(DocumentGroup docGroup, string symbol)
        {
            // Linear scan that returns the first element whose Symbol equals symbol, or null. It
            // runs once per symbol reference in SetElementStructures and again in several
            // parse-time paths, so its cost grows with the number of elements.
            try
            {
                foreach (IStructureElement sEl in docGroup.AllStructureElements)
                {
                    if (sEl.Symbol == symbol)
                    {
                        return sEl;
                    }
                }
            }
            catch (Exception exc)
            {
                throw new Exception("GetStructureElement: " + exc.Message, exc);
            }
            return null;
        }
        /// <summary>
        /// Gets document element of structure element.
        /// </summary>
        /// <param name="sEl"> structure element</param>
        /// <param name="paragraphTextFromWord">text from Word</param>
        /// <param name="textToParse">text to parse (part of paragraph)</param>
        /// <param name="startRangeOfFootNoteAtTheEnd">start of the footnote range at the end of the paragraph</param>
        /// <param name="node">node in a tree</param>
        /// <param name="nElem">next element</param>
        /// <param name="checkConditionOfSpecialEndChar">true/false</param>
        /// <param name="tree">tree</param>
        /// <param name="documentType">document type</param>
        /// <param name="documentGroup">document group</param>
        /// <param name="docTypes">list of document types</param>
        /// <returns>list of document elements</returns>
        public List<IDocumentElement> GetDocumentElemOfStructElem(IStructureElement sEl, IParagraphTextInEditor paragraphTextFromWord, string textToParse, int startRangeOfFootNoteAtTheEnd, ITreeElem<IDocumentElement> node, INextElement nElem, bool checkConditionOfSpecialEndChar, ITreeElem<IDocumentElement> tree, DocumentType documentType, DocumentGroup documentGroup, List<DocumentType> docTypes)
        {
            // Tries to turn textToParse into document elements of type sEl, depending on ElemType:
            // value_simple gives one element, value_parentChild two (parent then child), attr and
            // binaryFile one element built from attribute strings, and unitText one element once
            // semantic errors are ruled out. Regular expressions are tried in order and the first
            // match wins. A null textToParse returns an empty list.
            IDocElemValue value = null;
            IEditorRange text = null;
            IDocElemValue value2 = null;
            IEditorRange text2 = null;
            List<ISpecialEndChar> foundSpecialEndChars = null;
            List<ISpecialEndChar> errorEndChars = null;
            try
            {
                IDocumentElement newDocElem = null;
                List<IDocumentElement> list = new List<IDocumentElement>();
                List<ISpecialEndChar> spEndChars = new List<ISpecialEndChar>();
                spEndChars = sEl.SpecialEndChars;
                // With checking on, only the special end chars whose conditions hold for node are
                // offered to the regular expression; otherwise all of sEl.SpecialEndChars are.
                if (checkConditionOfSpecialEndChar)
                {
                    spEndChars = GetSpecialEndCharsOfStructElem(sEl, node, tree, documentType);
                }
                if (textToParse != null)
                {
                    if (sEl.ElemType == StructureElement.StructureElementType.value_simple)
                    {
                        foreach (RegularExpression regExpr in sEl.RegEx)
                        {
                            // A rule supplies the expected special start char and its
                            // alternatives, so the overload that takes start and end chars is used
                            // and the found end chars and error end chars are stored on the
                            // element; without a rule the plain overload runs and these properties
                            // stay unset.
                            if (nElem != null)
                            {
                                if (regExpr.IsMatch(paragraphTextFromWord, textToParse, startRangeOfFootNoteAtTheEnd, nElem.SpecialStartChar, nElem.OtherAsSpecialStartChars, spEndChars, out value, out text, out foundSpecialEndChars, documentType, out errorEndChars))
                                {
                                    newDocElem = new DocumentElement(sEl, value, text);
                                    newDocElem.SpecialStartChar = nElem.SpecialStartChar;
                                    newDocElem.SpecialEndChars = foundSpecialEndChars;
                                    newDocElem.ErrorEndChars = errorEndChars;
                                    SetAttributesFromRegularExpression(newDocElem, regExpr);
                                    if (text != null)
                                    {
                                        newDocElem.StartingNotesExists = text.StartingNotesExists;
                                    }
                                    list.Add(newDocElem);
                                    // Leaving the loop at the first match means the order of
                                    // sEl.RegEx decides which pattern wins when several would
                                    // match.
                                    break;
                                }
                            }
                            else
                            {
                                // Without a rule, no start or end chars are checked; only the text
                                // and the footnote offset take part in the match.
                                if (regExpr.IsMatch(paragraphTextFromWord, textToParse, startRangeOfFootNoteAtTheEnd, out value, out text, documentType))
                                {
                                    newDocElem = new DocumentElement(sEl, value, text);
                                    SetAttributesFromRegularExpression(newDocElem, regExpr);
                                    if (text != null)
                                    {
                                        newDocElem.StartingNotesExists = text.StartingNotesExists;
                                    }
                                    list.Add(newDocElem);
                                    break;
                                }
                            }
                        }
                    }
                    else if (sEl.ElemType == StructureElement.StructureElementType.value_parentChild)
                    {
                        foreach (RegularExpression regExpr in sEl.RegEx)
                        {
                            if (nElem != null)
                            {
                                if (regExpr.IsMatch(paragraphTextFromWord, textToParse, startRangeOfFootNoteAtTheEnd, nElem.SpecialStartChar, nElem.OtherAsSpecialStartChars, spEndChars, out value, out text, out value2, out text2, out foundSpecialEndChars, documentType, out errorEndChars))
                                {
                                    // The same parent-then-child pair as
                                    // CreateParentChildDocumentElement. The start char goes on the
                                    // parent, error end chars on the child, and the found end
                                    // chars on both.
                                    newDocElem = new DocumentElement(GetStructureElement(documentGroup, sEl.ParentChildElementType_ParentSymbol), value, text);
                                    newDocElem.SpecialStartChar = nElem.SpecialStartChar;
                                    newDocElem.Value2 = value2; //uwaga: zgodnie z regulami Tutaj używane są takie wartości aby element drugi, dziecko, miał swój symbol, a nie symbol z pierwszego elementu
                                    newDocElem.Text = text2;
                                    newDocElem.ParentChildStructureElem = sEl;
                                    newDocElem.SpecialEndChars = foundSpecialEndChars;
                                    SetAttributesFromRegularExpression(newDocElem, regExpr);
                                    list.Add(newDocElem);
                                    newDocElem = new DocumentElement(GetStructureElement(documentGroup, sEl.ParentChildElementType_ChildSymbol), value2, text2);
                                    newDocElem.Value2 = value;
                                    newDocElem.ErrorEndChars = errorEndChars;
                                    newDocElem.Text = text2;
                                    newDocElem.SpecialEndChars = foundSpecialEndChars;
                                    newDocElem.ParentChildStructureElem = sEl;
                                    SetAttributesFromRegularExpression(newDocElem, regExpr);
                                    list.Add(newDocElem);
                                    break;
                                }
                            }
                            else
                            {
                                // Without a rule, StartingNotesExists on both elements comes from
                                // text2, the child's range, and not from the parent's text.
                                if (regExpr.IsMatch(paragraphTextFromWord, textToParse, startRangeOfFootNoteAtTheEnd, out value, out text, out value2, out text2, documentType))
                                {
                                    newDocElem = new DocumentElement(GetStructureElement(documentGroup, sEl.ParentChildElementType_ParentSymbol), value, text);
                                    newDocElem.Value2 = value2; //uwaga: zgodnie z regulami Tutaj używane są takie wartości aby element drugi, dziecko, miał swój symbol, a nie symbol z pierwszego elementu
                                    newDocElem.Text = text2;
                                    newDocElem.ParentChildStructureElem = sEl;
                                    if (text2 != null)
                                    {
                                        newDocElem.StartingNotesExists = text2.StartingNotesExists;
                                    }
                                    SetAttributesFromRegularExpression(newDocElem, regExpr);
                                    list.Add(newDocElem);
                                    newDocElem = new DocumentElement(GetStructureElement(documentGroup, sEl.ParentChildElementType_ChildSymbol), value2, text2);
                                    newDocElem.Value2 = value;
                                    newDocElem.Text = text2;
                                    newDocElem.ParentChildStructureElem = sEl;
                                    if (text2 != null)
                                    {
                                        newDocElem.StartingNotesExists = text2.StartingNotesExists;
                                    }
                                    SetAttributesFromRegularExpression(newDocElem, regExpr);
                                    list.Add(newDocElem);
                                    break;
                                }
                            }
                        }
                    }
                    else if (sEl.ElemType == StructureElement.StructureElementType.attr || sEl.ElemType == StructureElement.StructureElementType.binaryFile)
                    {
                        // attr and binaryFile match through the attribute overload. Attributes are
                        // created only when a rule exists and does not set NotCreateAttributes.
                        string att = null;
                        string att2 = null;
                        List<IDocAttribute> attrs = null;
                        IEditorRange editorRangeText = null;
                        foreach (RegularExpression regExpr in sEl.RegEx)
                        {
                            if (regExpr.IsMatch(paragraphTextFromWord, textToParse, out att, out att2, out editorRangeText, out attrs, documentType, nElem != null && !nElem.NotCreateAttributes))
                            {
                                // The element is built from sEl alone. Value and Value2 wrap the
                                // two attribute strings, and Attributes is assigned after
                                // SetAttributesFromRegularExpression runs, so it replaces any
                                // Attributes value that call set.
                                newDocElem = new DocumentElement(sEl);
                                newDocElem.Value = new DocElemValue(att, true);
                                newDocElem.Text = editorRangeText;
                                SetAttributesFromRegularExpression(newDocElem, regExpr);
                                newDocElem.Attributes = attrs;
                                newDocElem.Value2 = new DocElemValue(att2, true);                         
                                // A match may switch the document type. documentType is a value
                                // parameter here, so the change made through ref stays in this
                                // method and is passed on only to SetDocumentTypeAttribute; the
                                // caller's variable keeps its value.
                                SetNewDocumentType(regExpr.DocumentTypeSymbol, docTypes, ref documentType);
                                SetDocumentTypeAttribute(regExpr.DocumentTypeAttributeSymbol, documentType);                           
                                list.Add(newDocElem);
                                break;
                            }
                        }
                    }
                    else if (sEl.ElemType == StructureElement.StructureElementType.unitText)
                    {
                        // unitText is matched only for paragraphs without content controls, and
                        // only when no semantic-error element matches; CreateSemanticErrorElement
                        // runs in check mode and builds nothing. The match uses footnote offset 0
                        // rather than startRangeOfFootNoteAtTheEnd.
                        if (paragraphTextFromWord.ContentControls.Count == 0)
                        {
                            IDocumentElement elem;
                            if (!CreateSemanticErrorElement(paragraphTextFromWord, textToParse, false, out elem, documentGroup, documentType))
                            {
                                foreach (RegularExpression regExpr in sEl.RegEx)
                                {
                                    if (regExpr.IsMatch(paragraphTextFromWord, textToParse, 0, out value, out text, documentType))
                                    {
                                        newDocElem = new DocumentElement(sEl, value, text);
                                        if (text != null)
                                        {
                                            newDocElem.StartingNotesExists = text.StartingNotesExists;
                                        }
                                        SetAttributesFromRegularExpression(newDocElem, regExpr);
                                        list.Add(newDocElem);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // An element whose special end char is flagged as a syntactic error gets that
                    // flag copied to SyntacticErrorFromRegEx; other elements keep their existing
                    // value.
                    foreach (IDocumentElement docElem in list)
                    {
                        if (docElem.SpecialEndChar != null && docElem.SpecialEndChar.SyntacticError)
                        {
                            docElem.SyntacticErrorFromRegEx = docElem.SpecialEndChar.SyntacticError;
                        }
                    }
                }
                return list;
            }
            catch (Exception exc)
            {
                // The wrapped message includes sEl.Symbol, naming the structure element that
                // failed.
                throw new Exception("GetDocumentElemOfStructElem: (" + sEl.Symbol + ") " + exc.Message, exc);
            }
        }
        /// <summary>
        /// Gets next structure elements of elements
        /// </summary>
        /// <param name="node">node</param>
        /// <param name="levelOfNewDocument">level of new document</param>
        /// <param name="level">level</param>
        /// <param name="previousElem">previous element</param>
        /// <param name="prevNodeWithSyntacticError_correctElem">previous node with syntactic error, correctElem</param>
        /// <param name="paragraphTextFromWord">text from Word</param>
        /// <param name="startRangeOfFootNoteAtTheEnd">start of the footnote range at the end of the paragraph</param>
        /// <param name="textToParse">text to parse (part of paragraph)</param>
        /// <param name="newDocElems">list of new document elements</param>
        /// <param name="prevNode1">previous element of tree </param>
        /// <param name="nextStructElems">next structure elements</param>
        /// <param name="tree">tree</param>
        /// <param name="documentType">document type</param>
        /// <param name="documentGroup">document group</param>
        /// <param name="docTypes">list of document types</param>
        public void GetNextStructElemsOfElems(ITreeElem<IDocumentElement> node, ref StructureElement.Levels levelOfNewDocument, ref int level, ref ITreeElem<IDocumentElement> previousElem, ref IStructureElement prevNodeWithSyntacticError_correctElem, IParagraphTextInEditor paragraphTextFromWord, int startRangeOfFootNoteAtTheEnd, string textToParse, ref List<IDocumentElement> newDocElems, ITreeElem<IDocumentElement> prevNode1, List<IStructureElement> nextStructElems, ITreeElem<IDocumentElement> tree, DocumentType documentType, DocumentGroup documentGroup, List<DocumentType> docTypes)
        {
            // Syntactic-error retry: for each expected element, every error-same alternative with
            // a different symbol is tried alone, with end-char conditions checked. The first match
            // marks newDocElems[0] as a syntactic error whose correct element is the expected one,
            // sets previousElem to prevNode1 and stops. Each attempt overwrites newDocElems, so a
            // failed search ends with the last empty result; if no alternative is tried at all,
            // the caller's list is kept.
            List<IStructureElement> sElems = new List<IStructureElement>();
            foreach (IStructureElement sElem in nextStructElems)
            {
                List<IStructureElement> errSameSElems = GetErrorSameStructureElems(sElem);
                foreach (IStructureElement es in errSameSElems)
                {
                    if (es.Symbol != sElem.Symbol)
                    {
                        sElems = new List<IStructureElement>();
                        sElems.Add(es);
                        List<IStructureElement> notMatchedElems = new List<IStructureElement>();
                        // The rule passed is the expected element's _NextElement, written when
                        // GetNewDocElemOfStructureElems last tried that element. The out values
                        // for level, previous element and correct element are overwritten by every
                        // attempt.
                        newDocElems = GetNewDocElemOfStructureElems(sElems, sElem._NextElement, paragraphTextFromWord, node, prevNode1, out levelOfNewDocument, out level, out previousElem, true, out prevNodeWithSyntacticError_correctElem, textToParse, startRangeOfFootNoteAtTheEnd, ref notMatchedElems, tree, documentType, documentGroup, docTypes);
                        if (newDocElems.Count > 0)
                        {
                            newDocElems[0].SyntacticError_CorrectElement = sElem;
                            newDocElems[0].SyntacticError = true;
                            // previousElem is reset to the node before the paragraph, replacing
                            // whatever the matched candidate's stamp gave.
                            previousElem = prevNode1;
                            break;
                        }
                    }
                }
                if (newDocElems.Count > 0)
                {
                    return;
                }
            }

        }
        /// <summary>
        /// Get next structure elements of node
        /// </summary>
        /// <param name="node">node</param>
        /// <param name="prevNode">previous element of tree</param>
        /// <param name="levelOfNewDocument">level of the new document</param>
        /// <param name="level">number of level</param>
        /// <param name="previousElem">previous element</param>
        /// <param name="prevNodeWithSyntacticError_correctElement">previous node with syntactic error, correctElem</param>
        /// <param name="textToParse">text to parse (part of paragraph)</param>
        /// <param name="startRangeOfFootNoteAtTheEnd">start of the footnote range at the end of the paragraph</param>
        /// <param name="possibleNextStructElems">list of possible next structure elements</param>
        /// <param name="paragraphTextFromWord">text from Word</param>
        /// <param name="newDocElems">list od new document elements</param>
        /// <param name="sEl">structure element</param>
        /// <param name="nextStructElems">next structure elements</param>
        /// <param name="tree">tree</param>
        /// <param name="documentType">document type</param>
        /// <param name="documentGroup">document group</param>
        /// <param name="docTypes">list of document types</param>
        public void GetNextStructElemsOfElems(ITreeElem<IDocumentElement> node, ITreeElem<IDocumentElement> prevNode, ref StructureElement.Levels levelOfNewDocument, ref int level, ref ITreeElem<IDocumentElement> previousElem, ref IStructureElement prevNodeWithSyntacticError_correctElement, string textToParse, int startRangeOfFootNoteAtTheEnd, ref List<IStructureElement> possibleNextStructElems, IParagraphTextInEditor paragraphTextFromWord, ref List<IDocumentElement> newDocElems, IStructureElement sEl, List<IStructureElement> nextStructElems, ITreeElem<IDocumentElement> tree, DocumentType documentType, DocumentGroup documentGroup, List<DocumentType> docTypes)
        {
            // Same retry as the other overload, with two differences: possibleNextStructElems is
            // set to the nextStructElems list object itself before searching, and on success the
            // correct-element out value is set to sEl when sEl differs from prevNode's element.
            List<IStructureElement> sElems = new List<IStructureElement>();
            possibleNextStructElems = nextStructElems;
            foreach (IStructureElement sElem in nextStructElems)
            {
                List<IStructureElement> errSameSElems = GetErrorSameStructureElems(sElem);
                foreach (IStructureElement es in errSameSElems)
                {
                    if (es.Symbol != sElem.Symbol)
                    {
                        sElems = new List<IStructureElement>();
                        sElems.Add(es);
                        List<IStructureElement> notMatchedElems = new List<IStructureElement>();
                        newDocElems = GetNewDocElemOfStructureElems(sElems, sElem._NextElement, paragraphTextFromWord, node, prevNode, out levelOfNewDocument, out level, out previousElem, true, out prevNodeWithSyntacticError_correctElement, textToParse, startRangeOfFootNoteAtTheEnd, ref notMatchedElems, tree, documentType, documentGroup, docTypes);
                        if (newDocElems.Count > 0)
                        {
                            // Example: if prevNode holds element A and sEl is B, the correct
                            // element becomes B; if sEl is A, it stays null, the value
                            // GetNewDocElemOfStructureElems gave it.
                            if (sEl.Symbol != prevNode.Key.StructureElem.Symbol)
                            {
                                prevNodeWithSyntacticError_correctElement = sEl;
                            }
                            newDocElems[0].SyntacticError_CorrectElement = sElem;
                            newDocElems[0].SyntacticError = true;                            
                            previousElem = prevNode;
                            break;
                        }
                    }
                }
                if (newDocElems.Count > 0)
                {
                    return;
                }
            }
        }
        /// <summary>
        /// Gets list of structure elements
        /// </summary>
        /// <param name="nextElems">next elements</param>
        /// <param name="nodeBefore">node before</param>
        /// <param name="levelUp">levelUp</param>
        /// <param name="nodeAfter">node after</param>
        /// <param name="tree">tree</param>
        /// <param name="documentType">document type</param>
        /// <param name="documentGroup">document group</param>
        /// <returns>list of structure elements</returns>
        public List<IStructureElement> GetStructureElems(List<INextElement> nextElems, ITreeElem<IDocumentElement> nodeBefore, bool levelUp, ITreeElem<IDocumentElement> nodeAfter, ITreeElem<IDocumentElement> tree, DocumentType documentType, DocumentGroup documentGroup)
        {
            // Collects candidate elements for a list of rules relative to nodeBefore, merging each
            // rule's result without repeats and in first-seen order.
            List<IStructureElement> sElems = new List<IStructureElement>();
            StructureElement.Levels levelOfNextElem;
            INextElement nElem2;
            int level;
            ITreeElem<IDocumentElement> previousElem;
            // When the node changed level, the element it had before the change
            // (KeyOfChangedLevel) decides whether the rules must be adjusted.
            IStructureElement sEl1 = nodeBefore.Key.StructureElem;
            if (nodeBefore.KeyOfChangedLevel != null)
            {
                sEl1 = nodeBefore.KeyOfChangedLevel.StructureElem;
            }
            // changeLevel is true only when the earlier element is unrelated to the current one:
            // neither symbol equals the other's symbol or base symbol, and the earlier base symbol
            // is null or differs. Example: current element X with base Y and earlier element Y
            // give false, because Y equals the current base.
            bool changeLevel = (sEl1.BaseElementSymbol == null || sEl1.BaseElementSymbol != nodeBefore.Key.StructureElem.Symbol) && (sEl1.BaseElementSymbol == null || sEl1.BaseElementSymbol != nodeBefore.Key.StructureElem.BaseElementSymbol)
                   && sEl1.Symbol != nodeBefore.Key.StructureElem.BaseElementSymbol &&  sEl1.Symbol != nodeBefore.Key.StructureElem.Symbol;
            foreach (INextElement nElem in nextElems)
            {
                nElem2 = nElem;
                // For an unrelated level change, elementFromUpLevel rules are cloned before
                // adjusting, so the shared rule keeps its LevelsUpCount. Example: a rule with
                // LevelsUpCount 2 is used as 1 when levelUp is false and as 3 when it is true.
                if (changeLevel && nElem2.ElemType == NextElement.NextElementType.elementFromUpLevel)
                {                    
                    nElem2 = nElem.Clone();
                    if (!levelUp)
                    {
                        nElem2.LevelsUpCount = nElem2.LevelsUpCount - 1;
                    }
                    else
                    {
                        nElem2.LevelsUpCount = nElem2.LevelsUpCount + 1;                        
                    }
                }
                // The paragraph number passed is one past nodeBefore's and stands for the
                // paragraph being placed; conditions and the child-of-parents helper read it.
                List<IStructureElement> sElemsTmp = GetNextStructureElements(nElem2, nodeBefore, out levelOfNextElem, out level, out previousElem, nodeBefore.ParagraphNumberOnTree + 1, tree, documentType, documentGroup);
                foreach (IStructureElement sEl in sElemsTmp)
                {
                    if (!sElems.Contains(sEl))
                    {
                        sElems.Add(sEl);
                    }
                }
            }
            return sElems;
        }
        /// <summary>
        /// Gets next elements of node
        /// </summary>
        /// <param name="node">node</param>
        /// <param name="levelUp">levelUp</param>
        /// <param name="documentGroup">document group</param>
        /// <param name="tree">tree</param>
        /// <param name="documentType">document type</param>
        /// <returns>list of structure elements </returns>
        public List<IStructureElement> GetNextElementsOfNode(ITreeElem<IDocumentElement> node, bool levelUp, DocumentGroup documentGroup, ITreeElem<IDocumentElement> tree, DocumentType documentType)
        {
            // Like GetStructureElems, but the rules come from the node's own element, or its
            // pre-change element. A null node returns an empty list.
            List<IStructureElement> sElems = new List<IStructureElement>();
            try
            {
                if (node != null)
                {
                    IStructureElement sEl1 = node.Key.StructureElem;
                    if (node.KeyOfChangedLevel != null)
                    {
                        sEl1 = node.KeyOfChangedLevel.StructureElem;
                    }
                    // The same unrelated-level test as in GetStructureElems, except that null base
                    // symbols are compared directly, so a null base on both sides counts as equal
                    // and makes changeLevel false.
                    bool changeLevel = sEl1.BaseElementSymbol != node.Key.StructureElem.Symbol && sEl1.BaseElementSymbol != node.Key.StructureElem.BaseElementSymbol
                        && sEl1.Symbol != node.Key.StructureElem.BaseElementSymbol && sEl1.Symbol != node.Key.StructureElem.Symbol;
                    bool root = false;
                    // The undefined element has no rules of its own; its candidates are the
                    // group's RootElements, returned as that same list object rather than a copy.
                    if (sEl1.Symbol == StructureElement.UndefinedElementSymbol)
                    {
                        sElems = documentGroup.RootElements;
                        root = true;
                    }
                    else
                    {
                        root = false;
                    }
                    if (!root)
                    {
                        foreach (INextElement nElem in sEl1.NextElems)
                        {
                            INextElement nElem2 = nElem;
                            if (changeLevel && nElem2.ElemType == NextElement.NextElementType.elementFromUpLevel)
                            {
                                nElem2 = nElem.Clone();
                                if (!levelUp)
                                {
                                    nElem2.LevelsUpCount = nElem2.LevelsUpCount - 1;
                                }
                                else
                                {
                                    nElem2.LevelsUpCount = nElem2.LevelsUpCount + 1;
                                }
                            }
                            StructureElement.Levels levelOfNextElem;
                            int level;
                            ITreeElem<IDocumentElement> previousElem;
                            List<IStructureElement> sElemsTmp = GetNextStructureElements(nElem2, node, out levelOfNextElem, out level, out previousElem, node.ParagraphNumberOnTree + 1, tree, documentType, documentGroup);
                            foreach (IStructureElement sEl in sElemsTmp)
                            {
                                if (!sElems.Contains(sEl))
                                {
                                    sElems.Add(sEl);
                                }
                            }
                        }
                    }
                }
                return sElems;
            }
            catch (Exception exc)
            {
                throw new Exception("GetINextElementsOfNode: " + exc.Message, exc);
            }
        }
        /// <summary>
        /// Gets structure element of new level
        /// </summary>
        /// <param name="node">node</param>
        /// <param name="levelUp">level Up</param>
        /// <param name="documentGroup">document group</param>
        /// <returns>structure element</returns>
        public IStructureElement GetStructureElemOfNewLevel(ITreeElem<IDocumentElement> node, bool levelUp, DocumentGroup documentGroup)
        {
            // Finds the element a node switches to when its level is raised or lowered, using its
            // base element's LevelUp or LevelLow link. A candidate is returned only when its main
            // base symbol differs from the node's, so a move within the same family returns null.
            IStructureElement newSElem = null;
            IStructureElement sEl = node.Key.StructureElem;
            if (node.Key.StructureElem.BaseStructureElem != null)
            {
                sEl = node.Key.StructureElem.BaseStructureElem;
            }
            if (levelUp)
            {
                if (sEl.LevelUpStructureElem != null) 
                {
                    if (node.Key.StructureElem.GetMainBaseElementSymbol() != sEl.LevelUpStructureElem.GetMainBaseElementSymbol())
                    {
                        newSElem = sEl.LevelUpStructureElem;
                    }
                }
                else
                {
                    // Without a LevelUp link, the parent node decides. Example: a node of main
                    // base P under a parent of main base Q yields the element with symbol Q; if
                    // both are P, the result is null. A node without a parent also yields null.
                    if (node.Parent != null)
                    {
                        if (node.Parent.Key.StructureElem.GetMainBaseElementSymbol() != node.Key.StructureElem.GetMainBaseElementSymbol())
                        {
                            newSElem = GetStructureElement(documentGroup, node.Parent.Key.StructureElem.GetMainBaseElementSymbol());
                        }
                    }
                }
            }
            else
            {
                if (sEl.LevelLowStructureElem != null && node.Key.StructureElem.GetMainBaseElementSymbol() != sEl.LevelLowStructureElem.GetMainBaseElementSymbol())
                {
                    newSElem = sEl.LevelLowStructureElem;
                }
            }
            return newSElem;
        }
        /// <summary>
        /// Gets error same structure elements
        /// </summary>
        /// <param name="sEl">structure element</param>
        /// <returns>error same structure elements</returns>
        public List<IStructureElement> GetErrorSameStructureElems(IStructureElement sEl)
        {
            // Returns the element's own ErrorSameElements, or its base element's when its own list
            // is empty; an element flagged SameErrorElementSymbolsNotExists gets a new empty list.
            // Otherwise the stored list itself is returned, so changing it changes the element's
            // data.
            List<IStructureElement> errSameSElems = new List<IStructureElement>();
            if (!sEl.SameErrorElementSymbolsNotExists)
            {
                errSameSElems = sEl.ErrorSameElements;
                if (errSameSElems.Count == 0 && sEl.BaseStructureElem != null)
                {
                    errSameSElems = sEl.BaseStructureElem.ErrorSameElements;
                }
            }
            return errSameSElems;
        }
        /// <summary>
        /// Gets new document element of structure elements
        /// </summary>
        /// <param name="sElems">structure elements</param>
        /// <param name="nElem">next element</param>
        /// <param name="paragraphTextFromWord">text from Word</param>
        /// <param name="node">node</param>
        /// <param name="prevNode">previous element of tree</param>
        /// <param name="levelOfNewDocument">level of new document</param>
        /// <param name="level">level</param>
        /// <param name="previousElem">previous element</param>
        /// <param name="checkConditionsOfSpecialEndChars">true/false</param>
        /// <param name="prevNodeWithSyntacticError_correctElem">previous node with syntactic error, correctElem</param>
        /// <param name="textToParse">text to parse (part of paragraph)</param>
        /// <param name="startRangeOfFootNoteAtTheEnd">start of the footnote range at the end of the paragraph</param>
        /// <param name="nextStructElems">next structure element</param>
        /// <param name="tree">tree</param>
        /// <param name="documentType">document type</param>
        /// <param name="documentGroup">document group</param>
        /// <param name="docTypes">list of document types</param>
        /// <returns>ist new dociments elements</returns>
        public List<IDocumentElement> GetNewDocElemOfStructureElems(List<IStructureElement> sElems, INextElement nElem, IParagraphTextInEditor paragraphTextFromWord, ITreeElem<IDocumentElement> node, ITreeElem<IDocumentElement> prevNode, out StructureElement.Levels levelOfNewDocument, out int level, out ITreeElem<IDocumentElement> previousElem, bool checkConditionsOfSpecialEndChars, out IStructureElement prevNodeWithSyntacticError_correctElem, string textToParse, int startRangeOfFootNoteAtTheEnd, ref List<IStructureElement> nextStructElems, ITreeElem<IDocumentElement> tree, DocumentType documentType, DocumentGroup documentGroup, List<DocumentType> docTypes)
        {
            try
            {
                // Tries each candidate in order and stops at the first that yields elements. The
                // out values start as zero level, 0 and null and keep them when nothing matches.
                List<IDocumentElement> newDocElems = new List<IDocumentElement>();
                IDocumentElement newDocElem = null;
                levelOfNewDocument = StructureElement.Levels.zero;
                prevNodeWithSyntacticError_correctElem = null;
                previousElem = null;
                level = 0;
                foreach (IStructureElement sEl in sElems)
                {
                    // The rule and its level and up count are written onto the candidate before
                    // matching; the retry overloads later read _NextElement back from the expected
                    // element.
                    sEl._NextElement = nElem;
                    sEl._NextElemLevel = nElem.LevelOnTree;
                    sEl._NextElemLevelCount = nElem.LevelsUpCount;
                    newDocElems = GetDocumentElemOfStructElem(sEl, paragraphTextFromWord, textToParse, startRangeOfFootNoteAtTheEnd, node, nElem, checkConditionsOfSpecialEndChars, tree, documentType, documentGroup, docTypes);
                    if (newDocElems.Count > 0)
                    {
                        // A match from an element that exists only with an end char is discarded
                        // when no special end char was found, and the search goes on with the next
                        // candidate. Such a candidate is not recorded in nextStructElems.
                        if (newDocElems[0].StructureElem.ExistsOnlyWithEndChar && newDocElems[0].SpecialEndChars.Count == 0)
                        {
                            newDocElems = new List<IDocumentElement>();
                        }
                    }
                    else if (nElem != null && !nextStructElems.Contains(sEl) && !nElem.IsNotPossibleErrorElement)
                    {
                        nextStructElems.Add(sEl);
                    }
                    if (newDocElems.Count > 0)
                    {
                        newDocElem = newDocElems[0];
                        // The level comes from the stamp just written, but previousElem comes from
                        // _NextElem, which this method does not set; it holds whatever the last
                        // candidate-building helper stored on that element.
                        levelOfNewDocument = sEl._NextElemLevel;
                        level = sEl._NextElemLevelCount;
                        previousElem = sEl._NextElem;
                    }
                    if (newDocElem != null)
                    {
                        // The matched element inherits the rule's
                        // ChangeParentElemTostructElemSymbol, and the loop ends at this first
                        // match.
                        newDocElem.ChangeParentElemTostructElemSymbol = nElem.ChangeParentElemTostructElemSymbol;
                        break;
                    }
                }
                return newDocElems;
            }
            catch (Exception exc)
            {
                throw new Exception("GetNewDocElemOfStructureElems (" + node.ParagraphNumberOnTree.ToString() + "): " + exc.Message, exc);
            }
        }
        /// <summary>
        /// Gets next elements of previous node
        /// </summary>
        /// <param name="nodeBeforeUndefined">node before is 'undefined' element</param>
        /// <param name="nextElemsOfPrevNode">next elements of previous node</param>
        /// <param name="sEl">structure element</param>
        public void GetNextElemsOfPrevNode(bool nodeBeforeUndefined, List<INextElement> nextElemsOfPrevNode, IStructureElement sEl)
        {
            // Appends to the caller's list every rule of sEl except those that lead to the
            // paragraph element; rules without a resolved target are kept. After an undefined
            // node, low-level rules are skipped too. Nothing is removed and repeats are not
            // checked.
            foreach (INextElement nElem in sEl.NextElems)
            {
                bool add = false;
                if ((nodeBeforeUndefined && nElem.LevelOnTree != StructureElement.Levels.low)
                    || !nodeBeforeUndefined)
                {
                    if (nElem.StructureElemOfNewElem != null)
                    {
                        if (nElem.StructureElemOfNewElem.Symbol != StructureElement.ParagraphElementSymbol)
                        {
                            add = true;
                        }
                    }
                    else
                    {
                        add = true;
                    }
                }
                if (add)
                {
                    nextElemsOfPrevNode.Add(nElem);
                }
            }
        }
        /// <summary>
        /// Create semantic error element
        /// </summary>
        /// <param name="textFromWord">text from Word</param>
        /// <param name="textToParse">text to parse (part of paragraph)</param>
        /// <param name="createDocumentElement">true/false</param>
        /// <param name="newDocElem">new document element</param>
        /// <param name="documentGroup">document group</param>
        /// <param name="documentType">document type</param>
        /// <returns>true/false</returns>
        public bool CreateSemanticErrorElement(IParagraphTextInEditor textFromWord, string textToParse, bool createDocumentElement, out IDocumentElement newDocElem, DocumentGroup documentGroup, DocumentType documentType)
        {
            try
            {
                // Looks for a semantic-error element whose regular expression matches. In check
                // mode (createDocumentElement false) it returns true at the first match without
                // building anything. In create mode it builds the element and keeps scanning, so a
                // later match replaces an earlier one and the last match wins.
                newDocElem = null;
                if (textToParse != null)
                {
                    //SEMANTIC ERROR ELEMENT
                    foreach (IStructureElement unEl in documentGroup.AllErrorElements)
                    {
                        if (unEl.SemanticError)
                        {
                            List<RegularExpression> regEx = unEl.RegEx;
                            // When set, SemanticErrorRegularExpr replaces the element's regular
                            // expressions for this check.
                            if (unEl.SemanticErrorRegularExpr != null)
                            {
                                regEx = new List<RegularExpression>();
                                regEx.Add(unEl.SemanticErrorRegularExpr);
                            }
                            StructureElement.StructureElementType type = unEl.ElemType;
                            // binaryFile elements are matched the same way as attr elements; other
                            // element types are skipped by the switch.
                            if (unEl.ElemType == StructureElement.StructureElementType.binaryFile)
                            {
                                type = StructureElement.StructureElementType.attr;
                            }
                            switch (type)
                            {
                                case StructureElement.StructureElementType.value_simple:
                                    {
                                        IDocElemValue value = null;
                                        IEditorRange editorRangeText = null;
                                        foreach (RegularExpression regExpr in regEx)
                                        {
                                            // Footnote offset -1 is passed here, unlike the 0 used
                                            // for unitText matching.
                                            if (regExpr.IsMatch(textFromWord, textToParse, -1, out value, out editorRangeText, documentType))
                                            {
                                                if (createDocumentElement)
                                                {
                                                    newDocElem = new DocumentElement(unEl, value, editorRangeText);
                                                }
                                                else
                                                {
                                                    return true;
                                                }
                                                break;
                                            }
                                        }
                                    }
                                    break;
                                case StructureElement.StructureElementType.attr:
                                    {
                                        string att1 = null;
                                        string att2 = null;
                                        List<IDocAttribute> atts = null;
                                        IEditorRange text = null;
                                        foreach (RegularExpression regExpr in regEx)
                                        {
                                            // Attribute creation is off for this match. The
                                            // document type attribute is set only in create mode,
                                            // using the type passed in.
                                            if (regExpr.IsMatch(textFromWord, textToParse, out att1, out att2, out text, out atts, documentType, false))
                                            {
                                                if (createDocumentElement)
                                                {
                                                    newDocElem = new DocumentElement(unEl);
                                                    newDocElem.Value = new DocElemValue(att1, true);
                                                    newDocElem.Value2 = new DocElemValue(att2, true);
                                                    newDocElem.Text = text;
                                                    SetAttributesFromRegularExpression(newDocElem, regExpr);
                                                    SetDocumentTypeAttribute(regExpr.DocumentTypeAttributeSymbol, documentType);
                                                }
                                                else
                                                {
                                                    return true;
                                                }
                                                break;
                                            }
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                }
                // Returns true only in create mode when an element was built; a null textToParse,
                // or no match, returns false with newDocElem null.
                return newDocElem != null;
            }
            catch (Exception exc)
            {
                throw new Exception("CreateSemanticErrorElement: " + exc.Message, exc);
            }
        }

        private void InitializeFields()
        {
            _attributesManager = new AttributesManager();
        }


        /// <summary>
        /// The private methods from here to LoadDocumentTypeAttributes forward their arguments
        /// unchanged to _attributesManager and add no logic.
        /// </summary>
        private void SetDocumentTypeAttribute(string attrSymbol, DocumentType documentType)
        {
            _attributesManager.SetDocumentTypeAttribute(attrSymbol, documentType);
        }

        private void SetAttributesFromRegularExpression(IDocumentElement docElem, RegularExpression regEx)
        {
            _attributesManager.SetAttributesFromRegularExpression(docElem, regEx);
        }

        private IDocGroupAttribute GetAttribute(DocumentGroup docGroup, string symbol)
        {
            return _attributesManager.GetAttribute(docGroup, symbol);
        }
        private void LoadStandardAttributes(List<DocumentType> docTypes, DocumentGroup docGroup)
        {
            _attributesManager.LoadStandardAttributes(docTypes, docGroup);
        }
        private void LoadAttributes_DECYZJA_ROZSTRZYGNIECIE(DocumentType docType, DocumentGroup docGroup)
        {
            _attributesManager.LoadAttributes_DECYZJA_ROZSTRZYGNIECIE(docType, docGroup);
        }
        private void LoadAttributes_WYROK(DocumentType docType, DocumentGroup docGroup)
        {
            _attributesManager.LoadAttributes_WYROK(docType, docGroup);
        }
        private void LoadAttributes_ZASWIADCZENIE(DocumentType docType, DocumentGroup docGroup)
        {
            _attributesManager.LoadAttributes_ZASWIADCZENIE(docType, docGroup);
        }
        private void LoadAttributes_POSTANOWIENIE(DocumentType docType, DocumentGroup docGroup)
        {
            _attributesManager.LoadAttributes_POSTANOWIENIE(docType, docGroup);
        }
        private void LoadAttributes(DocumentGroup docGroup)
        {
            _attributesManager.LoadAttributes(docGroup);
        }

        private void LoadDocumentTypeAttributes(DocumentGroup docGroup, DocumentType docType)
        {
            _attributesManager.LoadDocumentTypeAttributes(docGroup, docType);
        }

        /// <summary>
        /// Check if condition of next element is fulfilled
        /// </summary>
        /// <param name="nElem">next element</param>
        /// <param name="prevNode">previous element of tree</param>
        /// <param name="nodeParagraphNrOnTree">node paragraph number on tree</param>
        /// <param name="tree">tree</param>
        /// <param name="documentType">document type</param>
        /// <returns>true/false</returns>
        public bool ConditionOfNextElemFullfilled(INextElement nElem, ITreeElem<IDocumentElement> prevNode, int nodeParagraphNrOnTree, ITreeElem<IDocumentElement> tree, DocumentType documentType)
        {
            // A rule with no conditions is always fulfilled. Otherwise every condition must hold,
            // evaluated against prevNode with the given paragraph number, and checking stops at
            // the first failure.
            bool condFull = true;
            if (nElem.Conditions.Count > 0)
            {
                foreach (ICondition condition in nElem.Conditions)
                {
                    if (!DocumentElement.ConditionFulfilled(condition, prevNode, tree, documentType, nodeParagraphNrOnTree))
                    {
                        condFull = false;
                        break;
                    }
                }
            }
            return condFull;
        }
        /// <summary>
        /// Get next structure elements
        /// </summary>
        /// <param name="nElem">next element</param>
        /// <param name="prevNode">previous node of tree</param>
        /// <param name="levelOfNextElem">level of next element</param>
        /// <param name="level">level</param>
        /// <param name="previousElem">previous element</param>
        /// <param name="nodeParagraphNrOnTree">ndoe paragraph number of tree</param>
        /// <param name="tree">tree</param>
        /// <param name="documentType">document type</param>
        /// <param name="documentGroup">document group</param>
        /// <returns>list next structure elements</returns>
        public List<IStructureElement> GetNextStructureElements(INextElement nElem, ITreeElem<IDocumentElement> prevNode, out StructureElement.Levels levelOfNextElem, out int level, out ITreeElem<IDocumentElement> previousElem, int nodeParagraphNrOnTree, ITreeElem<IDocumentElement> tree, DocumentType documentType, DocumentGroup documentGroup)
        {
            try
            {
                // Out values start as 0, zero level and null; a rule whose conditions fail returns
                // an empty list with these defaults. Otherwise ElemType selects a helper that
                // appends candidates and may set the out values, and any ElemType without a case
                // leaves the list empty.
                level = 0;
                levelOfNextElem = StructureElement.Levels.zero;
                previousElem = null;
                List<IStructureElement> sElems = new List<IStructureElement>();
                if (ConditionOfNextElemFullfilled(nElem, prevNode, nodeParagraphNrOnTree, tree, documentType))
                {
                    switch (nElem.ElemType)
                    {
                        case NextElement.NextElementType.newElement:
                            GetNewElement(nElem, prevNode, ref levelOfNextElem, ref previousElem, ref sElems);
                            break;
                        case NextElement.NextElementType.newElement_childOfRenumberingGroupStructureElem:
                            GetNewElementChildOfRenumeberingGroupStructureElem(nElem, prevNode, ref levelOfNextElem, ref previousElem, ref sElems, tree, documentGroup);
                            break;
                        case NextElement.NextElementType.newElement_childOfParentsSymbols:
                            GetNewElementChildOfParentsSymbol(nElem, prevNode, ref levelOfNextElem, ref previousElem, nodeParagraphNrOnTree, ref sElems, tree);
                            break;
                        case NextElement.NextElementType.sameElement:
                            // GetSameElement takes levelOfNextElem by value, so in this case the
                            // returned level is always zero.
                            GetSameElement(nElem, prevNode, levelOfNextElem, ref previousElem, ref sElems, documentGroup);
                            break;
                        case NextElement.NextElementType.nextEnterElementOfElemAndBaseElemsOfElem:
                            // These two helpers recurse into this method for the rules of another
                            // element, so their level values end as set by the last recursive
                            // call, while previousElem is set to prevNode afterwards.
                            GetNextEnterElementOfElemAndBaseElemsOfElem(nElem, prevNode, ref levelOfNextElem, ref level, ref previousElem, nodeParagraphNrOnTree, ref sElems, documentGroup, tree, documentType);
                            break;
                        case NextElement.NextElementType.nextEnterElementOfElem:
                            GetNextEnterElementOfElem(nElem, prevNode, ref levelOfNextElem, ref level, ref previousElem, nodeParagraphNrOnTree, ref sElems, tree, documentType, documentGroup);
                            break;
                        case NextElement.NextElementType.elementFromUpLevel:
                            GetElemetFromUpElement(nElem, prevNode, ref levelOfNextElem, ref level, ref previousElem, ref sElems, documentGroup);
                            break;
                        case NextElement.NextElementType.nextEnterElementOfElemFromUpLevel_startFromParentOfType:
                            GetNextEnterElementOfElemFromUpLevelStartFromParentOfType(nElem, prevNode, ref levelOfNextElem, ref level, ref previousElem, nodeParagraphNrOnTree, ref sElems, tree, documentType, documentGroup);
                            break;
                        case NextElement.NextElementType.elementFromUpLevel_startFromParentOfType:
                            GetElementFromUpLevelStartFromParentOfType(nElem, prevNode, ref levelOfNextElem, ref level, ref previousElem, ref sElems);
                            break;
                        case NextElement.NextElementType.firstParentOfSymbol_startFromFirstWithoutStartChar:
                            GetFirstParentOfSymbolStartFromFirstWithoutStartChar(nElem, prevNode, ref levelOfNextElem, ref level, ref previousElem, ref sElems);
                            break;
                        case NextElement.NextElementType.firstParentOfSymbol_startFromParentOfType:
                            GetFirstParentOfSymbolStartFromParentOfType(nElem, prevNode, ref levelOfNextElem, ref level, ref previousElem, ref sElems);
                            break;
                    }
                    // Repeats are dropped and first-seen order is kept. An element limited to
                    // certain document types is dropped for other types, and also when no
                    // document type is set.
                    List<IStructureElement> retTMP = new List<IStructureElement>();
                    foreach (IStructureElement sEl in sElems)
                    {
                        if (!retTMP.Contains(sEl))
                        {
                            bool add = true;
                            if (sEl.ExistOnlyInDocumentTypes.Count > 0)
                            {
                                if (documentType == null || !sEl.ExistOnlyInDocumentTypes.Contains(documentType.Symbol))
                                {
                                    add = false;
                                }
                            }                          
                            if (add)
                            {
                                retTMP.Add(sEl);
                            }
                        }
                    }
                    // retTMP is a new list, so stored lists that a helper may have returned as
                    // sElems are not changed by this filtering.
                    return retTMP;
                }
                // Reached only when the rule's conditions fail, returning the empty list.
                return sElems;
            }
            catch (Exception exc)
            {
                throw new Exception("GetNextStructureElements: " + exc.Message, exc);
            }
        }
        /// <summary>
        /// Candidates are the target's SameElements followed by the target itself; Concat with
        /// ToList builds a new list, so the target's own SameElements is not modified. Level up
        /// points previousElem at prevNode's parent, while zero and low keep prevNode. Every
        /// candidate is stamped with these values.
        /// </summary>
        private void GetNewElement(INextElement nElem, ITreeElem<IDocumentElement> prevNode, ref StructureElement.Levels levelOfNextElem, ref ITreeElem<IDocumentElement> previousElem, ref List<IStructureElement> sElems)
        {
            if (nElem.StructureElemOfNewElem != null)
            {
                levelOfNextElem = nElem.LevelOnTree;
                List<IStructureElement> sElems2 = nElem.StructureElemOfNewElem.SameElements;
                sElems = sElems.Concat(sElems2).ToList();
                sElems.Add(nElem.StructureElemOfNewElem);
                // Example: for a rule with LevelOnTree up and prevNode under parent P, every
                // candidate gets _NextElem P. A level without a case leaves previousElem as
                // received.
                switch (levelOfNextElem)
                {
                    case StructureElement.Levels.zero:
                        previousElem = prevNode;
                        break;
                    case StructureElement.Levels.low:
                        previousElem = prevNode;
                        break;
                    case StructureElement.Levels.up:
                        previousElem = prevNode.Parent;
                        break;
                }
                foreach (IStructureElement stEl in sElems)
                {
                    stEl._NextElem = previousElem;
                    stEl._NextElemLevel = levelOfNextElem;
                }                
            }
        }
        private void GetNewElementChildOfRenumeberingGroupStructureElem(INextElement nElem, ITreeElem<IDocumentElement> prevNode, ref StructureElement.Levels levelOfNextElem, ref ITreeElem<IDocumentElement> previousElem, ref List<IStructureElement> sElems, ITreeElem<IDocumentElement> tree, DocumentGroup documentGroup)
        {
            // previousElem becomes the nearest earlier paragraph node whose parent is the closest
            // preceding node with a renumbering-group symbol. Example: prevNode at paragraph 5
            // scans paragraphs 5, 4, 3, 2 and 1. With no group node, prevNodeUp is null and the
            // scan finds the nearest parentless node; if nothing matches, previousElem stays as
            // received.
            if (nElem.StructureElemOfNewElem != null)
            {
                levelOfNextElem = nElem.LevelOnTree;
                List<IStructureElement> sElems2 = nElem.StructureElemOfNewElem.SameElements;
                sElems = sElems.Concat(sElems2).ToList();
                sElems.Add(nElem.StructureElemOfNewElem);
                ITreeElem<IDocumentElement> prevNodeUp = null;
                prevNodeUp = prevNode.GetFirstNodeBeforeOfSymbol(documentGroup.RenumberingGroupsStructureElemsSymbols, tree);
                bool end = true;
                int i = prevNode.ParagraphNumberOnTree;
                while (end)
                {
                    ITreeElem<IDocumentElement> node = tree.GetTreeElemOfParagraph(i);
                    if (node.Parent == prevNodeUp)
                    {
                        previousElem = node;
                        break;
                    }
                    i--;
                    end = i > 0;
                }
                foreach (IStructureElement stEl in sElems)
                {
                    stEl._NextElem = previousElem;
                    stEl._NextElemLevel = levelOfNextElem;
                }
            }
        }
        private void GetNewElementChildOfParentsSymbol(INextElement nElem, ITreeElem<IDocumentElement> prevNode, ref StructureElement.Levels levelOfNextElem, ref ITreeElem<IDocumentElement> previousElem, int nodeParagraphNrOnTree, ref List<IStructureElement> sElems, ITreeElem<IDocumentElement> tree)
        {
            // Like the renumbering-group variant, but the anchor is the nearest preceding node
            // with one of the rule's parent symbols. An anchor whose main base is in symb is used
            // directly; otherwise a backward scan looks for the nearest earlier child of the
            // anchor.
            if (nElem.StructureElemOfNewElem != null)
            {
                levelOfNextElem = nElem.LevelOnTree;
                List<IStructureElement> sElems2 = nElem.StructureElemOfNewElem.SameElements;
                sElems = sElems.Concat(sElems2).ToList();
                sElems.Add(nElem.StructureElemOfNewElem);
                ITreeElem<IDocumentElement> prevNodeUp = null;
                prevNodeUp = prevNode.GetFirstNodeBeforeOfSymbol(nElem.ParentsSymbolsOfNewElem, tree);
                // A fixed set of main base symbols that are accepted as previous element directly;
                // changing it changes which anchors skip the backward scan.
                List<string> symb = new List<string>() { "par", "art", "wielkaLiteraWyzszegoRzedu", "cyfraRzymskaWyzszegoRzedu" };
                if (prevNodeUp != null)
                {
                    if (symb.Contains(prevNodeUp.Key.StructureElem.GetMainBaseElementSymbol()))
                    {
                        // nodeParagraphNrOnTree - 1 is the paragraph just before the new one,
                        // which is the node itself when called through GetStructureElems or
                        // GetNextElementsOfNode. When its main base is also in symb, it replaces
                        // the anchor.
                        ITreeElem<IDocumentElement> tr2 = tree.GetTreeElemOfParagraph(nodeParagraphNrOnTree - 1);
                        if (symb.Contains(tr2.Key.StructureElem.GetMainBaseElementSymbol()))
                        {
                            prevNodeUp = tr2;
                        }
                        previousElem = prevNodeUp;
                    }
                    else
                    {
                        bool end = true;
                        int i = prevNode.ParagraphNumberOnTree;
                        while (end)
                        {
                            ITreeElem<IDocumentElement> node = tree.GetTreeElemOfParagraph(i);
                            if (node.Parent == prevNodeUp)
                            {
                                previousElem = node;
                                break;
                            }
                            i--;
                            end = i > 0;
                        }
                        foreach (IStructureElement stEl in sElems)
                        {
                            stEl._NextElem = previousElem;
                            stEl._NextElemLevel = levelOfNextElem;
                        }
                    }
                }
                else
                {
                    // With no anchor, the preceding paragraph is used only when its main base is
                    // in symb; otherwise previousElem stays as received.
                    ITreeElem<IDocumentElement> tr2 = tree.GetTreeElemOfParagraph(nodeParagraphNrOnTree - 1);
                    if (symb.Contains(tr2.Key.StructureElem.GetMainBaseElementSymbol()))
                    {
                        previousElem = tr2;
                    }
                }
                foreach (IStructureElement stEl in sElems)
                {
                    stEl._NextElem = previousElem;
                    stEl._NextElemLevel = levelOfNextElem;
                }
            }
        }
        private void GetSameElement(INextElement nElem, ITreeElem<IDocumentElement> prevNode, StructureElement.Levels levelOfNextElem, ref ITreeElem<IDocumentElement> previousElem, ref List<IStructureElement> sElems, DocumentGroup documentGroup)
        {
            // Candidates are the elements whose BaseNextEnterElementSymbol equals the rule
            // element's main base symbol, then that element's SameElements, then the element
            // itself. previousElem is prevNode, and the stamped level is the value passed in.
            sElems = sElems.Concat(GetAllStructureElementsOfBaseNextEnterElement(documentGroup, nElem.StructureElement.MainBaseStructureElemSymbol)).ToList();
            List<IStructureElement> sElems2 = nElem.StructureElement.SameElements;
            sElems = sElems.Concat(sElems2).ToList();
            sElems.Add(nElem.StructureElement);
            previousElem = prevNode;
            foreach (IStructureElement sEl in sElems)
            {
                sEl._NextElemLevel = levelOfNextElem;
                sEl._NextElem = previousElem;
            }
        }
        private void GetNextEnterElementOfElemAndBaseElemsOfElem(INextElement nElem, ITreeElem<IDocumentElement> prevNode, ref StructureElement.Levels levelOfNextElem, ref int level, ref ITreeElem<IDocumentElement> previousElem, int nodeParagraphNrOnTree, ref List<IStructureElement> sElems, DocumentGroup documentGroup, ITreeElem<IDocumentElement> tree, DocumentType documentType)
        {
            // For the target and every element whose BaseNextEnterElementSymbol is the target's
            // symbol, the candidates of all their rules are gathered by recursing into
            // GetNextStructureElements with prevNode. Results are concatenated with repeats; the
            // filter in GetNextStructureElements removes them afterwards.
            if (nElem.StructureElemOfNewElem != null)
            {
                List<IStructureElement> nElems = GetAllStructureElementsOfBaseNextEnterElement(documentGroup, nElem.StructureElemOfNewElem.Symbol);
                // nElems is a new list from the filter, so appending the target changes no stored
                // list.
                nElems.Add(nElem.StructureElemOfNewElem);
                List<INextElement> nextElemsOfNextElems = new List<INextElement>();
                foreach (IStructureElement sEl in nElems)
                {
                    foreach (INextElement nElemTmp in sEl.NextElems)
                    {
                        List<IStructureElement> tmp = GetNextStructureElements(nElemTmp, prevNode, out levelOfNextElem, out level, out previousElem, nodeParagraphNrOnTree, tree, documentType, documentGroup);
                        sElems = sElems.Concat(tmp).ToList();
                    }
                }
                // previousElem is reset to prevNode after the recursion, while levelOfNextElem and
                // level keep the values of the last recursive call.
                previousElem = prevNode;
            }
        }
        private void GetFirstParentOfSymbolStartFromParentOfType(INextElement nElem, ITreeElem<IDocumentElement> prevNode, ref StructureElement.Levels levelOfNextElem, ref int level, ref ITreeElem<IDocumentElement> previousElem, ref List<IStructureElement> sElems)
        {
            // Two-stage climb. First, the nearest ancestor of any StartParentType_Symbols, tried
            // in list order. Then the node itself is accepted when it or one of its base elements
            // has a ParentOfType_Symbols symbol; otherwise each such symbol is searched upwards,
            // bounded by the first parent with a start char.
            int levelTmp = 0;
            ITreeElem<IDocumentElement> prevNodeUp = null;
            foreach (string parentSymbol in nElem.StartParentType_Symbols)
            {
                prevNodeUp = prevNode.GetFirstParentOfType(parentSymbol,  ref levelTmp);
                if (prevNodeUp != null)
                {
                    break;
                }
            }
            if (prevNodeUp != null)
            {
                ITreeElem<IDocumentElement> prevNode2 = null;
                List<IStructureElement> sElem2 = new List<IStructureElement>(prevNodeUp.Key.StructureElem.AllBaseElements);
                sElem2.Add(prevNodeUp.Key.StructureElem);
                foreach (IStructureElement sElem in sElem2)
                {
                    if (nElem.ParentOfType_Symbols.Contains(sElem.Symbol))
                    {
                        prevNode2 = prevNodeUp;
                        break;
                    }
                }
                if (prevNode2 == null)
                {
                    foreach (string parentSymbol in nElem.ParentOfType_Symbols)
                    {
                        levelTmp = 0;
                        prevNode2 = prevNodeUp.GetFirstParentOfType_SearchToFirstParentWithStartChar(parentSymbol, ref levelTmp);
                        if (prevNode2 != null)
                        {
                            break;
                        }
                    }
                }
                if (prevNode2 != null)
                {
                    // The anchor climbs LevelsUpCount more levels. level adds the levelTmp of the
                    // last search that ran; example: LevelsUpCount 1 and levelTmp 2 give level 3.
                    previousElem = prevNode2.GetUpElement(nElem.LevelsUpCount);
                    level = nElem.LevelsUpCount + levelTmp; //wazne bo oznacza z ilu poziomow wzieto element (point) - do int za StructElem
                    levelOfNextElem = nElem.LevelOnTree;
                    if (previousElem != null)
                    {
                        // The element used is the pre-change one when the node changed level, then
                        // its base element if it has one; that element and every member of its
                        // main base family are stamped and added.
                        IDocumentElement elem = previousElem.Key;
                        if (previousElem.KeyOfChangedLevel != null)
                        {
                            elem = previousElem.KeyOfChangedLevel;
                        }
                        IStructureElement sEl = elem.StructureElem;
                        if (elem.StructureElem.BaseStructureElem != null)
                        {
                            sEl = elem.StructureElem.BaseStructureElem;
                        }
                        sEl._NextElemLevel = levelOfNextElem;
                        sEl._NextElem = previousElem;
                        List<IStructureElement> sElems2 = new List<IStructureElement>();
                        sElems2.Add(sEl);
                        foreach (IStructureElement sEl2 in sElems2)
                        {
                            sElems.Add(sEl2);
                            if (sEl2.MainBaseStructureElem != null)
                            {
                                // Family members copy the stamp from sEl2, including
                                // _NextElemLevelCount, whose value this helper does not set.
                                List<IStructureElement> sElems4 = sEl2.MainBaseStructureElem.AllStructureElemsOfBaseElement;
                                foreach (IStructureElement sElem in sElems4)
                                {
                                    sElem._NextElemLevel = sEl2._NextElemLevel;
                                    sElem._NextElem = sEl2._NextElem;
                                    sElem._NextElemLevelCount = sEl2._NextElemLevelCount;
                                }
                                sElems = sElems.Concat(sElems4).ToList();
                            }
                        }
                    }
                }
            }
            // The list is sorted with CompareElemsByLP even when nothing was added, so candidate
            // order follows LP rather than insertion order.
            sElems.Sort(CompareElemsByLP);
        }
        private void GetFirstParentOfSymbolStartFromFirstWithoutStartChar(INextElement nElem, ITreeElem<IDocumentElement> prevNode, ref StructureElement.Levels levelOfNextElem, ref int level, ref ITreeElem<IDocumentElement> previousElem, ref List<IStructureElement> sElems)
        {
            // Same as the helper above, except that the first stage starts at the nearest ancestor
            // without a start char instead of one of the given types.
            int levelTmp = 0;
            ITreeElem<IDocumentElement> prevNodeUp = prevNode.GetFirstParentWithoutStartChar(ref levelTmp);
            if (prevNodeUp != null)
            {
                ITreeElem<IDocumentElement> prevNode2 = null;
                List<IStructureElement> sElem2 = new List<IStructureElement>(prevNodeUp.Key.StructureElem.AllBaseElements);
                sElem2.Add(prevNodeUp.Key.StructureElem);
                foreach (IStructureElement sElem in sElem2)
                {
                    if (nElem.ParentOfType_Symbols.Contains(sElem.Symbol))
                    {
                        prevNode2 = prevNodeUp;
                        break;
                    }
                }
                if (prevNode2 == null)
                {
                    foreach (string parentSymbol in nElem.ParentOfType_Symbols)
                    {
                        levelTmp = 0;
                        prevNode2 = prevNodeUp.GetFirstParentOfType_SearchToFirstParentWithStartChar(parentSymbol, ref levelTmp);
                        if (prevNode2 != null)
                        {
                            break;
                        }
                    }
                }
                if (prevNode2 != null)
                {
                    previousElem = prevNode2.GetUpElement(nElem.LevelsUpCount);
                    level = nElem.LevelsUpCount + levelTmp; //wazne bo oznacza z ilu poziomow wzieto element (point) - do int za StructElem
                    levelOfNextElem = nElem.LevelOnTree;
                    if (previousElem != null)
                    {
                        IDocumentElement elem = previousElem.Key;
                        if (previousElem.KeyOfChangedLevel != null)
                        {
                            elem = previousElem.KeyOfChangedLevel;
                        }
                        IStructureElement sEl = elem.StructureElem;
                        if (elem.StructureElem.BaseStructureElem != null)
                        {
                            sEl = elem.StructureElem.BaseStructureElem;
                        }
                        sEl._NextElemLevel = levelOfNextElem;
                        sEl._NextElem = previousElem;
                        List<IStructureElement> sElems2 = new List<IStructureElement>();
                        sElems2.Add(sEl);
                        foreach (IStructureElement sEl2 in sElems2)
                        {
                            sElems.Add(sEl2);
                            if (sEl2.MainBaseStructureElem != null)
                            {
                                List<IStructureElement> sElems4 = sEl2.MainBaseStructureElem.AllStructureElemsOfBaseElement;
                                foreach (IStructureElement sElem in sElems4)
                                {
                                    sElem._NextElemLevel = sEl2._NextElemLevel;
                                    sElem._NextElem = sEl2._NextElem;
                                    sElem._NextElemLevelCount = sEl2._NextElemLevelCount;
                                }
                                sElems = sElems.Concat(sElems4).ToList();
                            }
                        }
                    }
                }
            }
            sElems.Sort(CompareElemsByLP);
        }

        private void GetElementFromUpLevelStartFromParentOfType(INextElement nElem, ITreeElem<IDocumentElement> prevNode, ref StructureElement.Levels levelOfNextElem, ref int level, ref ITreeElem<IDocumentElement> previousElem, ref List<IStructureElement> sElems)
        {
            // Finds the nearest ancestor with any ParentOfType_Symbols symbol (levelTmp reset for
            // each symbol), climbs LevelsUpCount more levels and offers the whole main base family
            // of that node's element. Sorting happens only when a previous element was found.
            int levelTmp = 0;
            ITreeElem<IDocumentElement> prevNodeUp = null;
            foreach (string parentSymbol in nElem.ParentOfType_Symbols)
            {
                levelTmp = 0;
                prevNodeUp = prevNode.GetFirstParentOfType(parentSymbol,  ref levelTmp);
                if (prevNodeUp != null)
                {
                    break;
                }
            }
            if (prevNodeUp != null)
            {
                previousElem = prevNodeUp.GetUpElement(nElem.LevelsUpCount);
                level = nElem.LevelsUpCount + levelTmp; //wazne bo oznacza z ilu poziomow wzieto element (point) - do int za StructElem
                levelOfNextElem = nElem.LevelOnTree;
                if (previousElem != null)
                {
                    IStructureElement sEl = previousElem.Key.StructureElem;
                    if (previousElem.KeyOfChangedLevel != null)
                    {
                        sEl = previousElem.KeyOfChangedLevel.StructureElem;
                    }
                    IStructureElement sEl2 = sEl;
                    if (sEl.BaseStructureElem != null)
                    {
                        sEl2 = sEl.BaseStructureElem;
                    }
                    if (sEl2 != null)
                    {
                        // Only the main base family is offered and stamped, so an element without
                        // a main base adds no candidates.
                        if (sEl.MainBaseStructureElem != null)
                        {
                            List<IStructureElement> sElems2 = sEl.MainBaseStructureElem.AllStructureElemsOfBaseElement;
                            foreach (IStructureElement sEl1 in sElems2)
                            {
                                sEl1._NextElemLevel = levelOfNextElem;
                                sEl1._NextElem = previousElem;
                            }
                            sElems = sElems.Concat(sElems2).ToList();
                        }
                    }
                    else
                    {
                        sEl._NextElemLevel = levelOfNextElem;
                        sEl._NextElem = previousElem;
                        sElems.Add(sEl);
                    }
                    sElems.Sort(CompareElemsByLP);
                }
            }
        }
        private void GetNextEnterElementOfElemFromUpLevelStartFromParentOfType(INextElement nElem, ITreeElem<IDocumentElement> prevNode, ref StructureElement.Levels levelOfNextElem, ref int level, ref ITreeElem<IDocumentElement> previousElem, int nodeParagraphNrOnTree, ref List<IStructureElement> sElems, ITreeElem<IDocumentElement> tree, DocumentType documentType, DocumentGroup documentGroup)
        {
            // Anchors as in GetElementFromUpLevelStartFromParentOfType, then offers the anchor's
            // element (pre-change, then base) together with what its rules lead to: newElement
            // targets directly, other rule types through recursion from the anchor. Every
            // collected element is followed by its main base family.
            int levelTmp = 0;
            ITreeElem<IDocumentElement> prevNodeUp = null;
            foreach (string parentSymbol in nElem.ParentOfType_Symbols)
            {
                levelTmp = 0;
                prevNodeUp = prevNode.GetFirstParentOfType(parentSymbol, ref levelTmp);
                if (prevNodeUp != null)
                {
                    break;
                }
            }
            if (prevNodeUp != null)
            {
                previousElem = prevNodeUp.GetUpElement(nElem.LevelsUpCount);
                level = nElem.LevelsUpCount + levelTmp; //wazne bo oznacza z ilu poziomow wzieto element (point) - do int za StructElem
                levelOfNextElem = nElem.LevelOnTree;
                if (previousElem != null)
                {
                    IDocumentElement elem = previousElem.Key;
                    if (previousElem.KeyOfChangedLevel != null)
                    {
                        elem = previousElem.KeyOfChangedLevel;
                    }
                    IStructureElement sEl = elem.StructureElem;
                    if (elem.StructureElem.BaseStructureElem != null)
                    {
                        sEl = elem.StructureElem.BaseStructureElem;
                    }
                    List<IStructureElement> sElems2 = new List<IStructureElement>();
                    foreach (INextElement nElem2 in sEl.NextElems)
                    {
                        if (nElem2.ElemType == NextElement.NextElementType.newElement)
                        {
                            if (!sElems2.Contains(nElem2.StructureElemOfNewElem))
                            {
                                nElem2.StructureElemOfNewElem._NextElemLevel = levelOfNextElem;
                                nElem2.StructureElemOfNewElem._NextElem = previousElem;
                                // The count adds the rule's own up count to the levels climbed;
                                // example: level 2 and a rule with LevelsUpCount 1 give 3.
                                nElem2.StructureElemOfNewElem._NextElemLevelCount = level + nElem2.LevelsUpCount;
                                sElems2.Add(nElem2.StructureElemOfNewElem);
                            }
                        }
                        else
                        {
                            StructureElement.Levels levelOfNextElem2;
                            int level2;
                            ITreeElem<IDocumentElement> previousElem2;
                            // Recursive results use the anchor as previous node; their out values
                            // are discarded, and their stamps stay as the recursion set them.
                            List<IStructureElement> sElems2tmp = GetNextStructureElements(nElem2, previousElem, out levelOfNextElem2, out level2, out previousElem2, nodeParagraphNrOnTree, tree, documentType, documentGroup);
                            sElems2 = sElems2.Concat(sElems2tmp).ToList();
                        }
                    }
                    sElems2.Add(sEl);
                    foreach (IStructureElement sEl2 in sElems2)
                    {
                        sElems.Add(sEl2);
                    }
                    foreach (IStructureElement sEl2 in sElems2)
                    {
                        if (sEl2.MainBaseStructureElem != null)
                        {
                            List<IStructureElement> sElems4 = sEl2.MainBaseStructureElem.AllStructureElemsOfBaseElement;
                            foreach (IStructureElement sElem in sElems4)
                            {
                                sElem._NextElemLevel = sEl2._NextElemLevel;
                                sElem._NextElem = sEl2._NextElem;
                                sElem._NextElemLevelCount = sEl2._NextElemLevelCount;
                            }
                            sElems = sElems.Concat(sElems4).ToList();
                        }
                    }
                }
            }
        }
        private void GetElemetFromUpElement(INextElement nElem, ITreeElem<IDocumentElement> prevNode, ref StructureElement.Levels levelOfNextElem, ref int level, ref ITreeElem<IDocumentElement> previousElem, ref List<IStructureElement> sElems, DocumentGroup documentGroup)
        {
            // Climbs LevelsUpCount levels from prevNode and offers the main base family of that
            // node's element. For a node built from a parent-child element, the rule's ChildElem
            // flag picks the child or the parent structure element of that pair.
            ITreeElem<IDocumentElement> prevNodeUp = prevNode.GetUpElement(nElem.LevelsUpCount);
            if (prevNodeUp != null)
            {
                IStructureElement sEl = prevNodeUp.Key.StructureElem;
                IDocumentElement docElemTmp = prevNodeUp.Key;
                if (docElemTmp.ParentChildStructureElem != null)
                {
                    sEl = GetStructureElement(documentGroup, nElem.ChildElem ? docElemTmp.ParentChildStructureElem.ParentChildElementType_ChildSymbol : docElemTmp.ParentChildStructureElem.ParentChildElementType_ParentSymbol);
                }
                if (sEl != null)
                {
                    // level here is LevelsUpCount alone, with no extra climbed levels added, and
                    // the list is sorted only when a family was added.
                    level = nElem.LevelsUpCount;
                    levelOfNextElem = nElem.LevelOnTree;
                    previousElem = prevNodeUp;
                    if (sEl.MainBaseStructureElem != null)
                    {
                        List<IStructureElement> sElems2 = sEl.MainBaseStructureElem.AllStructureElemsOfBaseElement;
                        foreach (IStructureElement sEl1 in sElems2)
                        {
                            sEl1._NextElemLevel = levelOfNextElem;
                            sEl1._NextElem = previousElem;
                        }
                        sElems = sElems.Concat(sElems2).ToList();
                        sElems.Sort(CompareElemsByLP);
                    }
                }
            }
        }
        private void GetNextEnterElementOfElem(INextElement nElem, ITreeElem<IDocumentElement> prevNode, ref StructureElement.Levels levelOfNextElem, ref int level, ref ITreeElem<IDocumentElement> previousElem, int nodeParagraphNrOnTree, ref List<IStructureElement> sElems, ITreeElem<IDocumentElement> tree, DocumentType documentType, DocumentGroup documentGroup)
        {
            // Like GetNextEnterElementOfElemAndBaseElemsOfElem, but only the target's own rules
            // are followed. previousElem ends as prevNode, and the level values come from the last
            // recursive call.
            if (nElem.StructureElemOfNewElem != null)
            {
                List<IStructureElement> nElems = new List<IStructureElement>();
                nElems.Add(nElem.StructureElemOfNewElem);
                List<INextElement> nextElemsOfNextElems = new List<INextElement>();
                foreach (IStructureElement sEl in nElems)
                {
                    foreach (INextElement nElemTmp in sEl.NextElems)
                    {
                        List<IStructureElement> tmp = GetNextStructureElements(nElemTmp, prevNode, out levelOfNextElem, out level, out previousElem, nodeParagraphNrOnTree, tree, documentType, documentGroup);
                        sElems = sElems.Concat(tmp).ToList();
                    }
                }
                previousElem = prevNode;
            }
        }

        /// <summary>
        /// Used as the comparison for List.Sort in the up-level helpers; forwards to
        /// Comparers.CompareElemsByLP.
        /// </summary>
        public int CompareElemsByLP(IStructureElement x, IStructureElement y)
        {
            return Comparers.CompareElemsByLP(x, y);
        }

    }
}
