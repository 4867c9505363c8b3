/*
 * Keeps a tree of document elements (ITreeElem<IDocumentElement>) in step with the paragraphs of a
 * Word legal-act document, together with the current document group, document type and formatting
 * settings. Most public methods are thin wrappers: each forwards to one of the service objects
 * built in InitializeServices and passes the shared state (Tree, DocumentType, DocumentGroup,
 * GlobalFormattingSettings, FormTree) as arguments. Where a service may replace that state, the
 * backing fields go by ref. The class itself holds the logic for turning new paragraphs into tree
 * nodes when Enter is pressed, finding the signature block, reading supervisory-notice metadata
 * from content controls, checking tree numbering against Word, building content-control tags, and
 * saving a document as .docx plus .zipx package. The constructor must run first, and InitTree must
 * create the root before paragraph operations use Tree.
 */
using Solmeren.Recognition.LegalBasis;
using Solmeren.Recognition.LegalBasis.LegalBasis;
using Solmeren.Recognition.LegalBasis.Services;
using Solmeren.WindowsForms.Splash;
using VELVENEX.Editor.Plugins.Core.API;
using LegislatorWord.Common.Configuration;
using LegislatorWord.Configuration;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.ENadzorDocument;
using LegislatorWord.DocTree.Errors;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using LegislatorWord.DocTree.Utils;
using LegislatorWord.Document.Formatting;
using LegislatorWord.Document.Main.Attributes;
using LegislatorWord.Document.Main.Comparer;
using LegislatorWord.Document.Main.Provider;
using LegislatorWord.Document.Main.Providers;
using LegislatorWord.Document.Main.Providers.Interfaces;
using LegislatorWord.Document.UserControls;
using LegislatorWord.Document.UserControls.Views;
using LegislatorWord.Document.UserControlsAndForms.Forms;
using LegislatorWord.Document.UserSettings;
using LegislatorWord.Templates;
using LegislatorWord.Xml;
using Microsoft.Office.Interop.Word;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using static LegislatorWord.DocTree.Logic.StructureElement;
using UserDocumentTypeSettings = LegislatorWord.Document.UserSettings.UserDocumentTypeSettings;

namespace LegislatorWord.Document.Main
{
    using Document = Microsoft.Office.Interop.Word.Document;

    public partial class WordMain:IWordMain
    {
        private bool _analyzeMultiSpaces = true;
        /// <summary>
        /// Returned as is by GetNr.
        /// </summary>
        public int _nr;
        /// <summary>
        /// Tree number of the paragraph where the document type was recognised; int.MaxValue means
        /// none yet. ParagraphChanged passes it by ref, so the changer can move it. The
        /// DocumentType setter and InitTree reset it.
        /// </summary>
        public int DocumentTypeParagraphNr = int.MaxValue;

        /// <summary>
        /// When true, CreateNewParagraphs creates nothing for a zalacznik node. The constructor
        /// sets it to false.
        /// </summary>
        public bool attachments = false;
        #region ffields
        /// <summary>
        /// Service objects. Each wrapper below hands one of them the current Tree, DocumentType,
        /// DocumentGroup and settings as arguments, so the services always see this object's
        /// current state.
        /// </summary>
        private IParagraphsNumbersProvider _paragraphNumberProvider;
        private IParagraphsRenumeratingService _paragraphsRenumerator;
        private IParagraphsRemovingService _paragraphsRemovingService;
        private IFilesManager _filesManager;
        /// <summary>
        /// Not created by InitializeServices. InitDocumentManager creates it on first use, which is
        /// why every document-manager wrapper calls that method first.
        /// </summary>
        private IDocumentManager _documentManager;
        /// <summary>Paragraphs the error dialog's fix changed (ShowFixErrorForm).</summary>
        private List<IWordParagraph> fixedParagraphText;
        /// <summary>
        /// Created in InitializeServices and used by the XML creation and zipx reading wrappers.
        /// </summary>
        private IDocumentXmlManager _documentXmlManager;
        private ITablesManager _tablesManager;
        private ITreeSerializer _treeSerializer;
        private IAttachmentsManager _attachmentsManager;
        private IErrorsManager _errorsManager;
        private IStructureElementsManager _structureElementsManager;
        private IAttributesManager _attributesManager;
        private INodesRenumerator _nodesRenumerator;
        private ITextParser _textParser;
        private IDocumentElementCreator _documentElementCreator;
        private IElementLevelManager _elementLevelManager;
        private IWordTextInTreeElementsManager _wordTextInTreeElementsManager;
        private IMatchStructureElementsService _matchStructureElementService;
        private IParagraphsManager _paragraphsManager;
        private INodesProvider _nodesProvider;
        private IParagraphsLevelChangingService _paragraphsLevelChangingService;
        private IParagraphsFormater _paragraphsFormater;
        private IParagraphsChanger _paragraphsChanger;
        private bool _allowUnitText;
        #endregion ffields
        #region properties
        /// <summary>
        /// Copied from the formatting settings in SetFormattingSettings and passed to
        /// FormatParagraphs for every formatting call.
        /// </summary>
        public bool FormatUnitErrors { get; set; }

        /// <summary>
        /// Copied from the formatting settings in SetFormattingSettings and passed to
        /// FormatParagraphs along with FormatUnitErrors.
        /// </summary>
        public bool RemoveOrphansAndWidows { get; set; }

        /// <summary>
        /// Replaced with a new object in the constructor and in InitTree; InitTree carries
        /// AllowUnitText and AnalyzeMultiSpaces over. Its GlobalLeftIndent is passed to most calls
        /// that build Word paragraphs.
        /// </summary>
        public IGlobalFormattingSettings GlobalFormattingSettings { get; set; }

        private IFormattingSettings formattingSettings;

        /// <summary>
        /// SetFormattingSettings and InitTree also copy this object into
        /// GlobalFormattingSettings.Formatting_Settings. Setting only this property leaves that
        /// copy unchanged.
        /// </summary>
        public IFormattingSettings Formatting_Settings
        {
            get
            {
                return formattingSettings;
            }

            set
            {
                formattingSettings = value;
            }
        }

        /// <summary>
        /// Passed to the error, removal and paragraph-change services. InitTree replaces its error
        /// list with an empty one.
        /// </summary>
        public ILErrorPanel ErrorPanel { get; set; }

        /// <summary>
        /// Passed to GetDefaultValueFromSettings when CreateNewParagraphs builds elements.
        /// </summary>
        public List<UserDocumentTypeSettings> UserDocTypeSetting { get; set; }

        /// <summary>
        /// Read through the current group, so it is null until a document group has been set.
        /// </summary>
        public INotesSettings NotesSetting
        {
            get
            {
                if (DocumentGroup != null)
                {
                    return DocumentGroup.NotesSetting;
                }
                return null;
            }
        }

        public int CurrentParagraphNr { get; set; }  // nr of current paragraph (last current pragraph, changed for example when modification of paragraphs text institutes a new paragraphs)

        /// <summary>
        /// Set by the constructor. Its first entry becomes the current DocumentGroup.
        /// </summary>
        public List<DocumentGroup> DocGroups { get; set; }

        private DocumentGroup _wordMainDocumentGroup;

        /// <summary>
        /// Backed by a field so that SetTextFromWordInTreeElem can pass it by ref and let the
        /// service replace the current group.
        /// </summary>
        public DocumentGroup DocumentGroup
        {
            get
            {
                return _wordMainDocumentGroup;
            }
            set
            {
                _wordMainDocumentGroup = value;
            }
        }

        // lista typy dokumentu (np USTAWA, ROZPORZADZENIE, etc)
        public List<DocumentType> DocTypes { get; set; }

        private DocumentType _wordMainDocumentType;
        /// <summary>
        /// The setter is private. The ref calls in ParagraphChanged, SetDocumentType and
        /// SetTextFromWordInTreeElem write the backing field directly and bypass the setter, so
        /// they do not reset DocumentTypeParagraphNr.
        /// </summary>
        public DocumentType DocumentType
        {
            get
            {
                return _wordMainDocumentType;
            }
            private set
            {
                _wordMainDocumentType = value;
                // Clearing the type also resets the paragraph where the type was found.
                if (value == null)
                {
                    DocumentTypeParagraphNr = Int32.MaxValue;
                }
            }
        }

        /// <summary>
        /// Passed by ref to the paragraph-change, removal, text-refresh, matching and
        /// deserialisation services so they can replace the root node. The rest of the class always
        /// reads it back through Tree.
        /// </summary>
        private ITreeElem<IDocumentElement> _wordMainTree;

        public ITreeElem<IDocumentElement> Tree
        {
            get
            {
                return _wordMainTree;
            }
            set
            {
                _wordMainTree = value;
            }
        }

        /// <summary>
        /// Form view of the tree. The node-creation methods receive it as a parameter and skip
        /// every view update when that parameter is null.
        /// </summary>
        public ILTreeView FormTree { get; set; }

        /// <summary>
        /// The table that opens the document, before any paragraph of the tree (SetTable).
        /// </summary>
        public IDocTableElement FirstTable { get; set; }

        /// <summary>
        /// Passed to the paragraph changer and to ParagraphsRemovedNew alongside ErrorPanel.
        /// </summary>
        public ILErrorPanel FormErrorPanel { get; set; }

        /// <summary>
        /// Passed to the renumbering service by RenumberNodes.
        /// </summary>
        public bool AutoNumbering { get; set; }
        #endregion properties

        /// <summary>
        /// RefreshTree sets this to false while it rebuilds from paragraph 1, and back to true when
        /// it finishes or fails.
        /// </summary>
        public bool RefreshingEnded { get; set; }

        /// <summary>
        /// Services are created before the settings, so every manager exists even if the
        /// assignments below throw. The first document group becomes the current one when the list
        /// is not empty.
        /// </summary>
        public WordMain(List<DocumentGroup> docGroups1, List<DocumentType> docTypes1, List<UserDocumentTypeSettings> userDocTypeSetting1)
        {
            InitializeServices();
            try
            {
                DocGroups = docGroups1;
                // docGroups1 must not be null, because Count is read before any check. An
                // exception from these assignments is rethrown with the same message.
                if (docGroups1.Count > 0)
                {
                    DocumentGroup = docGroups1[0];
                }
                DocTypes = docTypes1;
                UserDocTypeSetting = userDocTypeSetting1;
                GlobalFormattingSettings = new GlobalFormattingSettings();
                attachments = false;
            }
            catch (Exception exc)
            {
                // Wraps the original exception as the inner one and keeps its message.
                throw new Exception(exc.Message, exc);
            }
        }

        /// <summary>
        /// ENadzor_Dokument calls this with clearNumber true. PobierzStrony calls it first with
        /// false, to keep the numeric prefix, and then with true.
        /// </summary>
        public string GetAttributeSymbolByTag(string tag, bool clearNumber)
        {
            return _attributesManager.GetAttributeSymbolByTag(tag, clearNumber);
        }

        /// <summary>
        /// Reads the numeric prefix before the first underscore, for example 12 from "12_strona". A
        /// symbol that does not start with a digit gives 0.
        /// </summary>
        public int GetNrFromContentControlSymbol(string symbol)
        {
            int nr = 0;
            if (symbol.StartsWith("1")
            || symbol.StartsWith("2")
            || symbol.StartsWith("3")
            || symbol.StartsWith("4")
            || symbol.StartsWith("5")
            || symbol.StartsWith("6")
            || symbol.StartsWith("7")
            || symbol.StartsWith("8")
            || symbol.StartsWith("9")
            || symbol.StartsWith("0"))
            {
                // Only the text before the first underscore is converted. A symbol with no
                // underscore is converted whole.
                nr = symbol.Split('_')[0].ToInt();
            }
            return nr;
        }

        public IDocAttribute GetAttribute(string rangeOfCode, string rangeOfResult)
        {
            // The current DocumentType and DocumentGroup are supplied, so the attribute found
            // depends on which type has been recognised.
            return _attributesManager.GetAttribute(rangeOfCode, rangeOfResult, DocumentType, DocumentGroup);
        }

        public List<ISpecialEndChar> GetSpecialEndCharsOfStructElem(IStructureElement sEl, ITreeElem<IDocumentElement> node)
        {
            // The current Tree and DocumentType give the manager the context for the end
            // characters.
            return _structureElementsManager.GetSpecialEndCharsOfStructElem(sEl, node, Tree, DocumentType);
        }

        public bool ConditionOfNextElemFullfilled(INextElement nElem, ITreeElem<IDocumentElement> prevNode, int nodeParagraphNrOnTree)
        {
            // node's tree number is passed separately so the condition can be tested for a
            // position other than prevNode's own.
            return _structureElementsManager.ConditionOfNextElemFullfilled(nElem, prevNode, nodeParagraphNrOnTree, Tree, DocumentType);
        }

        public List<IStructureElement> GetNextStructureElements(INextElement nElem, ITreeElem<IDocumentElement> prevNode, out Levels levelOfNextElem, out int level, out ITreeElem<IDocumentElement> previousElem, int nodeParagraphNrOnTree)
        {
            // Besides the candidate elements, the manager reports through the out arguments the
            // level the next element takes and the element it follows.
            return _structureElementsManager.GetNextStructureElements(nElem, prevNode, out levelOfNextElem, out level, out previousElem, nodeParagraphNrOnTree, Tree, DocumentType, DocumentGroup);
        }

        public List<IDocumentElement> CreateDocumentElementOfNode(ITreeElem<IDocumentElement> node, ITreeElem<IDocumentElement> prevNode, IWordParagraph paragraph, out Levels levelOfNewDocument, out int level, out ITreeElem<IDocumentElement> previousElem, out IStructureElement prevNodeWithSyntacticError_correctElem, out List<IStructureElement> possibleNextStructElems, bool checkNoteReferences)
        {
            // The current group, tree, type and type list are added to the caller's arguments. The
            // out values describe where the new element belongs and which elements could follow.
            return _documentElementCreator.CreateDocumentElementOfNode(node, prevNode, paragraph, out levelOfNewDocument, out level, out previousElem, out prevNodeWithSyntacticError_correctElem, out possibleNextStructElems, DocumentGroup, Tree, DocumentType, DocTypes, checkNoteReferences);
        }

        public void SetElementLevel(ITreeElem<IDocumentElement> node, Levels levelOfNewDocumentElem, ITreeElem<IDocumentElement> previousElemOfNewDocumentElem, bool levelOfNextElemsSameAsNode)
        {
            // The tree is needed so the level manager can move node relative to the element it
            // follows.
            _elementLevelManager.SetElementLevel(node, levelOfNewDocumentElem, previousElemOfNewDocumentElem, levelOfNextElemsSameAsNode, Tree);
        }

        public List<ITreeElem<IDocumentElement>> RenumberTree(List<int> parentsParagraphNrOnTree)
        {
            // Renumbers the subtrees whose parents have the given tree numbers and returns the
            // nodes the renumbering touched.
            return _nodesRenumerator.RenumberTree(parentsParagraphNrOnTree, Tree, DocumentGroup);
        }

        public List<IWordParagraph> RenumberNextNodesOfNode(ITreeElem<IDocumentElement> node)
        {
            // The returned Word paragraphs carry the new numbers, built with the global left
            // indent and shown in FormTree.
            return _nodesRenumerator.RenumberNextNodesOfNode(node, Tree, DocumentType, GlobalFormattingSettings.GlobalLeftIndent, FormTree);
        }

        public List<IWordParagraph> RenumberNode1(ITreeElem<IDocumentElement> node)
        {
            return _nodesRenumerator.RenumberNode1(node, Tree, DocumentType, GlobalFormattingSettings.GlobalLeftIndent, FormTree);
        }

        public List<ITreeElem<IDocumentElement>> GetRootNodesToRenumber(ITreeElem<IDocumentElement> tree)
        {
            return _nodesRenumerator.GetRootNodesToRenumber(tree);
        }

        public bool IsNumberingTypeElem(ITreeElem<IDocumentElement> t)
        {
            return _nodesRenumerator.IsNumberingTypeElem(t);
        }

        public static int CompareElemsByLP(IStructureElement x, IStructureElement y)
        {
            return Comparers.CompareElemsByLP(x, y);
        }

        /// <summary>
        /// Builds the Word paragraph text of node from the tree, type and global left indent.
        /// </summary>
        public IWordParagraph GetWordParagaraphOfNode(ITreeElem<IDocumentElement> node)
        {
            return _paragraphsManager.GetWordParagaraphOfNode(node, Tree, DocumentType, GlobalFormattingSettings.GlobalLeftIndent);
        }

        public IWordParagraph ParagraphChanged(IWordParagraph paragraph, out List<int> nextParagraphsToParse, out bool undefinedElem, IParsingArgs args)
        {
            // The tree, document type and DocumentTypeParagraphNr fields go by ref. After this
            // call, Tree and DocumentType may refer to new objects and the type's paragraph number
            // may have changed.
            return _paragraphsChanger.ParagraphChanged(paragraph, out nextParagraphsToParse, out undefinedElem, ref _wordMainTree, ref _wordMainDocumentType, DocTypes, FormErrorPanel, DocumentGroup, ErrorPanel, ref DocumentTypeParagraphNr, GlobalFormattingSettings, FormTree, args);
        }

        public IWordParagraph ParagraphChanged(ITreeElem<IDocumentElement> node, IWordParagraph paragraph, out List<int> nextParagraphsToParse, ITreeElem<IDocumentElement> prevNode, out bool undefinedElem1, IParsingArgs args)
        {
            // node goes by ref into the changer, but it is this method's own parameter, so a
            // replaced node does not reach the caller. The tree field, type field and type
            // paragraph number do change in place.
            return _paragraphsChanger.ParagraphChanged(ref node, paragraph, out nextParagraphsToParse, prevNode, out undefinedElem1, ref _wordMainTree, FormErrorPanel, DocumentGroup, ref _wordMainDocumentType, DocTypes, ErrorPanel, ref DocumentTypeParagraphNr, GlobalFormattingSettings, FormTree, args);
        }

        public List<IWordParagraph> FormatParagraphs(List<IWordParagraph> paragraphs)
        {
            // Uses the unit-error and orphan/widow flags set by SetFormattingSettings, together
            // with the current tree and type.
            return _paragraphsFormater.FormatParagraphs(paragraphs, Tree, DocumentType, FormatUnitErrors, RemoveOrphansAndWidows, GlobalFormattingSettings);
        }

        private bool LevelChanged(ITreeElem<IDocumentElement> previousElemOfNewDocumentElem, Levels levelOfNewDocElem, int currentLevelOfNode)
        {
            return _elementLevelManager.LevelChanged(previousElemOfNewDocumentElem, levelOfNewDocElem, currentLevelOfNode);
        }

        private bool CreateSemanticErrorElement(IParagraphTextInEditor textFromWord, string textToParse, bool createDocumentElement, out IDocumentElement newDocElem)
        {
            return _structureElementsManager.CreateSemanticErrorElement(textFromWord, textToParse, createDocumentElement, out newDocElem, DocumentGroup, DocumentType);
        }

        #region Attachments

        /// <summary>
        /// Computed from the tree on every read. It is separate from the attachments field, which
        /// controls CreateNewParagraphs.
        /// </summary>
        public bool Attachments => _attachmentsManager.HasAttachments(Tree);

        /// <summary>
        /// The manager returns the new attachment's text and reports its title, page-break, header
        /// and file details through the out arguments.
        /// </summary>
        public string AddAttachment(ITreeElem<IDocumentElement> parent, List<IDocGroupAttribute> attribs, out string title, out bool breakBefore, bool binary, out bool withHeader, out string filePath, bool imageAttachment)
        {
            return _attachmentsManager.AddAttachment(parent, attribs, out title, out breakBefore, binary, out withHeader, out filePath, Tree, DocumentGroup, DocumentType, imageAttachment);
        }

        public string GetGenDocumentTypeName(DocumentType docType)
        {
            return _attachmentsManager.GetGenDocumentTypeName(docType);
        }

        public TreeView GetParentsOfNewAttachment(ITreeElem<IDocumentElement> parentsOfNode)
        {
            return _attachmentsManager.GetParentsOfNewAttachment(Tree, DocumentGroup, parentsOfNode);
        }

        public string GetDocumentNrInAttachment(string textOfRange, string documentNrAttributeValue, out bool replaceText, out string textToFind, bool onlyDocType, Range rangeOfPar)
        {
            return _attachmentsManager.GetDocumentNrInAttachment(textOfRange, documentNrAttributeValue, out replaceText, out textToFind, onlyDocType, rangeOfPar);
        }

        public string GetDocumentDateInAttachment(string textOfRange, Range rangeOfPar)
        {
            return _attachmentsManager.GetDocumentDateInAttachment(textOfRange, rangeOfPar);
        }

        /// <summary>
        /// True for attachment heading nodes at the top two levels: document number and date,
        /// number with type only, and legislative body. An attachment whose text contains a line
        /// break counts at the top level.
        /// </summary>
        public static bool IsAttachmentDocNrOrDate(ITreeElem<IDocumentElement> node)
        {
            // && binds tighter than ||, so each of the four alternatives has its own parent test.
            // The first (number, or zalacznik text with a line break) needs a node without a
            // parent; the other three accept a node with no parent or a child of one.
            if (node != null &&
               ((node.Key.StructureElem.AttachmentDocumentNr
               || (node.Key.StructureElem.Symbol == "zalacznik" && node.Key.ParagraphTextInWord.Text.Contains("\v"))) && node.Parent == null
               || node.Key.StructureElem.AttachmentDocumentDate && (node.Parent != null && node.Parent.Parent == null || node.Parent == null)
               || node.Key.StructureElem.AttachmentDocumentNr_OnlyDocType && (node.Parent != null && node.Parent.Parent == null || node.Parent == null)
               ||
               node.Key.StructureElem.AttachmentLegislativeBody && (node.Parent != null && node.Parent.Parent == null || node.Parent == null)
                ))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Finds the longest line of text among attachment number and date nodes. Text with a line
        /// break is skipped, and text containing carriage returns is compared line by line.
        /// Exceptions are ignored.
        /// </summary>
        public static void GetMaxTextOfAttachments(ITreeElem<IDocumentElement> node, ref string maxText)
        {
            if (node != null)
            {
                if (IsAttachmentDocNrOrDate(node))
                {
                    try
                    {
                        // The length test uses the whole text before splitting, so a text with \r
                        // lines is examined only when it is longer than the current maximum as a
                        // whole. With maxText at 10 characters, "abc\rdefghijk" (12) is examined,
                        // but its lines have 3 and 8 characters, so maxText stays.
                        if (node.Key.ParagraphTextInWord != null && !node.Key.ParagraphTextInWord.Text.Contains("\v")
                        && node.Key.ParagraphTextInWord.Text.Length > maxText.Length)
                        {
                            if (node.Key.ParagraphTextInWord.Text.Contains("\r"))
                            {
                                var txts = node.Key.ParagraphTextInWord.Text.Split('\r');
                                foreach (var txt in txts)
                                {
                                    if (txt.Length > maxText.Length)
                                    {
                                        maxText = txt;
                                    }
                                }
                            }
                            else
                            {
                                maxText = node.Key.ParagraphTextInWord.Text;
                            }
                        }
                    }
                    catch { }
                }
                // Recurses into the child before the next sibling, so the whole tree is visited
                // depth-first. The recursion depth grows with the length of each sibling chain.
                GetMaxTextOfAttachments(node.Child, ref maxText);
                GetMaxTextOfAttachments(node.Next, ref maxText);
            }
        }

        public bool IsAttachmentNode(ITreeElem<IDocumentElement> node)
        {
            return _attachmentsManager.IsAttachmentNode(node);
        }

        public string GetMaxTextOfAttachments()
        {
            // Starts empty, so only strictly longer text replaces it, and of two equally long
            // lines the first one met is kept.
            string maxText = "";
            GetMaxTextOfAttachments(Tree, ref maxText);
            return maxText;
        }

        /// <summary>
        /// An attachment is paragraph-style when any direct child is a zalacznik_tytulParagrafowy.
        /// Otherwise the default properties are returned.
        /// </summary>
        public static IAttachmentProperties GetPropertiesOfAttachmentNode(ITreeElem<IDocumentElement> node)
        {
            // Starts from default properties, which are returned unchanged for any other symbol
            // and for an attachment without children. node must not be null.
            IAttachmentProperties props = new AttachmentProperties();
            if (node.Key.StructureElem.Symbol == "zalacznik" || node.Key.StructureElem.Symbol == "zalacznik_zalacznika")
            {
                if (node.Child != null)
                {
                    var nodes = node.Child.GetNextElems();
                    foreach (var d in nodes)
                    {
                        if (d.Key.StructureElem.Symbol == "zalacznik_tytulParagrafowy")
                        {
                            // Found a paragraph-style title: the attachment is flagged as
                            // paragraph-style and not as an island, and the search stops.
                            props.ParagraphAttachment = true;
                            props.Island = false;
                            break;
                        }
                    }
                }
            }
            return props;
        }

        public IAttachmentProperties GetPropertiesOfAttachment(ITreeElem<IDocumentElement> node, IParagraphTextInEditor editorText, out IEditorContentControl cControl)
        {
            // The manager also returns, through cControl, the content control matched to the
            // attachment's editor text.
            return _attachmentsManager.GetPropertiesOfAttachment(Tree, DocumentGroup, node, editorText, out cControl);
        }

        public IAttachmentProperties GetPropertiesOfAttachment(ITreeElem<IDocumentElement> node)
        {
            return _attachmentsManager.GetPropertiesOfAttachment(Tree, DocumentGroup, node);
        }

        public string GetTagOfAttachmentContentControl(IAttachmentProperties attProps)
        {
            return _attachmentsManager.GetTagOfAttachmentContentControl(attProps);
        }
        #endregion Attachments

        #region Formatting

        /// <summary>
        /// Applies formatting settings to the structure elements of the current document group. The
        /// attachment, attachments, typ-dokumentu and other unit settings are all loaded from that
        /// group. Any failure is rethrown with a Polish message prefix.
        /// </summary>
        public void SetFormattingSettings(IFormattingSettings formatting)
        {
            try
            {
                // Stored first, so the LoadSettings_ calls below act on the new object.
                Formatting_Settings = formatting;
                FormatUnitErrors = formatting.FormatUnitErrors;
                RemoveOrphansAndWidows = formatting.RemoveOrphansAndWidows;
                IStructureElement sEl;
                List<IStructureElement> sameElems = new List<IStructureElement>();
                // The two attachment symbols are collected so one call applies the same
                // automatic-creation rule to both.
                sameElems.Add(GetStructureElement(DocumentGroup, "zalacznik"));
                sameElems.Add(GetStructureElement(DocumentGroup, "zalacznik_zalacznika"));
                // Attachment and attachment-of-attachment share one setting, and so do the two
                // "attachments" headings.
                SetAutoAttachment(sameElems, formatting.AutoAttachment, formatting.AutoAttachmentBreak);

                sameElems = new List<IStructureElement>();
                sameElems.Add(GetStructureElement(DocumentGroup, "zalaczniki"));
                sameElems.Add(GetStructureElement(DocumentGroup, "zalaczniki_zalacznika"));
                SetAutoAttachment(sameElems, formatting.AutoAttachments, formatting.AutoAttachmentsBreak);

                // Each LoadSettings_ call reads its element's settings from the structure element
                // of the current group with that symbol.
                Formatting_Settings.LoadSettings_TypDokumentu(GetStructureElement(DocumentGroup, "typDokumentu"));
                Formatting_Settings.LoadSettings_OrganWydajacy(GetStructureElement(DocumentGroup, "organWydajacy"));
                Formatting_Settings.LoadSettings_DataDokumentu(GetStructureElement(DocumentGroup, "dataDokumentu"));
                Formatting_Settings.LoadSettings_PrzedmiotRegulacji(GetStructureElement(DocumentGroup, "przedmiotRegulacji"));
                Formatting_Settings.LoadSettings_PodstawaPrawna(GetStructureElement(DocumentGroup, "podstawaPrawna"));
                Formatting_Settings.LoadSettings_Preambula(GetStructureElement(DocumentGroup, "preambula"));
                // sEl is reused so that each title loads together with its own unit: czesc with
                // czesc_tytul, ksiega with ksiega_tytul, and so on down to oddzial.
                sEl = GetStructureElement(DocumentGroup, "czesc");
                Formatting_Settings.LoadSettings_Czesc(sEl);
                Formatting_Settings.LoadSettings_CzescTytul(GetStructureElement(DocumentGroup, "czesc_tytul"), sEl);
                sEl = GetStructureElement(DocumentGroup, "ksiega");
                Formatting_Settings.LoadSettings_Ksiega(sEl);
                Formatting_Settings.LoadSettings_KsiegaTytul(GetStructureElement(DocumentGroup, "ksiega_tytul"), sEl);
                sEl = GetStructureElement(DocumentGroup, "tytul");
                Formatting_Settings.LoadSettings_Tytul(sEl);
                Formatting_Settings.LoadSettings_TytulTytul(GetStructureElement(DocumentGroup, "tytul_tytul"), sEl);
                sEl = GetStructureElement(DocumentGroup, "dzial");
                Formatting_Settings.LoadSettings_Dzial(sEl);
                Formatting_Settings.LoadSettings_DzialTytul(GetStructureElement(DocumentGroup, "dzial_tytul"), sEl);
                sEl = GetStructureElement(DocumentGroup, "rozdzial");
                Formatting_Settings.LoadSettings_Rozdzial(sEl);
                Formatting_Settings.LoadSettings_RozdzialTytul(GetStructureElement(DocumentGroup, "rozdzial_tytul"), sEl);
                sEl = GetStructureElement(DocumentGroup, "oddzial");
                Formatting_Settings.LoadSettings_Oddzial(sEl);
                Formatting_Settings.LoadSettings_OddzialTytul(GetStructureElement(DocumentGroup, "oddzial_tytul"), sEl);

                // Units load by element type. Several symbols share a type, for example
                // ustep_kropka and both obwieszczenie ustep forms load as ustep.
                Formatting_Settings.LoadSettings_Unit(GetStructureElement(DocumentGroup, "art"), Formatting_ElementStructure.ElementTypes.artykul);
                Formatting_Settings.LoadSettings_Unit(GetStructureElement(DocumentGroup, "par"), Formatting_ElementStructure.ElementTypes.paragraf);
                Formatting_Settings.LoadSettings_Unit(GetStructureElement(DocumentGroup, "ustep_kropka"), Formatting_ElementStructure.ElementTypes.ustep);
                Formatting_Settings.LoadSettings_Unit(GetStructureElement(DocumentGroup, "obwieszczenie_ustep_pierwszy_dwukropek"), Formatting_ElementStructure.ElementTypes.ustep);
                Formatting_Settings.LoadSettings_Unit(GetStructureElement(DocumentGroup, "obwieszczenie_ustep_drugi_dwukropek"), Formatting_ElementStructure.ElementTypes.ustep);
                Formatting_Settings.LoadSettings_Unit(GetStructureElement(DocumentGroup, "pkt"), Formatting_ElementStructure.ElementTypes.punkt);
                Formatting_Settings.LoadSettings_Unit(GetStructureElement(DocumentGroup, "obwieszczenie_pktUstepuDrugiego"), Formatting_ElementStructure.ElementTypes.punkt);
                Formatting_Settings.LoadSettings_Unit(GetStructureElement(DocumentGroup, "obwieszczenie_pkt"), Formatting_ElementStructure.ElementTypes.punkt);
                Formatting_Settings.LoadSettings_Unit(GetStructureElement(DocumentGroup, "obwieszczenie_pkt_stanPrawny"), Formatting_ElementStructure.ElementTypes.punkt);
                Formatting_Settings.LoadSettings_Unit(GetStructureElement(DocumentGroup, "lit"), Formatting_ElementStructure.ElementTypes.litera);
                Formatting_Settings.LoadSettings_Unit(GetStructureElement(DocumentGroup, "obwieszczenie_lit"), Formatting_ElementStructure.ElementTypes.litera);
                Formatting_Settings.LoadSettings_Unit(GetStructureElement(DocumentGroup, "tiret"), Formatting_ElementStructure.ElementTypes.tiret);

                // Sets bolding for the combined forms where the first paragraph or section sits in
                // the same line as its article or paragraph.
                Formatting_Settings.SetUnitParentChildBolded(GetStructureElement(DocumentGroup, "art_par_pierwszy_kropka"), Formatting_ElementStructure.ElementTypes.artykul, Formatting_ElementStructure.ElementTypes.paragraf);
                Formatting_Settings.SetUnitParentChildBolded(GetStructureElement(DocumentGroup, "art_ustep_pierwszy_kropka"), Formatting_ElementStructure.ElementTypes.artykul, Formatting_ElementStructure.ElementTypes.ustep);
                Formatting_Settings.SetUnitParentChildBolded(GetStructureElement(DocumentGroup, "par_ustep_pierwszy_kropka"), Formatting_ElementStructure.ElementTypes.paragraf, Formatting_ElementStructure.ElementTypes.ustep);

                // Copied into the global settings last. If an earlier step throws,
                // Formatting_Settings already holds the new object while GlobalFormattingSettings
                // keeps the old one.
                GlobalFormattingSettings.Formatting_Settings = Formatting_Settings;
            }
            catch (Exception exc)
            {
                throw new Exception("Błąd podczas zapisywania ustawien formatowania: " + exc.Message, exc);
            }
        }

        /// <summary>
        /// Shows the settings dialog. The returned settings reflect a save only if the dialog
        /// raised FormattingSaved, which calls SetFormattingSettings.
        /// </summary>
        public IFormattingSettings ShowFormattingForm(IFormattingSettings formatting)
        {
            try
            {
                frmFormattingSettings frm = new frmFormattingSettings();
                // Subscribed before LoadSettings and ShowDialog, so a save during the modal dialog
                // reaches SetFormattingSettings.
                frm.FormattingSaved += frm_FormattingSaved;
                frm.LoadSettings(formatting);
                frm.ShowDialog();
                // Returns Formatting_Settings: the entity of the last save in the dialog, or the
                // earlier value if the user did not save.
                return Formatting_Settings;
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
        }

        private void frm_FormattingSaved(object sender, EventArgs<IFormattingSettings> e)
        {
            // A null entity is ignored, so the settings stay as they were.
            if (e.Entity != null)
            {
                SetFormattingSettings(e.Entity);
            }
        }

        /// <summary>
        /// With automatic creation off, no break is inserted before the element and a single
        /// not_do_next_enter condition is ensured. With it on, every such condition is removed, and
        /// only the top-level attachment symbols get a page break when breakBefore is set.
        /// </summary>
        private void SetAutoAttachment(List<IStructureElement> attachments, bool auto, bool breakBefore)
        {
            foreach (var attachment in attachments)
            {
                if (!auto)
                {
                    attachment.BreakBefore = WordParagraph.BreakType.none;
                    bool breakO = false;
                    // Only the presence of one disableNextEnter condition is checked, so at most
                    // one is added per call.
                    foreach (var cond in attachment.DisableOnEnterConditions)
                    {
                        if (cond.Type == Condition.ConditionType.disableNextEnter)
                        {
                            breakO = true;
                            break;
                        }
                    }
                    if (!breakO)
                    {
                        attachment.DisableOnEnterConditions.Add(new LegislatorWord.DocTree.Logic.Condition(Condition.ConditionType.disableNextEnter));
                    }
                }
                else
                {
                    // Only the top-level symbols get a break setting. The _zalacznika variants
                    // keep their BreakBefore when auto is on.
                    if (attachment.Symbol == "zalacznik" || attachment.Symbol == "zalaczniki")
                    {
                        attachment.BreakBefore = breakBefore ? WordParagraph.BreakType.sectionBreakNextPage : WordParagraph.BreakType.none;
                    }
                    bool removed = false;
                    // Removes one matching condition per pass and then rescans. Removing inside
                    // the foreach over the same collection would invalidate the enumerator. The
                    // loop ends on the first pass that finds none.
                    while (!removed)
                    {
                        ICondition toRemove = null;
                        foreach (var cond in attachment.DisableOnEnterConditions)
                        {
                            if (cond.Type == Condition.ConditionType.disableNextEnter)
                            {
                                toRemove = cond;
                                break;
                            }
                        }
                        if (toRemove != null)
                        {
                            attachment.DisableOnEnterConditions.Remove(toRemove);
                        }
                        else
                        {
                            removed = true;
                        }
                    }
                }
            }
        }
        #endregion Formatting

        #region Errors
        /// <summary>
        /// Shows the fix dialog for the node's error. Returns the paragraphs changed by the fix, or
        /// null when there is no error or the dialog was closed without fixing.
        /// </summary>
        public List<IWordParagraph> ShowFixErrorForm(ITreeElem<IDocumentElement> node)
        {
            try
            {
                // The error is read from the node's element. node must not be null.
                IErrorObject error = node.Key.Error;
                if (error != null)
                {
                    IErrorFormView frmErr = new frmError(node, error);
                    frmErr.LoadData();
                    // The handler fills fixedParagraphText and closes the form after the fix.
                    frmErr.FixButtonClicked += frmErr_FixButtonClicked;
                    // Cleared before showing, so a result left by an earlier dialog is not
                    // returned when this one closes without a fix.
                    fixedParagraphText = null;
                    frmErr.ShowForm();
                    return fixedParagraphText;
                }
                // Without an error no dialog is shown, and the field is returned with its current
                // value.
                return fixedParagraphText;
            }
            catch (Exception exc)
            {
                throw new Exception("ShowFixErrorForm: " + exc.Message, exc);
            }
        }

        public List<IWordParagraph> FixError(ITreeElem<IDocumentElement> node, IErrorObject error)
        {
            // The error service gets the full context (tree, type, indent, group, view and type
            // list) because a fix can change the structure element and renumber nodes.
            return _errorsManager.FixError(node, error, Tree, DocumentType, GlobalFormattingSettings.GlobalLeftIndent, DocumentGroup, FormTree, DocTypes);
        }

        public List<IWordParagraph> MergeWithUnit(ITreeElem<IDocumentElement> node, IErrorObject error)
        {
            return _errorsManager.MergeWithUnit(node, error, Tree);
        }

        public List<IWordParagraph> GetMetricsParagraphsAfterLegalBasisToMerge(ITreeElem<IDocumentElement> node)
        {
            return _errorsManager.GetMetricsParagraphsAfterLegalBasisToMerge(node, DocumentType);
        }

        public void RefreshErrorOnList(ITreeElem<IDocumentElement> node)
        {
            // Updates the entry for node in the error panel.
            _errorsManager.RefreshErrorOnList(node, ErrorPanel);
        }

        public List<IWordParagraph> ChangeStructElemOfNodeAndNextNodesOfTheSameSymbol(ITreeElem<IDocumentElement> node, string p, List<ITreeElem<IDocumentElement>> nextNodesToChange)
        {
            // Changes node and the listed following nodes to the element with symbol p, and
            // returns the Word paragraphs that must be rewritten.
            return _errorsManager.ChangeStructElemOfNodeAndNextNodesOfTheSameSymbol(node, p, nextNodesToChange, Tree, DocumentGroup, DocumentType, GlobalFormattingSettings.GlobalLeftIndent, FormTree, DocTypes);
        }
        #endregion ERRORS

        private void frmErr_FixButtonClicked(object sender, EventArgs<ITreeElem<IDocumentElement>, IErrorObject> e)
        {
            try
            {
                // Entity is the node and Entity2 its error. ShowFixErrorForm returns this field
                // once ShowForm returns.
                fixedParagraphText = FixError(e.Entity, e.Entity2);
                (sender as IErrorFormView).CloseForm();
            }
            catch (Exception exc)
            {
                // The form is closed only after FixError succeeds. If it throws, the form stays
                // open and the exception is rethrown with the handler's name.
                throw new Exception("frmErr_FixButtonClicked: " + exc.Message, exc);
            }
        }

        #region Recognition
        public void LAB()
        {
            using (RecognitionController c = new RecognitionController((ILegalBasisRecognitionService)null))
            {
                c.GetLegalBasis("Na podstawie art 12 ust 5 i ust 7 pkt 99 lit a,b i lit c oraz art 4 i art 76 pkt 6 lit a Ustawy z dnia 18 marca 2011 r. o zmianie ustawy - Prawo o szkolnictwie wyższym, ustawy o stopniach naukowych i tytule naukowym oraz o stopniach i tytule w zakresie sztuki oraz o zmianie niektórych innych ustaw oraz  art 111 pkt 78 lit g i art 9, 10 ustawy o samorzadzie gminnym");
            }
        }

        /// <summary>
        /// Reads the legal basis from the tree's "podstawa_prawna" attribute. Returns null after a
        /// warning when the attribute is missing.
        /// </summary>
        public IEnumerable<ILegalBasisAct> CheckLegalActBasis()
        {
            string legalBasis;
            IEnumerable<ILegalBasisAct> akty;
            // The attribute value is passed as it is, without the prefix check the static overload
            // applies.
            if (Tree.AttributeExists("podstawa_prawna", out legalBasis))
            {
                // The null argument is cast to ILegalBasisRecognitionService to pick that
                // constructor overload; the controller is disposed when the block ends.
                using (RecognitionController c = new RecognitionController((ILegalBasisRecognitionService)null))
                {
                    akty=c.GetLegalBasis(legalBasis);
                }
                return akty;
            }
            ShowWarning("Brak elementu [PODSTAWA PRAWNA]");
            return null;
        }

        /// <summary>
        /// Adds the "Na podstawie " prefix when the text starts without it, so recognition always
        /// sees a full legal-basis clause. Null or empty input shows a warning and returns null.
        /// </summary>
        public static IEnumerable<ILegalBasisAct> CheckLegalActBasis(string legalBasis)
        {
            string pattern;
            IEnumerable<ILegalBasisAct> akty;
            if (!string.IsNullOrEmpty(legalBasis))
            {
                // The first letter may be upper or lower case, the Polish letters ł and ą may be
                // written as l and a, and any whitespace may separate the words. For example,
                // "art. 5 ustawy" becomes "Na podstawie art. 5 ustawy", while "na podstawie art.
                // 5" already matches and is left unchanged.
                pattern = @"^(([Dd]zia[łl]aj[aą]c\s+na\s+podstawie)|([Nn]a\s+podstawie))";
                if (!Regex.IsMatch(legalBasis, pattern))
                {
                    legalBasis = "Na podstawie " + legalBasis;
                }
                using (RecognitionController c = new RecognitionController((ILegalBasisRecognitionService)null))
                {
                    akty = c.GetLegalBasis(legalBasis);
                }
                return akty;
            }
            // The static overload calls the static ShowWarning, which uses the host API when one
            // is available.
            ShowWarning("Brak elementu [PODSTAWA PRAWNA]");
            return null;
        }

        /// <summary>
        /// One title row (isTitle 1) per act and one indented row per unit. Resolutions and
        /// ordinances use "§ " and statutes use "art. ".
        /// </summary>
        private System.Data.DataTable GetDataTableOfBasises(List<ILegalBasisAct> basises)
        {
            var dt = new System.Data.DataTable();
            dt.Columns.Add("name");
            // isTitle is an integer column: 1 for an act row and 0 for a unit row.
            dt.Columns.Add("isTitle", typeof(int));
            foreach (ILegalBasisAct basis in basises)
            {
                string name = basis.Title;
                // Defaults apply to statutes, so any act type other than uchwala and
                // rozporzadzenie is shown as "Ustawa " with "art. " units.
                string paragraf = "art. ";
                string title = "Ustawa ";
                if (basis.Type == CommonShared.Enumerations.LegalActType.uchwala)
                {
                    paragraf = "§ ";
                    title = "Uchwała ";
                }
                else if (basis.Type == CommonShared.Enumerations.LegalActType.rozporzadzenie)
                {
                    paragraf = "§ ";
                    title = "Rozporządzenie ";
                }
                dt.Rows.Add(title + name, 1); //title
                foreach (ILegalBasisActUnit unit in basis.Units)
                {
                    string p = paragraf + unit.Value;
                    // Units are indented by five spaces. For example, a statute unit with Value
                    // "12" gives "     art. 12".
                    dt.Rows.Add("     " + p, 0);
                }
            }
            return dt;
        }

        #endregion Recognition

        #region Renumbering
        /// <summary>
        /// A paragraph number without a tree node renumbers nothing and returns an empty list.
        /// </summary>
        public List<IWordParagraph> RenumberNodes(int paragraphNr)
        {
            // The paragraph number is looked up in the tree first.
            ITreeElem<IDocumentElement> node = Tree.GetTreeElemOfParagraph(paragraphNr);
            if (node != null)
            {
                return RenumberNodes(node);
            }
            return new List<IWordParagraph>();
        }

        public List<IWordParagraph> RenumberNodes(ITreeElem<IDocumentElement> node)
        {
            // AutoNumbering decides in the service whether numbers are rewritten.
            return _paragraphsRenumerator.RenumberNodes(node, AutoNumbering, Tree, DocumentType, GlobalFormattingSettings.GlobalLeftIndent, FormTree);
        }

        public List<ITreeElem<IDocumentElement>> RenumberNodesOfParent(int paragraphNrOnTree)
        {
            // Takes a tree paragraph number and returns the nodes whose numbers the service
            // changed.
            return _paragraphsRenumerator.RenumberNodesOfParent(paragraphNrOnTree, Tree, DocumentGroup);
        }

        public List<ITreeElem<IDocumentElement>> RenumberChildNodes(int parNr)
        {
            // A paragraph number without a tree node yields an empty list, just like
            // RenumberNodes.
            ITreeElem<IDocumentElement> node = Tree.GetTreeElemOfParagraph(parNr);
            if (node != null)
            {
                return RenumberChildNodes(node);
            }
            return new List<ITreeElem<IDocumentElement>>();
        }

        public List<ITreeElem<IDocumentElement>> RenumberNodes(List<ITreeElem<IDocumentElement>> nodes)
        {
            return _paragraphsRenumerator.RenumberNodes(nodes);
        }

        public List<int> GetParentsParagraphsNumbersToRenumber(out bool onlyMainDocumentToSelect, bool formating)
        {
            // onlyMainDocumentToSelect is set by the provider and tells the caller whether only
            // the main document, and no attachment, is involved.
            return _paragraphNumberProvider.GetParentsParagraphsNumbersToRenumber(out onlyMainDocumentToSelect, formating, Tree, DocumentGroup);
        }

        public int GetTreeParagraphNrOfParentOfSymbolParagraphOrArticle(int paragraphNr)
        {
            // Walks up from the paragraph to the nearest parent that is a § or article and returns
            // its tree number.
            return _paragraphNumberProvider.GetTreeParagraphNrOfParentOfSymbolParagraphOrArticle(paragraphNr, Tree);
        }

        public int GetTreeParagraphNrOfParent(int paragraphNr)
        {
            return _paragraphNumberProvider.GetTreeParagraphNrOfParent(paragraphNr, Tree);
        }

        /// <summary>
        /// The out values are initialised here so they are defined even if the provider leaves them
        /// unset.
        /// </summary>
        public List<int> GetParagraphsNumbersToRenumber(int paragraphNr, out List<int> childParagraphNodesToRenumber, out IWordParagraph firstChildNewValue, bool renumberChildsOfChild)
        {
            childParagraphNodesToRenumber = new List<int>();
            firstChildNewValue = null;
            return _paragraphNumberProvider.GetParagraphsNumbersToRenumber(paragraphNr, out childParagraphNodesToRenumber, out firstChildNewValue, renumberChildsOfChild, Tree, DocumentType, GlobalFormattingSettings.GlobalLeftIndent);
        }

        public List<int> FormatUnits_Paragraphs(List<int> parentsParagraphNrOnTree, bool asEmpty)
        {
            try
            {
                List<int> toReturn = new List<int>();
                foreach (int nr in parentsParagraphNrOnTree)
                {
                    // Results for each parent are appended in order, and duplicates are kept. An
                    // empty input gives an empty list.
                    toReturn = toReturn.Concat(FormatUnits_Paragraphs(nr, asEmpty)).ToList();
                }
                return toReturn;
            }
            catch (Exception ex)
            { throw new Exception("FormatUnits_Paragraphs(main): " + ex.Message, ex); }
        }

        public List<int> FormatUnits_Paragraphs(int paragraphNrOnTree, bool asEmpty)
        {
            // asEmpty is passed through to the provider with the current group and type.
            return _paragraphNumberProvider.FormatUnits_Paragraphs(Tree, paragraphNrOnTree, asEmpty, DocumentGroup, DocumentType);
        }

        public IWordParagraph SetNextValueOfParagraph(int paragraphNr, int previousParagraphNr, bool getChildOfNode)
        {
            // getChildOfNode tells the service whether to take the value from the child of the
            // previous paragraph's node.
            return _paragraphsRenumerator.SetNextValueOfParagraph(Tree, paragraphNr, previousParagraphNr, getChildOfNode, DocumentType, GlobalFormattingSettings.GlobalLeftIndent, FormTree);
        }
        public IWordParagraph SetNewValueOfNode(ITreeElem<IDocumentElement> node)
        {
            // Computes node's new value and returns the Word paragraph that shows it.
            return _paragraphsRenumerator.SetNewValue(node, Tree, GlobalFormattingSettings.GlobalLeftIndent, DocumentType);
        }
        private List<ITreeElem<IDocumentElement>> RenumberChildNodes(ITreeElem<IDocumentElement> rNode)
        {
            // Renumbers the children of rNode within the current group.
            return _paragraphsRenumerator.RenumberChildNodes(rNode, DocumentGroup);
        }
        #endregion renumbering

        #region Paragraph

        #region NewParagraph
        /// <summary>
        /// Pierwszy element odpowiadajacy miejscu w ktorym jest kursor lub zaznaczony tekst (bez dodanego enter). Drugi element modyfikowany lub nowo powstaly
        /// </summary>
        /// <param name="paragraphs"></param> koleje zmienione na skutek dodania enter bez paragrafy akapitowe (z wyciagnietym tekstem)
        /// <returns></returns>
        public List<IWordParagraph> NewParagraphs(bool createNextEnter, string beforeParagraphOfEditorId, bool lastParagraph, List<IWordParagraph> paragraphs, out List<int> nodesToRenumber, out bool levelChanged, out List<IWordParagraph> newParagraphs, bool textAfterParagraphIsEmpty, bool refreshTreeOnForm)
        {
            try
            {
                nodesToRenumber = new List<int>();
                // Set before anything else, so the out values are defined even when no node is
                // found.
                levelChanged = false; //wartosc poziomu elementu (artykul, paragraf, punkt, etc) uztawiony w drzewie kolidowal z oryginalna wartoscia ustalona w klasie XmlDocumentElement (metoda CreateNextEnterElement)
                newParagraphs = new List<IWordParagraph>();
                // At the end of the document, 0 is passed as beforeParagraphNr, which the overload
                // treats as appending.
                if (lastParagraph) //czy aktualny wezel jest ostatnim w drzewie
                {
                    return NewParagraphs(createNextEnter, 0, paragraphs, out nodesToRenumber, out levelChanged, out newParagraphs, textAfterParagraphIsEmpty, refreshTreeOnForm);
                }
                else
                {
                    // Otherwise the editor id is resolved to the tree node that the new paragraphs
                    // go before, and its tree number is passed on.
                    ITreeElem<IDocumentElement> beforeParagraphTreeNode = Tree.GetTreeElemOfEditorId(beforeParagraphOfEditorId);
                    if (beforeParagraphTreeNode != null)
                    {
                        return NewParagraphs(createNextEnter, beforeParagraphTreeNode.ParagraphNumberOnTree, paragraphs, out nodesToRenumber, out levelChanged, out newParagraphs, textAfterParagraphIsEmpty, refreshTreeOnForm);
                    }
                    else //// jest to akapit dodany przez uzytkownika - pusty i bez text
                    {
                        // The out values were initialised above, so the caller gets empty lists
                        // and levelChanged false.
                        return new List<IWordParagraph>();
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception("NewParagraphs: " + e.Message, e);
            }
        }
        /// <summary>
        /// New Word paragraphs (Enter, paste) become tree nodes. beforeParagraphNr is the tree
        /// number of the paragraph the new ones go before, 0 at the end of the document; the
        /// nodes from there on move by one number for each new paragraph. A paragraph created by
        /// Enter after a unit gets the unit that follows it (CreateNewTreeElementOfParagraph); a
        /// paragraph with text is parsed. Returns the paragraphs to write into Word.
        /// nodesToRenumber gets the units of the same kind after a created unit, whose numbers
        /// follow it; newParagraphs the extra paragraphs created at once (several same-level
        /// elements).
        /// </summary>
        public List<IWordParagraph> NewParagraphs(bool createNextEnter, int beforeParagraphNr, List<IWordParagraph> paragraphs, out List<int> nodesToRenumber, out bool levelChanged, out List<IWordParagraph> newParagraphs, bool textAfterParagraphIsEmpty, bool refreshTreeOnForm)
        {
            try
            {
                nodesToRenumber = new List<int>();
                levelChanged = false;
                newParagraphs = new List<IWordParagraph>();
                var result = new List<IWordParagraph>();
                // beforeParagraphNr only acts as a flag here, 0 for append and any other value for
                // insertion. Positions come from each par.NrOnTree.
                bool lastParagraph = beforeParagraphNr == 0;
                // With refreshTreeOnForm false, a null view is passed on, so
                // CreateNewTreeElementOfParagraph changes only the tree.
                ILTreeView formTree = refreshTreeOnForm ? FormTree : null;
                foreach (IWordParagraph par in paragraphs)
                {
                    // Shifts the tree numbers from par.NrOnTree on by one so that the new node can
                    // take that number. With nodes 1 to 5 and an insertion at 3, the old nodes 3
                    // to 5 become 4 to 6.
                    if (!lastParagraph && Tree != null)
                    {
                        var shifted = new List<ITreeElem<IDocumentElement>>();
                        Tree.ParagraphNrPlus(par.NrOnTree, 1, ref shifted);
                    }
                    Levels level;
                    ITreeElem<IDocumentElement> prevElemOfNewNode;
                    bool nodeLevelChanged;
                    IWordParagraph newParNotNextEnter;
                    List<IWordParagraph> manyParagraphs;
                    ITreeElem<IDocumentElement> newNode = CreateNewTreeElementOfParagraph(createNextEnter, lastParagraph, DocumentGroup, par, Tree, formTree,
                        out level, out prevElemOfNewNode, out nodeLevelChanged, out newParNotNextEnter, out manyParagraphs, textAfterParagraphIsEmpty);
                    // |= keeps levelChanged true once any paragraph reported a change.
                    levelChanged |= nodeLevelChanged;
                    // Paragraphs generated for several same-level elements are collected even when
                    // no node was returned.
                    newParagraphs.AddRange(manyParagraphs);
                    // A null node means nothing was added to the tree for this paragraph, so
                    // nothing is written back for it.
                    if (newNode == null)
                    {
                        continue;
                    }
                    // Links the node to the editor's paragraph id and Word index so that later
                    // edits can find it.
                    newNode.EditorId = par.EditorId;
                    newNode.ParagraphNumberInWord = par.NrInWord;
                    // A defined element was created by Enter. Its paragraph text is built from the
                    // element and formatted before it is returned.
                    if (!newNode.Key.IsUndefinedElement())
                    {
                        newNode.Key.ParagraphTextInWord = par.TextFromWord;
                        IWordParagraph wordParagraph = newNode.Key.GetWordParagraph(newNode, Tree, DocumentType, GlobalFormattingSettings.GlobalLeftIndent);
                        if (wordParagraph != null)
                        {
                            wordParagraph.NrInWord = par.NrInWord;
                            _paragraphsFormater.SetParagraphFormatting(wordParagraph, GlobalFormattingSettings);
                            result.Add(wordParagraph);
                        }
                        // Later siblings with the same main base symbol go into the renumbering
                        // list. For example, Enter after article 3 creates article 4, and the
                        // articles already after it are listed so they can follow on.
                        string mainSymbol = newNode.Key.StructureElem.GetMainBaseElementSymbol();
                        foreach (ITreeElem<IDocumentElement> next in newNode.GetNextElems())
                        {
                            if (next.Key.StructureElem.GetMainBaseElementSymbol() == mainSymbol)
                            {
                                nodesToRenumber.Add(next.ParagraphNumberOnTree);
                            }
                        }
                    }
                    else if (newParNotNextEnter != null)
                    {
                        result.Add(newParNotNextEnter);
                    }
                    else if (par.TextFromWord != null && !par.TextFromWord.EmptyText)
                    {
                        var args = new ParsingArgs
                        {
                            parseNextParagraphs = true,
                            parsingBeforeNewParagraph = !lastParagraph,
                            withFormatting = true,
                            drawTreeOnForm = refreshTreeOnForm,
                            checkNoteReferences = true
                        };
                        List<int> nextParagraphsToParse;
                        bool undefinedElem;
                        IWordParagraph parsed = ParagraphChanged(newNode, par, out nextParagraphsToParse, null, out undefinedElem, args);
                        if (parsed != null)
                        {
                            result.Add(parsed);
                        }
                    }
                }
                return result;
            }
            catch (Exception e)
            {
                throw new Exception("NewParagraphs: " + e.Message, e);
            }
        }

        /// <summary>
        /// The element Enter creates for the next-enter rule nextElem after node. Its value goes on
        /// from the nearest unit of the same kind where the new one lands (the node itself at the
        /// same level, an ancestor when going up); a rule that counts anew, or no such unit, gives
        /// the element's first value. levelsCount is how many levels further up than the rule's
        /// own LevelsUpCount that unit lies. Null when the rule names no known element.
        /// </summary>
        private IDocumentElement CreateNextEnterDocumentElement(INextElement nextElem, ITreeElem<IDocumentElement> node, IDocumentElement prevDocEl, out int levelsCount)
        {
            levelsCount = 0;
            IStructureElement sEl = nextElem.StructureElemOfNewElem;
            // A rule that names the element only by symbol is resolved in the document group of
            // the previous element.
            if (sEl == null && !string.IsNullOrEmpty(nextElem.SymbolOfNewElem))
            {
                sEl = GetStructureElement(prevDocEl.StructureElem.DocumentGroup, nextElem.SymbolOfNewElem);
            }
            if (sEl == null)
            {
                return null;
            }
            string mainSymbol = sEl.GetMainBaseElementSymbol();
            ITreeElem<IDocumentElement> sameKind = null;
            // Only the zero and up levels search for a unit of the same kind. For any other level,
            // such as a new child, sameKind stays null and the element starts from its first
            // value.
            if (nextElem.LevelOnTree == Levels.zero)
            {
                if (node.Key.StructureElem.GetMainBaseElementSymbol() == mainSymbol)
                {
                    sameKind = node;
                }
            }
            else if (nextElem.LevelOnTree == Levels.up)
            {
                // distance counts the parents climbed. The first ancestor with the same main
                // symbol stops the walk.
                int distance = 0;
                ITreeElem<IDocumentElement> p = node.Parent;
                while (p != null)
                {
                    distance++;
                    if (p.Key.StructureElem.GetMainBaseElementSymbol() == mainSymbol)
                    {
                        sameKind = p;
                        break;
                    }
                    p = p.Parent;
                }
                // For example, a rule with LevelsUpCount 1 whose same-kind ancestor is 3 parents
                // up gives levelsCount 2.
                if (sameKind != null && distance > nextElem.LevelsUpCount)
                {
                    levelsCount = distance - nextElem.LevelsUpCount;
                }
            }
            // CountingTypes.newValue restarts the numbering even when a unit of the same kind
            // exists.
            IDocElemValue value = sameKind != null && nextElem.CountingType != CountingTypes.newValue
                ? sameKind.Key.GetNextValue()
                : sEl.GetNewValue();
            // The special start character, when the rule has one, is copied onto the new element.
            IDocumentElement newDocElem = new DocumentElement(sEl, value);
            if (!string.IsNullOrEmpty(nextElem.SpecialStartChar))
            {
                newDocElem.SpecialStartChar = nextElem.SpecialStartChar;
            }
            return newDocElem;
        }

        /// <summary>
        /// Powoduje zawsze utworznie nowego elementu
        /// </summary>
        public ITreeElem<IDocumentElement> CreateNewTreeElementOfParagraph(bool createNextEnterElement, bool lastParagarph, DocumentGroup docType, IWordParagraph par, ITreeElem<IDocumentElement> tree, ILTreeView formTree, out Levels level, out ITreeElem<IDocumentElement> prevElemOfNewNode, out bool levelChanged, out IWordParagraph newParNotNextEnter, out List<IWordParagraph> newParagraphs, bool textAfterParagraphIsEmpty)
        {
            try
            {
                newParagraphs = new List<IWordParagraph>();

                bool firstChildOfNode = false;
                levelChanged = false;

                newParNotNextEnter = null;
                ITreeElem<IDocumentElement> newNode = null;
                // The node for the paragraph just before the new one, found by tree number. It is
                // null when the new paragraph is the first.
                ITreeElem<IDocumentElement> previousNode = TreeElem<IDocumentElement>.GetTreeElemOfParagraph(Tree, par.NrOnTree - 1);

                // For a parent-child element the insertion point is its child, because the child
                // holds the text paragraph.
                if (previousNode != null && previousNode.Key.ParentChildStructureElem != null)
                {
                    previousNode = previousNode.Child;
                }

                IDocumentElement docElem = null;
                ITreeElem<IDocumentElement> parentOfNode = null;
                level = Levels.zero;
                prevElemOfNewNode = null;

                TreeNode newLNode = null;
                // An empty paragraph follows the Enter path, which may create the next structural
                // element. A paragraph with text goes to the outer else and becomes an undefined
                // node to be parsed.
                if (par.TextFromWord == null || par.TextFromWord.EmptyText)   // LEWY NAWIAS STRUKTURALNY
                {
                    if (previousNode != null)
                    {
                        int levelsCount = 0;
                        // The parent's element is passed as context for the choice, and is null at
                        // the top level.
                        ITreeElem<IDocumentElement> p = previousNode.Parent != null ? previousNode.Parent : null;
                        bool createNextEnter = true;
                        // Automatic creation is suppressed when the previous element has a
                        // not_do_next_enter condition, or when any of its disable conditions is
                        // met. A binary-file paragraph also suppresses it.
                        if (createNextEnterElement && previousNode != null)
                        {
                            foreach (var cond in previousNode.Key.StructureElem.DisableOnEnterConditions)
                            {
                                if (cond.Type == Condition.ConditionType.disableNextEnter || DocumentElement.ConditionFulfilled(cond, previousNode, Tree, DocumentType, 0))
                                {
                                    createNextEnter = false;
                                    break;
                                }

                            }
                        }
                        try
                        {
                            // If the text object is missing, this throws, and the catch leaves
                            // createNextEnter unchanged.
                            if (previousNode.Key.ParagraphTextInWord.BinaryFile)
                                createNextEnter = false;
                        }
                        catch
                        {
                        }
                        if (createNextEnter && createNextEnterElement)
                        {
                            // newParNotNextEnter and newParagraphs also come back from the choice.
                            // newParagraphs is filled instead of docElem when several elements are
                            // created at once.
                            docElem = CreateNextEnterDocumentElementOfNode(lastParagarph, previousNode, p == null ? null : p.Key, out level, out levelsCount, out newParNotNextEnter, out newParagraphs, textAfterParagraphIsEmpty);
                            if (docElem == null)
                            {
                                // Fallback: a unit that declares next-enter elements continues
                                // with its own base element and the next value. For example, the
                                // next number after point 3.
                                if (TestUtils.jednostki.Contains(previousNode.Key.StructureElem.GetMainBaseElementSymbol())
                                 && previousNode.Key.StructureElem.GetNextEnterElements().Count > 0)
                                {
                                    docElem = new DocumentElement(previousNode.Key.StructureElem.MainBaseStructureElem != null ? previousNode.Key.StructureElem.MainBaseStructureElem : previousNode.Key.StructureElem, previousNode.Key.GetNextValue());
                                }
                            }
                        }
                        // A positive levelsCount always means the new element sits that many
                        // levels up the tree.
                        if (levelsCount > 0)
                            level = Levels.up;
                        if (docElem != null)
                        {
                            // At the end of the document, prevElemOfNewNode stays null and
                            // levelChanged is not set on this branch.
                            if (lastParagarph)
                            {
                                if (level == Levels.zero)
                                {
                                    // Level zero adds the new node as the next sibling of
                                    // previousNode.
                                    newNode = tree.AddNode(previousNode, docElem, par.NrOnTree);

                                    if (formTree != null)
                                    {
                                        newLNode = formTree.AddNodeAfterNode(previousNode, newNode);
                                    }
                                }
                                else if (level == Levels.low)
                                {
                                    // Level low adds it as the first child of previousNode, and
                                    // the parent is marked expanded.
                                    newNode = previousNode.AddFirstChilNode(docElem, par.NrOnTree);
                                    previousNode.Key.ExpandedOnTree = true;
                                    if (formTree != null)
                                    {
                                        newLNode = formTree.AddFirstChildNode(previousNode, newNode);
                                    }
                                }
                                else if (level == Levels.up)
                                {
                                    // Level up places the node after the ancestor that
                                    // GetUpElement returns for levelsCount. The view is told both
                                    // the previous node and that ancestor.
                                    ITreeElem<IDocumentElement> upTreeElem = previousNode.GetUpElement(levelsCount);
                                    newNode = tree.AddNode(upTreeElem, docElem, par.NrOnTree);

                                    if (formTree != null)
                                    {
                                        newLNode = formTree.AddNodeAfterNode(previousNode, upTreeElem, newNode, true);
                                    }
                                }
                            }
                            else
                            {
                                // For an insertion in the middle, the previous node's children
                                // move under the new sibling. This keeps the paragraphs that
                                // follow in document order.
                                ITreeElem<IDocumentElement> child = previousNode.Child;
                                // In the middle of the document, zero and up both add the node as
                                // previousNode's next sibling and hand it previousNode's children.
                                // For up, the ancestor is reported only through prevElemOfNewNode,
                                // for the caller's level handling.
                                if (level != Levels.low)
                                {
                                    newNode = Tree.AddNode(previousNode, docElem, par.NrOnTree);
                                    previousNode.Child = null;
                                    newNode.Child = child;
                                }
                                else
                                {
                                    newNode = previousNode.AddFirstChilNode(docElem, par.NrOnTree);
                                }
                                if (formTree != null)
                                {
                                    if (firstChildOfNode)
                                    {
                                        newLNode = formTree.AddFirstChildNode(previousNode, newNode);
                                    }
                                    else
                                    {
                                        newLNode = formTree.AddNodeAfterNode(previousNode, newNode);
                                    }
                                    // A top-level view node has no parent. Otherwise the parent is
                                    // expanded so the new node is visible.
                                    if (newLNode.Parent != null)
                                    {
                                        newLNode.Parent.Expand();
                                    }
                                }
                                if (level == Levels.zero)
                                {
                                    prevElemOfNewNode = previousNode;
                                }
                                else if (level == Levels.low)
                                {
                                    prevElemOfNewNode = previousNode;
                                    levelChanged = true;
                                }
                                else if (level == Levels.up)
                                {
                                    prevElemOfNewNode = previousNode.GetUpElement(levelsCount);
                                    levelChanged = true;
                                }
                            }
                        }
                        else  //bez nextPotential
                        {
                            // With no element created and no generated paragraphs, an undefined
                            // node is inserted. It becomes the first child when the previous node
                            // has children.
                            if (newParagraphs.Count == 0)
                            {
                                // Level low tells the caller that the undefined node went in as a
                                // first child.
                                if (previousNode.Child != null)
                                {
                                    level = Levels.low;
                                }
                                newNode = CreateUndefinedNewTreeElement(docType, previousNode, par, formTree, out firstChildOfNode);

                                prevElemOfNewNode = previousNode;

                                if (formTree != null)
                                {
                                    if (firstChildOfNode) //dodane przez uzytkownika przed biezacym ciagiem akapitowym (biezacy ciag akapitowy jest usuniety w finalwordtreeoflegislator.cs)
                                    {
                                        newLNode = formTree.AddFirstChildNode(previousNode, newNode);
                                    }
                                    else
                                    {
                                        newLNode = formTree.AddNodeAfterNode(previousNode, newNode);
                                    }
                                    if (newLNode.Parent != null)
                                    {
                                        newLNode.Parent.Expand();
                                    }
                                }
                            }
                            else
                            {
                                // Numbering starts at the new paragraph's own tree and Word
                                // numbers.
                                int par_ParagraphNr = par.NrOnTree;
                                int par_ParagarphNrInWord = par.NrInWord;
                                ITreeElem<IDocumentElement> child = previousNode;
                                ITreeElem<IDocumentElement> newChild = null;

                                // Each generated paragraph becomes an undefined node chained after
                                // the previous one. Both the tree number and the Word number
                                // increase by one for each paragraph.
                                foreach (var nextPar in newParagraphs)
                                {
                                    // Each generated paragraph takes the next tree number, so
                                    // three paragraphs starting at 7 get 7, 8 and 9.
                                    nextPar.NrOnTree = par_ParagraphNr;
                                    newChild = CreateUndefinedNewTreeElement(docType, child, nextPar, formTree, out firstChildOfNode);
                                    newChild.ParagraphNumberOnTree = par_ParagraphNr;
                                    newChild.ParagraphNumberInWord = par_ParagarphNrInWord;
                                    if (formTree != null)
                                    {
                                        if (firstChildOfNode) //dodane przez uzytkownika przed biezacym ciagiem akapitowym (biezacy ciag akapitowy jest usuniety w finalwordtreeoflegislator.cs)
                                        {
                                            newLNode = formTree.AddFirstChildNode(child, newChild);
                                        }
                                        else
                                        {
                                            newLNode = formTree.AddNodeAfterNode(child, newChild);
                                        }
                                        if (newLNode.Parent != null)
                                        {
                                            newLNode.Parent.Expand();
                                        }
                                    }
                                    // Chaining: each following paragraph goes after the node just
                                    // created, not after previousNode. newNode stays null on this
                                    // branch, so the caller gets only the generated paragraphs.
                                    child = newChild;
                                    par_ParagraphNr++;
                                    par_ParagarphNrInWord++;
                                }
                            }
                        }
                        // Reached when an element was chosen but no branch above added a node,
                        // such as a level value not handled at the end of the document. An
                        // undefined node is then added instead.
                        if (newNode == null && newParagraphs.Count == 0)
                        {
                            if (previousNode.Child != null)
                            {
                                level = Levels.low;
                            }
                            newNode = CreateUndefinedNewTreeElement(docType, previousNode, par, formTree, out firstChildOfNode);
                            if (formTree != null)
                            {
                                if (firstChildOfNode) //dodane przez uzytkownika przed biezacym ciagiem akapitowym (biezacy ciag akapitowy jest usuniety w finalwordtreeoflegislator.cs)
                                {
                                    newLNode = formTree.AddFirstChildNode(previousNode, newNode);
                                }
                                else
                                {
                                    newLNode = formTree.AddNodeAfterNode(previousNode, newNode);
                                }
                                if (newLNode.Parent != null)
                                {
                                    newLNode.Parent.Expand();
                                }
                            }
                            prevElemOfNewNode = previousNode;
                        }
                    }
                    else
                    {
                        // Without a previous node the paragraph is the first, and
                        // CreateUndefinedNewTreeElement makes it the root when its number is 1.
                        newNode = CreateUndefinedNewTreeElement(docType, null, par, formTree, out firstChildOfNode);
                        if (formTree != null)
                        {
                            if (firstChildOfNode) //swiezo załadowanie tekstu z Worda. Wszystkie paragrafy są nowe. Węzeł pusty usunięty w FinalWordTreeOpfLegislator. Zaczynamy tworzyc nowe od pierwszego elementu w trzewie.
                            {
                                newLNode = formTree.AddFirstChildNode(previousNode, newNode);
                            }
                            else if (newNode.ParagraphNumberOnTree == 1) //tworzony jest pierwszy wezel.
                            {
                                // AddFirstNodeToTree returns nothing here, so newLNode stays null
                                // and the null check below covers it.
                                formTree.AddFirstNodeToTree(newNode);
                            }
                            else
                            {
                                newLNode = formTree.AddNodeAfterNode(previousNode, newNode);
                            }
                            if (newLNode != null && newLNode.Parent != null)
                            {
                                newLNode.Parent.Expand();
                            }
                        }
                        prevElemOfNewNode = previousNode;
                    }
                }
                else   //NIE MA LEWEGO NAWIASU STRUKTURALNEGO
                {
                    // A paragraph with text becomes an undefined node for later parsing. It goes
                    // in as the first child when previousNode already has children.
                    if (previousNode != null && previousNode.Child != null)
                    {
                        level = Levels.low;
                    }
                    newNode = CreateUndefinedNewTreeElement(docType, previousNode, par, formTree, out firstChildOfNode);

                    prevElemOfNewNode = previousNode;
                    if (formTree != null)
                    {
                        if (previousNode != null)
                        {
                            if (firstChildOfNode)
                            {
                                newLNode = formTree.AddFirstChildNode(previousNode, newNode);
                            }
                            else
                            {
                                newLNode = formTree.AddNodeAfterNode(previousNode, newNode);
                            }
                            if (newLNode.Parent != null)
                            {
                                newLNode.Parent.Expand();
                            }
                        }
                        else
                        {
                            if (firstChildOfNode) //swiezo załadowanie tekstu z Worda. Wszystkie paragrafy są nowe. Węzeł pusty usunięty w FinalWordTreeOpfLegislator. Zaczynamy tworzyc nowe od pierwszego elementu w trzewie.
                            {
                                newLNode = formTree.AddFirstChildNode(previousNode, newNode);
                            }
                            else if (newNode.ParagraphNumberOnTree == 1) //tworzony jest pierwszy wezel.
                            {
                                formTree.AddFirstNodeToTree(newNode);
                            }
                            else
                            {
                                newLNode = formTree.AddNodeAfterNode(previousNode, newNode);
                            }
                            if (newLNode != null && newLNode.Parent != null)
                            {
                                newLNode.Parent.Expand();
                            }
                        }
                    }
                }

                if (newNode != null)
                {
                    // Every path ends with the node's Word index taken from the paragraph.
                    newNode.ParagraphNumberInWord = par.NrInWord;
                }
                // When no form node was created and nothing was generated, the caller is told the
                // level changed, so it redraws or reparses.
                if (newLNode == null && newParagraphs.Count == 0)
                {
                    levelChanged = true;
                }
                // The view is repainted once, after all changes.
                if (formTree != null) formTree.TreeView.Refresh();

                return newNode;
            }
            catch (Exception e)
            {
                throw new Exception("CreateNewTreeElementOfParagraph: " + e.Message, e);
            }
        }
        #endregion newParagraph
        
        /// <summary>
        /// Inserts an undefined node for a paragraph. With no previous node and paragraph 1, the
        /// new node becomes the root and the old tree its next sibling. With no previous node
        /// otherwise, it is added as a child of the root.
        /// </summary>
        public ITreeElem<IDocumentElement> CreateUndefinedNewTreeElement(DocumentGroup docType, ITreeElem<IDocumentElement> previousNode, IWordParagraph par, ILTreeView formTree, out bool firstChildNode)
        {
            try
            {
                firstChildNode = false;
                // A new undefined element with empty text, numbered with the paragraph's tree
                // number.
                ITreeElem<IDocumentElement> elem = new TreeElem<IDocumentElement>(new DocumentElement(StructureElement.CreateUndefined(docType), ""), par.NrOnTree);
                ITreeElem<IDocumentElement> rootForUndefined = Tree;
                if (previousNode == null)
                {
                    if (par.NrOnTree == 1)
                    {
                        Tree = elem; //= jeżeli brak jakichkolwiek elementow w drzewie i paragraf zostal dodany na poczatek dokumentu wtedy nowo dodany paragraf staje sie korzeniem
                        // The previous root becomes the next sibling of the new one. The form view
                        // is not updated on this path.
                        Tree.Next = rootForUndefined;
                    }
                    else
                    {
                        // AddChildNode returns the inserted node, which replaces elem. The view
                        // receives the node without a position.
                        elem = rootForUndefined.AddChildNode(elem.Key, par.NrOnTree);

                        if (formTree != null)
                        {
                            formTree.AddNode(elem);
                        }
                    }
                }
                else
                {
                    // When the previous node already has children, the new node goes in as its
                    // first child, and firstChildNode reports that to the caller so the form tree
                    // matches.
                    if (previousNode.Child == null)
                        Tree.AddNode(previousNode, elem);
                    else
                    {
                        // AddFirstChilNode builds its own node from the key, so elem is replaced
                        // by the node it returns.
                        elem = previousNode.AddFirstChilNode(elem.Key, elem.ParagraphNumberOnTree);
                        firstChildNode = true;
                        // ma dziecko i dodawanie paragrafu na poczatek ciagu paragrafow
                    }
                }
                if (elem != null)
                {
                    // The Word index is set on whichever node was actually inserted.
                    elem.ParagraphNumberInWord = par.NrInWord;
                }

                return elem;
            }
            catch (Exception e)
            {
                throw new Exception("CreateUndefinedNewTreeElement: " + e.Message, e);
            }
        }

        /// <summary>
        /// Picks the element that pressing Enter after node should produce. It returns null when
        /// none applies. When a next element creates several same-level elements (plusOneNext), it
        /// fills newParagaraphs instead and still returns null.
        /// </summary>
        public IDocumentElement CreateNextEnterDocumentElementOfNode(bool lastParagraph, ITreeElem<IDocumentElement> node, IDocumentElement parent, out Levels level, out int levelsCount, out IWordParagraph newParagraph, out List<IWordParagraph> newParagaraphs, bool textAfterParagraphIsEmpty)
        {
            try
            {
                newParagraph = null;
                newParagaraphs = new List<IWordParagraph>();
                IDocumentElement prevDocEl = node.Key;
                DocumentGroup docType = prevDocEl.StructureElem.DocumentGroup;
                IDocumentElement newPar = null;
                level = Levels.zero;
                levelsCount = 0;
                // Only elements registered in their own document group are considered. Otherwise
                // null is returned with level zero.
                if (docType.GetStructureElement(prevDocEl.StructureElem.Symbol) != null)
                {
                    INextElement nextElem = null;
                    List<INextElement> nextEnters = new List<INextElement>();
                    List<INextElement> nexts = new List<INextElement>();

                    // When the node has a SpecialEndChar, its NextElems replace the structure
                    // element's rules: those flagged OnEnter are the Enter candidates, and all of
                    // them go into nexts.
                    if (node.Key.SpecialEndChar != null)
                    {
                        foreach (var nEl in node.Key.SpecialEndChar.NextElems)
                        {
                            if (nEl.OnEnter)
                            {
                                nextEnters.Add(nEl);
                            }
                            nexts.Add(nEl);
                        }
                    }
                    else
                    {
                        nextEnters = prevDocEl.StructureElem.GetNextEnterElements();
                        nexts = prevDocEl.StructureElem.NextElems;
                    }
                    bool goIntoConDefParNr = false;
                    bool havePotentialNext = false;
                    INextElement plusOneNext = null;
                    List<INextElement> othersSameLevel = new List<INextElement>();
                    // Candidates are tried in rule order, and only those whose condition holds for
                    // this node count.
                    foreach (INextElement nEl in nextEnters)
                    {
                        if (ConditionOfNextElemFullfilled(nEl, node, node.ParagraphNumberOnTree))
                        {
                            // Multi-element creation applies only at the end of the document or
                            // when no text follows. The first such element wins.
                            if (nEl.SymbolsOfNewElemsAtTheSameLevel.Count > 0 && (lastParagraph || textAfterParagraphIsEmpty))
                            {
                                plusOneNext = nEl;
                                goIntoConDefParNr = true;
                                break;
                            }
                            else if (nextElem == null)
                            {
                                // A candidate rejected by OnEnterOnlyIfEndOfDocument leaves
                                // nextElem null, so a later candidate can still be chosen.
                                havePotentialNext = true;
                                // An element flagged OnEnterOnlyIfEndOfDocument is considered only
                                // at the end of the document, or when the text after it is empty.
                                // Matching elements after the first chosen one are kept as
                                // fallbacks.
                                if (nEl.OnEnterOnlyIfEndOfDocument && (lastParagraph || textAfterParagraphIsEmpty) || !nEl.OnEnterOnlyIfEndOfDocument)
                                {
                                    nextElem = nEl;
                                }
                            }
                            else
                            {
                                othersSameLevel.Add(nEl);
                            }
                        }
                    }
                    if (nextElem != null || goIntoConDefParNr)
                    {
                        if (goIntoConDefParNr == false)
                        {
                            Tree.GetTreeElemOfParagraph(node.ParagraphNumberOnTree + 1);
                            int levelsCount2 = 0;
                            // levelsCount2 is how much further up than the rule's LevelsUpCount
                            // the same-kind unit was found.
                            newPar = CreateNextEnterDocumentElement(nextElem, node, prevDocEl, out levelsCount2);
                            // If the chosen element cannot be created, the other same-level
                            // candidates are tried in order.
                            if (newPar == null)
                            {
                                foreach (var nEl in othersSameLevel)
                                {
                                    newPar = CreateNextEnterDocumentElement(nEl, node, prevDocEl, out levelsCount2);
                                    if (newPar != null)
                                    {
                                        break;
                                    }
                                }
                            }
                            if (newPar != null)
                            {
                                // Level and levelsCount are taken from the first chosen element,
                                // even when a fallback candidate produced the element.
                                level = nextElem.LevelOnTree;
                                // For example, LevelsUpCount 1 and a same-kind ancestor 3 parents
                                // up give levelsCount2 2, so levelsCount is 3, the full distance
                                // climbed.
                                levelsCount = nextElem.LevelsUpCount + levelsCount2;
                            }
                        }
                        else
                        {
                            nextElem = plusOneNext;
                            // Builds one paragraph per same-level element. The returned element
                            // stays null.
                            newParagaraphs = CreateNewParagraphs(nextElem.StructureElemsOfNewElemsAtTheSameLevel, node);
                            if (node != null)
                            {
                                // The node's own paragraph is marked for reformatting.
                                node.Key.FormatParagraph = true;
                            }
                        }
                    }
                    else
                        if (!havePotentialNext)
                        {
                            if (nexts.Count > 0)
                            {
                                IStructureElement isSameAsNextElem = nexts[0].StructureElemOfNewElem;
                            }
                        }
                }
                if (newPar != null)
                {
                    // Marks the element so later processing can tell it came from Enter.
                    newPar.CreatedAsNextEnter = true;
                }

                return newPar;
            }
            catch (Exception e)
            {
                throw new Exception("CreateNextEnterDocumentElementOfNode: " + e.Message, e);
            }
        }

        public string GetDefaultValueFromSettings(IStructureElement sEl, List<UserDocumentTypeSettings> userSettings, string docSmb)
        {
            return "";
        }

        /// <summary>
        /// Builds the paragraphs for several same-level elements created at once. An attachment
        /// that already has text, while the attachments flag is off, skips the first element. When
        /// the flag is on, nothing is created.
        /// </summary>
        private List<IWordParagraph> CreateNewParagraphs(List<IStructureElement> list, ITreeElem<IDocumentElement> node)
        {
            List<IWordParagraph> pars = new List<IWordParagraph>();
            bool hasNote = false;
            try
            {
                // Any exception in this check is swallowed, and creation continues with hasNote
                // false.
                if (node.Key.StructureElem.Symbol == "zalacznik")
                {
                    if (!attachments)
                    {
                        if (node.Key.Text != null)
                            if (node.Key.Text.Text.Length > 0)
                            {
                                hasNote = true;
                            }
                    }
                    else
                        return pars;
                }
            }
            catch { }
            foreach (IStructureElement sEl in list)
            {
                if (!hasNote)
                {
                    IDocElemValue value = null;
                    string defValue = null;
                    if (this.DocumentType != null)
                    {
                        string docSmb = this.DocumentType.Symbol;
                        defValue = GetDefaultValueFromSettings(sEl, this.UserDocTypeSetting, docSmb);
                    }
                    // Every element starts from its structure element's first value.
                    IDocumentElement newDocElemPar = new DocumentElement(sEl, value != null ? value : sEl.GetNewValue());
                    newDocElemPar.DeafultValue = defValue;
                    // An element that creates an attribute gets each matching attribute of the
                    // current document type, with the element's new value. CreateField is off for
                    // attributes limited to the element.
                    if (!string.IsNullOrEmpty(sEl.CreatingAttributeSymbol) && DocumentType != null)
                    {
                        foreach (var attrib in DocumentType.Attributes)
                        {
                            if (attrib.DocGroupAttribute.Symbol == sEl.CreatingAttributeSymbol)
                            {
                                IDocAttribute a = new DocAttribute(attrib.DocGroupAttribute, newDocElemPar.Value.Value);
                                a.CreateField = !attrib.DocGroupAttribute.OnlyElementAttribute;
                                newDocElemPar.AddAttribute(a);
                            }
                        }
                    }
                    newDocElemPar.CreatedAsNextEnter = true;
                    bool go = true;
                    // The issuing-body line of an attachment is created only if an
                    // "organ_wydajacy" attribute already exists somewhere in the tree.
                    if (sEl.Symbol == "zalacznik_organWydajacy")
                    {
                        go = false;
                        foreach (IDocAttribute a in Tree.GetAllAttributesOfNodeAndNextNodesAndChildNodes())
                        {
                            if (a.Attribute.Symbol == "organ_wydajacy")
                            {
                                go = true;
                                break;
                            }
                        }
                    }
                    if (go)
                    {
                        // The paragraph is built with node as context and without its own tree
                        // node.
                        IWordParagraph par = newDocElemPar.GetWordParagraph(null, Tree, DocumentType, GlobalFormattingSettings.GlobalLeftIndent, node);

                        // Attachment number, date, type-only number and issuing-body lines are
                        // formatted as attachment headings.
                        if (sEl.AttachmentDocumentDate || sEl.AttachmentDocumentNr || sEl.AttachmentDocumentNr_OnlyDocType || sEl.AttachmentLegislativeBody)
                        {
                            par.FormatAsAttachment = true;
                        }

                        try
                        {
                            // The last element can be left unformatted when its structure element
                            // asks for that.
                            if (newDocElemPar.StructureElem.NotFormatIfCreatedAsLastNextEnter && sEl == list[list.Count - 1])
                            {
                                par.FormatParagraph = false;
                            }
                            else
                                par.FormatParagraph = true;
                        }
                        catch { }
                        // The paragraph is added before the stop flag is checked, so the paragraph
                        // that stops creation is still returned.
                        pars.Add(par);
                        if (par != null)
                        {
                            // A paragraph flagged NotCreateNextEnterOfManyParagraphs stops the
                            // creation of the remaining elements.
                            if (par.NotCreateNextEnterOfManyParagraphs)
                                break;
                        }
                    }
                }
                // Cleared after each element, so only the first element is skipped when the
                // attachment already has text.
                hasNote = false;
            }
            return pars;
        }

        /// <summary>
        /// Creates a paragraph for the next unit of unitSymbol after paragraph p. The value
        /// continues from the nearest earlier unit of the same base type, or starts fresh when
        /// there is none.
        /// </summary>
        public IWordParagraph CreateNextUnit(IWordParagraph p, string unitSymbol)
        {
            IStructureElement nextUnitStructElem = GetStructureElement(DocumentGroup, unitSymbol);
            // node is null when p has no tree node, and the else branch below handles that.
            ITreeElem<IDocumentElement> node = Tree.GetTreeElemOfParagraph(p.NrOnTree);
            try
            {
                IWordParagraph newPar = null;
                if (nextUnitStructElem.Symbol == "uzasadnienie")
                {
                    // For a justification, CreatedAsNextEnter is switched on only while the
                    // paragraph is built, and is reset afterwards even if an exception is thrown.
                    node.Key.CreatedAsNextEnter = true;
                    // The justification always starts from its first value and gets AddNewLine.
                    // node must not be null here, since its key is set before the build.
                    newPar = new DocumentElement(nextUnitStructElem, nextUnitStructElem.GetNewValue()).GetWordParagraph(node, Tree, DocumentType, GlobalFormattingSettings.GlobalLeftIndent);
                    newPar.AddNewLine = true;
                    node.Key.CreatedAsNextEnter = false;
                }
                else if (node != null)
                {
                    // The nearest earlier unit of the same main base type supplies both the
                    // structure element and the next value. For example, after point 3 the new
                    // paragraph is point 4 with point 3's element.
                    ITreeElem<IDocumentElement> prevNode = node.GetFirstNodeBeforeOfMainBaseType(unitSymbol, Tree);
                    if (prevNode != null)
                    {
                        newPar = new DocumentElement(prevNode.Key.StructureElem, prevNode.Key.GetNextValue()).GetWordParagraph(node, Tree, DocumentType, GlobalFormattingSettings.GlobalLeftIndent);
                    }
                    else
                    {
                        newPar = new DocumentElement(nextUnitStructElem, nextUnitStructElem.GetNewValue()).GetWordParagraph(node, Tree, DocumentType, GlobalFormattingSettings.GlobalLeftIndent);
                    }
                }
                else
                {
                    // With no node for p, a fresh unit is built without a context node.
                    newPar = new DocumentElement(nextUnitStructElem, nextUnitStructElem.GetNewValue()).GetWordParagraph(null, Tree, DocumentType, GlobalFormattingSettings.GlobalLeftIndent);
                }
                return newPar;
            }
            catch (Exception e)
            {
                // Resets the flag set above, so the node is not left marked after a failure.
                if (nextUnitStructElem.Symbol == "uzasadnienie" && node != null)
                {
                    node.Key.CreatedAsNextEnter = false;
                }
                throw new Exception("CreateNextParagraph: " + e.Message, e);
            }
        }
        #endregion paragraph

        #region Tables

        public void NewTable(int firstParagraphNr, int paragraphsCount, Range paragraphAfterTable, bool asNewParagraph)
        {
        }

        public void ClearTables()
        {
            _tablesManager.ClearTables(FirstTable, Tree);
        }

        /// <summary>
        /// The first table found is returned through the ref argument and kept in FirstTable.
        /// </summary>
        public void SetTable(int paragraphNr, Table table, bool firstTableInDocument, bool signatureTable)
        {
            // The manager fills the local through ref. FirstTable is overwritten on every call,
            // even with null.
            IDocTableElement firstTable_ = null;
            _tablesManager.SetTable(paragraphNr, table, firstTableInDocument, signatureTable, Tree, ref firstTable_);
            FirstTable = firstTable_;
        }

        public void SetHasTable(int paragraphNr, bool hasTable)
        {
            // Also passes FormTree so the view can reflect the table flag.
            _tablesManager.SetHasTable(paragraphNr, hasTable, Tree, FormTree);
        }

        public bool UnBlock(Document doc)
        {
            InitDocumentManager();
            return _documentManager.UnBlock(doc);
        }

        /// <summary>
        /// The document manager is created lazily on first use and then reused.
        /// </summary>
        private void InitDocumentManager()
        {
            if (_documentManager.IsNull())
            {
                // Created once and kept for every later document-manager call.
                _documentManager = new DocumentManager();
            }
        }

        public bool BlockDocument(ref SignAttributes e)
        {
            InitDocumentManager();
            // e goes by ref so the manager can hand back changed signing attributes.
            return _documentManager.BlockDocument(ref e);
        }

        public bool SignDocument(ref SignAttributes e)
        {
            InitDocumentManager();
            return _documentManager.SignDocument(ref e);
        }

        public bool Sign(Document doc, bool onlyShowPDF, bool onlyBlockDocument, bool withoutNrAndDate, string xmlFilePath, List<string> attachments, bool xmlCreated)
        {
            InitDocumentManager();
            // The flags choose between showing a PDF, only blocking, or signing with or without
            // number and date.
            return _documentManager.Sign(doc, onlyShowPDF, onlyBlockDocument, withoutNrAndDate, xmlFilePath, attachments, xmlCreated);
        }

        public bool RemoveSignatures(Document doc)
        {
            InitDocumentManager();
            return _documentManager.RemoveSignatures(doc);
        }

        public void VerifySignatures(Document doc)
        {
            InitDocumentManager();
            _documentManager.VerifySignatures(doc);
        }

        public void ShowSignatureInfo(Document doc)
        {
            InitDocumentManager();
            _documentManager.ShowSignatureInfo(doc);
        }

        public bool IsBlocked(Document doc)
        {
            InitDocumentManager();
            return _documentManager.IsBlocked(doc);
        }

        public bool IsSigned(Document doc)
        {
            InitDocumentManager();
            return _documentManager.IsSigned(doc);
        }

        public bool IsSignedPartial(Document doc)
        {
            InitDocumentManager();
            return _documentManager.IsSignedPartial(doc);
        }
        public void RemoveLockFile(Document doc)
        {
            InitDocumentManager();
            _documentManager.RemoveLockFile(doc);
        }

        public bool MergePdfFiles(Document doc, IEnumerable<Solmeren.Common.Interfeces.LegalActs.ILegalActPdfFragmentInfo> fragments, string pdfFilePath)
        {
            InitDocumentManager();
            // fragments are merged in the order given into the file at pdfFilePath.
            return _documentManager.MergePdfFiles(doc, fragments, pdfFilePath);
        }

        public string AddInternalFile(Document doc, string filePath)
        {
            InitDocumentManager();
            return _documentManager.AddInternalFile(doc, filePath);
        }

        public void ProtectWordDocument(Document doc)
        {
            InitDocumentManager();
            _documentManager.ProtectWordDocument(doc);
        }

        public void UnprotectWordDocument(Document doc)
        {
            InitDocumentManager();
            _documentManager.UnprotectWordDocument(doc);
        }

        public bool GetXmlFromZipx(Document doc, string xmlDirectoryMain)
        {
            InitDocumentManager();
            return _documentXmlManager.GetXmlFromZipx(doc, xmlDirectoryMain);
        }

        public string CreateXML(string xmlDirectoryMain, ITreeElem<IDocumentElement> tree, List<IDocGroupAttribute> attributes, List<IWordSection> sections, out string xmlFilePath, out List<string> attachmentsFiles,  int paragaraphsCount, LegislatorInfo legislatorInfo, IDocTableElement documentFirstTable, bool createFormattingXml, out string formattingXmlFilePath)
        {
            InitDocumentManager();
            // Uses the tree passed in, not the Tree property, and returns the file paths produced
            // through the out arguments.
            return _documentXmlManager.CreateXML(xmlDirectoryMain, tree, attributes, sections, out xmlFilePath, out attachmentsFiles, paragaraphsCount, legislatorInfo, documentFirstTable, createFormattingXml, out formattingXmlFilePath);
        }

        public void CreateXML(string xmlDirectory, List<IDocGroupAttribute> attributes, List<IWordSection> sections, int paragraphsCount, LegislatorInfo legislatorInfo, IDocTableElement documentFirstTable)
        {
            InitDocumentManager();
            string xmlFilePath;
            // This overload uses the current Tree and does not return the XML file path it
            // produces.
            _documentXmlManager.CreateXML(xmlDirectory, attributes,  sections, paragraphsCount, legislatorInfo, Tree, documentFirstTable, false, out xmlFilePath);
        }

        public void CreateXML_ENadzor(string xmlDirectory, List<IDocGroupAttribute> attributes, List<IWordSection> sections, int paragraphsCount, LegislatorInfo legislatorInfo, Document wordDoc)
        {
            InitDocumentManager();
            string xmlFilePath;

            // Metadata is read from the Word document's content controls before the XML is
            // written.
            var eNadzorDocument = ENadzor_Dokument(wordDoc.ContentControls);
            _documentXmlManager.CreateXML_ENadzor(xmlDirectory, attributes, sections, paragraphsCount, legislatorInfo, Tree,  false, out xmlFilePath, eNadzorDocument);
        }

        #region ENadzor

        /// <summary>
        /// Prefix of predefined field tags, used by GetNewTagOfContentControl.
        /// </summary>
        public static string variablePrefix = "attr_field_";
        public static string userVariablePostfix = "attr_field_";

        /// <summary>
        /// Prefix that GetNewTagOfContentControl adds or removes for copy tags.
        /// </summary>
        public static string variableCopyPrefix = "copy_";
        /// <summary>
        /// Suffix that GetNewTagOfContentControl adds or removes for required tags.
        /// </summary>
        public static string variableRequired = "_required";
        /// <summary>
        /// Name of the document variable that RemoveGeoVariable deletes.
        /// </summary>
        public static string geoVariableName = "GeoDocument";
        public static string geoPublishedVariableName = "GeoPublished";
        public static string eNadzorVariableName = "ENadzorDocument";
        public static string allowUnitTextVariableName = "MagicAllowUnitText";
        public static string analyzewhiteSpacesVariableName = "MagicAnalyzeWhiteSpaces";
        /// <summary>
        /// Collects supervisory-notice metadata from the document's content controls. Controls with
        /// no tag, and controls still showing their placeholder text, are ignored. The graphic
        /// control is kept as an object rather than as text.
        /// </summary>
        public ENadzorDokument ENadzor_Dokument(ContentControls cControls)
        {
            ENadzorDokument dokument = new ENadzorDokument();
            foreach (ContentControl cControl in cControls)
            {
                // Untagged controls give a null symbol. With clearNumber true, numbered symbols
                // match the same name lists as unnumbered ones.
                string symbol = cControl.Tag != null ? GetAttributeSymbolByTag(cControl.Tag,true) : null;
                // IsNotNullOrEmpty rejects the null from an untagged control before the text is
                // compared with the placeholder.
                if (symbol.IsNotNullOrEmpty() && cControl.Range.Text != cControl.PlaceholderText.Value)
                {
                    string value = cControl.Range.Text;
                    int nr = GetNrFromContentControlSymbol(symbol);
                    // SetData runs before the graphic test, so a graphic control's text also goes
                    // through the field lists.
                    SetData(ref dokument, symbol, value);
                    if (XmlElementNames.EN_FLD_GRAFIKA.Contains(symbol))
                    {
                        dokument.GraphicContentControl = cControl;
                    }
                }
            }

            // Party data is collected in a second pass over the same controls.
            dokument.Strony = PobierzStrony(cControls);

            return dokument;
        }

        /// <summary>
        /// The symbol is lower-cased before matching. Each field is taken from the first matching
        /// name list, and the last control with that symbol wins, because later controls overwrite
        /// earlier ones.
        /// </summary>
        private void SetData(ref ENadzorDokument doc, string symbol,string value)
        {
            // A symbol found in none of the lists leaves the document unchanged.
            symbol = symbol.ToLower();
            if (XmlElementNames.EN_FLD_ORGAN_WYD.Contains(symbol))
            {
                doc.OrganWyd = value;
                return;
            }
            if (XmlElementNames.EN_FLD_ZNAK_SPRAWY.Contains(symbol))
            {
                doc.ZnakSprawy = value;
                return;
            }
            if (XmlElementNames.EN_FLD_MIEJSCOWOSC.Contains(symbol))
            {
                doc.Miejscowosc = value;
                return;
            }
            if (XmlElementNames.EN_FLD_DATA.Contains(symbol))
            {
                doc.Data = value;
                return;
            }
            if (XmlElementNames.EN_FLD_TYP_DOKUMENTU.Contains(symbol))
            {
                doc.TypDokumentu = value;
                return;
            }

            if (XmlElementNames.EN_FLD_DOTYCZY_ZNAK_NUMER.Contains(symbol))
            {
                doc.Dotyczy_ZnakSprawy = value;
                return;
            }
            if (XmlElementNames.EN_FLD_DOTYCZY_DATA.Contains(symbol))
            {
                doc.Dotyczy_Data = value;
                return;
            }
            if (XmlElementNames.EN_FLD_DOTYCZY_ORGAN_WYD.Contains(symbol))
            {
                doc.Dotyczy_OrganWyd = value;
                return;
            }
            if (XmlElementNames.EN_FLD_DOTYCZY_PRZEDM_REG.Contains(symbol))
            {
                doc.Dotyczy_PrzedmiotReg = value;
                return;
            }

            if (XmlElementNames.EN_FLD_PODSTAWA_PRAWNA.Contains(symbol))
            {
                doc.PodstawaPrawna = value;
                return;
            }

            if (XmlElementNames.EN_FLD_ROZSTRZYGNIECIE.Contains(symbol))
            {
                doc.Rozstrzygniecie = value;
                return;
            }
            if (XmlElementNames.EN_FLD_UZASADNIENIE.Contains(symbol))
            {
                doc.Uzasadnienie = value;
                return;
            }
            if (XmlElementNames.EN_FLD_ODWOLANIE.Contains(symbol))
            {
                doc.Odwolanie = value;
                return;
            }

            if (XmlElementNames.EN_FLD_POUCZENIE.Contains(symbol))
            {
                doc.Pouczenie = value;
                return;
            }


        }

        /// <summary>
        /// Groups "strona" (party) content controls by their numeric tag prefix. Each distinct
        /// number creates one Strona, in the order it is first met, and controls without a prefix
        /// share number 0.
        /// </summary>
        public List<Strona> PobierzStrony(ContentControls cControls)
        {

            List<Strona> strony = new List<Strona>();
            foreach (ContentControl cControl in cControls)
            {
                // Read with the number kept, so the numeric prefix can be parsed below.
                string symbol = cControl.Tag != null ? GetAttributeSymbolByTag(cControl.Tag,false) : null;
                if (symbol.IsNotNullOrEmpty())
                {
                    symbol = symbol.ToLower();
                    // The "strona" test uses the lower-cased symbol and matches anywhere in it.
                    if (cControl.Range.Text != cControl.PlaceholderText.Value && symbol.Contains("strona"))
                    {
                        string value = cControl.Range.Text;
                        int nr = GetNrFromContentControlSymbol(symbol);
                        // The symbol is read again with the number cleared, so "2_strona_imie"
                        // matches the same name list as "strona_imie".
                        symbol = GetAttributeSymbolByTag(cControl.Tag, true);


                        Strona strona = null;
                        // One Strona per number, found by a linear search of those created so far.
                        foreach (Strona s in strony)
                        {
                            if(s.Nr == nr)
                            {
                                strona = s;
                                break;
                            }
                        }
                        if(strona.IsNull())
                        {
                            strona = new Strona(nr);
                            strony.Add(strona);
                        }

                        // The field is chosen by the number-free symbol. A party control whose
                        // symbol is in no list still creates its Strona entry but sets no field.
                        if (XmlElementNames.EN_FLD_STRONA_IMIE.Contains(symbol))
                        {
                            strona.Imie = value;
                        }
                        else if (XmlElementNames.EN_FLD_STRONA_NAZWISKO.Contains(symbol))
                        {
                            strona.Nazwisko = value;
                        }
                        else if (XmlElementNames.EN_FLD_STRONA_STANOWISKO.Contains(symbol))
                        {
                            strona.Stanowisko = value;
                        }

                        else if (XmlElementNames.EN_FLD_STRONA_ADRES_ULICA.Contains(symbol))
                        {
                            strona.Adres_Ulica = value;
                        }
                        else if (XmlElementNames.EN_FLD_STRONA_ADRES_NUMER.Contains(symbol))
                        {
                            strona.Adres_Nr = value;
                        }
                        else if (XmlElementNames.EN_FLD_STRONA_ADRES_KOD.Contains(symbol))
                        {
                            strona.Adres_Kod = value;
                        }
                        else if (XmlElementNames.EN_FLD_STRONA_ADRES_MIEJSCOWOSC.Contains(symbol))
                        {
                            strona.Adres_Miejscowosc = value;
                        }
                    }
                }
            }


            return strony;
        }
               #endregion ENadzor

        #region Signature

        /// <summary>
        /// Returns the first top-level node that sits after the signature: any attachment, or,
        /// unless the type is ROZSTRZYG_NADZ, the justification. It returns null when there is none
        /// or when an exception is thrown.
        /// </summary>
        public ITreeElem<IDocumentElement> GetNodeAfterStandardSignature()
        {
            try
            {
                ITreeElem<IDocumentElement> nodeAfterSignature = null;
                // Only the root and its siblings are scanned, not nested nodes.
                List<ITreeElem<IDocumentElement>> nodes = Tree.GetNextElems();
                bool supervisoryDecision = false;
                if (DocumentType != null && DocumentType.Symbol == "ROZSTRZYG_NADZ")
                {
                    supervisoryDecision = true;
                }
                foreach (var n in nodes)
                {
                    // Any symbol containing "zalacznik", in any case, counts as an attachment.
                    if (n.Key.StructureElem.Symbol.ToLower().Contains("zalacznik"))
                    {
                        nodeAfterSignature = n;
                    }
                    else if (!supervisoryDecision && n.Key.StructureElem.Symbol == "uzasadnienie")
                    {
                        nodeAfterSignature = n;
                    }
                    if (nodeAfterSignature != null)
                    {
                        break;
                    }
                }
                return nodeAfterSignature;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Builds field paragraphs for the signature block (function, first name, surname). It
        /// searches backward from the paragraph before the first attachment, or before a
        /// justification outside supervisory decisions, or else from the last leaf. It returns an
        /// empty list when a "podpis" attribute already exists or nothing is found, and also when
        /// an exception is thrown.
        /// </summary>
        public List<IWordParagraph> SetSignature()
        {
            List<IWordParagraph> pars = new List<IWordParagraph>();
            // Any failure below, such as a missing text object or attribute, falls to the catch,
            // which returns the paragraphs built so far.
            try
            {
                string signatureValue;
                if (Tree.AttributeExists("podpis", out signatureValue))
                {
                    return pars;
                }
                ITreeElem<IDocumentElement> nodeAfterSignature = GetNodeAfterStandardSignature();
                ITreeElem<IDocumentElement> node = null;
                int parNr = 0;
                if (nodeAfterSignature != null)
                {
                    parNr = nodeAfterSignature.ParagraphNumberOnTree - 1;
                    // The search starts at the paragraph numbered just before that node.
                    node = Tree.GetTreeElemOfParagraph(nodeAfterSignature.ParagraphNumberOnTree - 1);
                }
                else
                {
                    // With no attachment or justification, the last leaf of the tree is the
                    // starting point.
                    node = Tree.GetLastLeaf();
                }
                if (node != null)
                {
                    parNr = node.ParagraphNumberOnTree;
                    // The backward walk moves over undefined elements and unit contents only. Any
                    // other structure element, or a node already carrying a podpis attribute, ends
                    // the search with no result.
                    while (parNr > 0)
                    {
                        // A number with no node is stepped over, and the walk moves to the next
                        // lower number.
                        if (node == null)
                        {
                            parNr--;
                            node = Tree.GetTreeElemOfParagraph(parNr);
                        }
                        else
                        {
                            // The text is lower-cased for the signing-office test below.
                            string text = node.Key.ParagraphTextInWord.Text.ToLower();
                            if (node.Key.IsUndefinedElement() || node.Key.StructureElem.Symbol.Contains("trescJednostki"))
                            {
                                foreach (IDocAttribute attrib in node.Key.Attributes)
                                {
                                    if (attrib.Attribute.Symbol.Contains("podpis"))
                                    {
                                        node = null;
                                        break;
                                    }
                                }
                                // A paragraph that contains a signing-office word is accepted only
                                // if no §, art, ust, pkt or lit units follow it. The trailing
                                // space in each word avoids matching longer words that merely
                                // start with the same letters.
                                if (text.Contains("przewodniczący ") || text.Contains("przewodniczacy ") || text.Contains("przewodnicząca ") || text.Contains("przewodniczaca ")
                                    || text.Contains("wójt ") || text.Contains("burmistrz ") || text.Contains("prezydent ") || text.Contains("starosta ")
                                    || text.Contains("komisarz ") || text.Contains("minister "))
                                {
                                    // GetNextElemsBySymbol looks for these units after the node.
                                    // For example, a "minister " sentence followed by § 2 is
                                    // treated as body text, and the search ends empty.
                                    if (node.GetNextElemsBySymbol(new string[] { "§", "art", "ust", "pkt", "lit" }).Count <= 0)
                                    {
                                        break;
                                    }
                                    node = null;
                                    break;
                                }
                                parNr--;
                                node = Tree.GetTreeElemOfParagraph(parNr);
                            }
                            else
                            {
                                node = null;
                                break;
                            }
                        }
                    }
                    if (node != null)
                    {
                        // If a symbol occurs more than once in the group, the last one wins. If
                        // one is missing, building its field throws and the catch returns what was
                        // built so far.
                        IDocGroupAttribute functionAttribute = null;
                        IDocGroupAttribute firstNameAttribute = null;
                        IDocGroupAttribute surnameAttribute = null;
                        IWordParagraph par;
                        IWordParagraphField field;
                        foreach (IDocGroupAttribute attr in DocumentGroup.Attributes)
                        {
                            if (attr.Symbol == "podpis_funkcja")
                            {
                                functionAttribute = attr;
                            }
                            else if (attr.Symbol == "podpis_imie")
                            {
                                firstNameAttribute = attr;
                            }
                            else if (attr.Symbol == "podpis_nazwisko")
                            {
                                surnameAttribute = attr;
                            }
                        }
                        // The first returned paragraph holds the function field. Each name field
                        // goes in its own paragraph with the same tree number.
                        par = new WordParagraph();
                        par.NrOnTree = node.ParagraphNumberOnTree;
                        pars.Add(par);
                        // A vertical tab (shift-enter) means function and name share one
                        // paragraph. Line 0 is the function and line 1 the name. For example,
                        // "Wójt\vJan Nowak" gives function "Wójt", first name "Jan" and surname
                        // "Nowak".
                        if (node.Key.ParagraphTextInWord.Text.Contains("\v"))
                        {
                            string[] lines = node.Key.ParagraphTextInWord.Text.Split('\v');
                            field = new WordParagraphField(functionAttribute.Symbol, lines[0], functionAttribute);
                            field.Title = functionAttribute.Name;
                            par.Fields.Add(field);
                            // The name is split at the first space only, so any further parts stay
                            // with the surname. A single word is treated as a surname.
                            string[] names = lines[1].Split(new char[] { ' ' }, 2);
                            string surname = null;
                            string firstName = null;
                            if (names.Length == 1)
                            {
                                surname = names[0];
                            }
                            else
                            {
                                firstName = names[0];
                                surname = names[1];
                            }
                            if (firstName.IsNotNull())
                            {
                                par = new WordParagraph();
                                par.NrOnTree = node.ParagraphNumberOnTree;
                                field = new WordParagraphField(firstNameAttribute.Symbol, firstName, firstNameAttribute);
                                field.Title = firstNameAttribute.Name;
                                par.Fields.Add(field);
                                pars.Add(par);
                            }
                            if (surname.IsNotNull())
                            {
                                par = new WordParagraph();
                                par.NrOnTree = node.ParagraphNumberOnTree;
                                field = new WordParagraphField(surnameAttribute.Symbol, surname, surnameAttribute);
                                field.Title = surnameAttribute.Name;
                                par.Fields.Add(field);
                                pars.Add(par);
                            }
                        }
                        else
                        {
                            // Without a line break, the whole paragraph text is the function.
                            field = new WordParagraphField(functionAttribute.Symbol, node.Key.ParagraphTextInWord.Text, functionAttribute);
                            field.Title = functionAttribute.Name;
                            par.Fields.Add(field);
                            // Without a line break, the name is taken from the next undefined or
                            // content sibling. A paragraph of 5 characters or fewer ends the
                            // search with no name fields.
                            for (node = node.Next; node != null; node = node.Next)
                            {
                                if (node.Key.IsUndefinedElement() || node.Key.StructureElem.Symbol.Contains("trescJednostki"))
                                {
                                    if (node.Key.ParagraphTextInWord.Text.Length <= 5)
                                    {
                                        break;
                                    }
                                    string[] names = node.Key.ParagraphTextInWord.Text.Split(new char[] { ' ' }, 2);
                                    string surname = null;
                                    string firstName = null;
                                    if (names.Length == 1)
                                    {
                                        surname = names[0];
                                    }
                                    else
                                    {
                                        firstName = names[0];
                                        surname = names[1];
                                    }
                                    // As in the line-break case, a one-word name gives only a
                                    // surname field.
                                    if (firstName.IsNotNull())
                                    {
                                        par = new WordParagraph();
                                        par.NrOnTree = node.ParagraphNumberOnTree;
                                        field = new WordParagraphField(firstNameAttribute.Symbol, firstName, firstNameAttribute);
                                        field.Title = firstNameAttribute.Name;
                                        par.Fields.Add(field);
                                        pars.Add(par);
                                    }
                                    if (!surname.IsNotNull())
                                    {
                                        break;
                                    }
                                    par = new WordParagraph();
                                    par.NrOnTree = node.ParagraphNumberOnTree;
                                    field = new WordParagraphField(surnameAttribute.Symbol, surname, surnameAttribute);
                                    field.Title = surnameAttribute.Name;
                                    par.Fields.Add(field);
                                    pars.Add(par);
                                    // Only the first qualifying sibling is used.
                                    break;
                                }
                            }
                        }
                    }
                }
                return pars;
            }
            catch
            {
                return pars;
            }
        }

        public void ShowMetadataForm(List<IDocGroupAttribute> attributes, Document doc)
        {
            // Metadata comes from the saved package. Before the first save there is no mark info,
            // so the user is told the metadata will be available later.
            LegislatorInfo legislatorInfo = ((ILegislatorInfoController)new LegislatorInfoControllerImp(LegislatorInfoController.ApiController)).GetLegislatorInfo(doc);
            string zipxFilePath = legislatorInfo.ZipxFilePath;
            ILegislatorApiController apiController = LegislatorInfoController.ApiController;
            // The mark info is read from the package at the saved .zipx path.
            MarkInfo markInfo = apiController.GetMarkInfo(zipxFilePath);
            if (markInfo != null)
            {
                using (frmMetadata frm = new frmMetadata(attributes, markInfo, legislatorInfo))
                {
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        // The status is written only when the form changed it.
                        if (markInfo.Status != frm.Status)
                        {
                            markInfo.Status = frm.Status;
                        }
                        if (frm.LegislativeBody.IsNotNull())
                        {
                            // The legislative bodies are replaced only when the form supplied one.
                            // Number, date, title and type are always overwritten.
                            markInfo.FullTitle.LegislativeBodies.Clear();
                            markInfo.FullTitle.LegislativeBodies.Add(frm.LegislativeBody);
                        }
                        markInfo.FullTitle.Numbers.Clear();
                        markInfo.FullTitle.Numbers.Add(new MarkNumberInfo() { Number = frm.Number });
                        markInfo.FullTitle.Date = frm.Date;
                        markInfo.FullTitle.Title = frm.Title;
                        // The act type is stored by its ToString name.
                        markInfo.FullTitle.Type = frm.ActType.ToString();
                        // All changes are written back to the same package path in one call.
                        apiController.SetMarkInfo(zipxFilePath, markInfo);
                    }
                }
            }
            else
            {
                apiController.ShowInformation("Metadane będą dostępne po zapisaniu pliku.");
            }
        }

        #endregion Signature

        public string GetTempFolder()
        {
            // The location comes from the files manager.
            return _filesManager.GetTempFolder();
        }

        public string GetTempFileName(int nr, string extension)
        {
            // nr and extension are passed on to the files manager, which builds the name.
            return _filesManager.GetTempFileName(nr, extension);
        }

        private void ClearTempDirectory(string xmlFilePath)
        {
            // Clearing is delegated to the files manager, which gets the XML file path.
            _filesManager.ClearTempDirectory(xmlFilePath);
        }

        public void Test()
        {
            var xmlFragment = new XElement(XName.Get("punkt"),"ala ala", new XAttribute(XName.Get("test"), "test"), new XElement(XName.Get("litera"), "a"));
            xmlFragment.Add("litera 2", "ala ma kota", new XAttribute("nazwa","var"));
            xmlFragment.Save("");
            XElement.Load("");

            XElement.Parse("<s>sdfsa</s>");

            xmlFragment.Descendants("litera");

            xmlFragment.Attribute("test").Value.ToString();
            IEnumerable<XElement> czesc = from cz in xmlFragment.Elements("liera").Skip(2).Take(4)
                                          select cz;


            xmlFragment.Elements();
        }

        #endregion paragraphs

        #region test manager
        public void ShowZipxFiles(Document doc)
        {
            InitDocumentManager();
            // Shows the files held in the document's .zipx package.
            _documentManager.ShowZipxFiles(doc);
        }

        public void AddAdditionalFileToZipx(Document doc, string filePath)
        {
            InitDocumentManager();
            // Adds filePath as an extra file in the package.
            _documentManager.AddAdditionalFileToZipx(doc, filePath);
        }
        #endregion
        
        #region utilities

        private List<ITreeElem<IDocumentElement>> GetAllNodesOfLevelAfterParagarphNr(int parNr, int level)
        {
            return _nodesProvider.GetAllNodesOfLevelAfterParagarphNr(parNr, level, Tree);
        }

        private List<IDocumentElement> CreateParentChildDocumentElement(IStructureElement sEl, IDocElemValue value, IEditorRange text, IDocElemValue value2, IEditorRange text2)
        {
            return _structureElementsManager.CreateParentChildDocumentElement(sEl, value, text, value2, text2, DocumentGroup);
        }

        private ITreeElem<IDocumentElement> GetNodeBeforeElemOfSymbol(string symbol, int parNr)
        {
            return _nodesProvider.GetNodeBeforeElemOfSymbol(symbol, parNr, Tree);
        }

        private List<IWordParagraph> ConcatParagraphs(List<IWordParagraph> changedParagraphsNew, List<IWordParagraph> changedParagraphsOld)
        {
            return _paragraphsManager.ConcatParagraphs(changedParagraphsNew, changedParagraphsOld);
        }

        #region convert paragraph to documentelement (node)

        /// <summary>
        /// Rebuilds the node for one paragraph while a new tree is being built. No following
        /// paragraphs are parsed and nothing is drawn on the form.
        /// </summary>
        public ITreeElem<IDocumentElement> RefreshTree(IWordParagraph par, ITreeElem<IDocumentElement> prevNode, bool withFormatting, out IWordParagraph changedParagraph, bool checkNoteReferences)
        {
            changedParagraph = null;
            List<int> nextParagraphsToParse;
            ITreeElem<IDocumentElement> newNode = null;

            // A fresh args object per call. creatingNewTree tells the changer that a whole tree is
            // being built.
            ParsingArgs parsingArgs = new ParsingArgs();
            parsingArgs.parseNextParagraphs = false;
            parsingArgs.drawTreeOnForm = false;
            parsingArgs.creatingNewTree = true;
            parsingArgs.parsingBeforeNewParagraph = false;
            parsingArgs.withFormatting = withFormatting;

            // Chained assignment: all three flags are set to false.
            parsingArgs.parsingAsNextParagraph = parsingArgs.parsingDuringRemoving = parsingArgs.changingLevel = false;
            parsingArgs.checkNoteReferences = checkNoteReferences;

            try
            {
                // Paragraph 1 reinitialises the whole tree, so refreshing from the first paragraph
                // always starts a new tree.
                if (par.NrOnTree == 1)    // Element w Wordzie (tekstFromWord) jest pierwszy w drzewie (korzeniu) 
                {
                    InitTree();
                    // RefreshingEnded is false while the rebuild runs. It is set to true on
                    // success and also on failure.
                    RefreshingEnded = false;
                    // After InitTree the root is the node for paragraph 1, so it is reused instead
                    // of created.
                    newNode = Tree.GetTreeElemOfParagraph(1);
                    newNode.EditorId = par.EditorId;
                    newNode.ParagraphNumberInWord = par.NrInWord;
                    bool changedWithoutNextEnter;
                    changedParagraph = ParagraphChanged(newNode, par, out nextParagraphsToParse, null, out changedWithoutNextEnter, parsingArgs);
                    // The Word text is stored after ParagraphChanged returns.
                    newNode.Key.ParagraphTextInWord = par.TextFromWord;
                }
                else
                {
                    // Later paragraphs start as undefined nodes added after prevNode and are then
                    // parsed. prevNode must already be in the tree.
                    newNode = new TreeElem<IDocumentElement>(new DocumentElement(StructureElement.CreateUndefined(DocumentGroup), ""), par.NrOnTree);//na podstawie paragrafu (numer akapitu i text) generuj obiekt DocumentElement
                    newNode.ParagraphNumberInWord = par.NrInWord;
                    newNode.EditorId = par.EditorId;
                    Tree.AddNode(prevNode, newNode);
                    bool changedWithoutNextEnter;
                    changedParagraph = ParagraphChanged(newNode, par, out nextParagraphsToParse, prevNode, out changedWithoutNextEnter, parsingArgs);
                    newNode.Key.ParagraphTextInWord = par.TextFromWord;
                }
                // For a parent-child element held in one paragraph, the child node shares the
                // paragraph's editor id.
                if (newNode != null && newNode.Key.ParentChildStructureElem != null)
                {
                    newNode.Child.EditorId = par.EditorId;
                }
                RefreshingEnded = true;
                // A legal basis paragraph is always marked for unit-error formatting and
                // orphan/widow removal.
                if (changedParagraph != null && newNode != null && newNode.Key.StructureElem.Symbol == "podstawaPrawna")
                {
                    // The changed paragraph is flagged for unit-error formatting and orphan/widow
                    // removal.
                    changedParagraph.FormatUnitError = true;
                    changedParagraph.RemoveOrphansAndWidows = true;
                }
                return newNode;
            }
            catch (Exception e)
            {
                RefreshingEnded = true;
                throw new Exception("RefreshTree: " + e.Message, e);
            }
        }

        #endregion conert

        #region empty paragraphs and gaps

        public ITreeElem<IDocumentElement> GetNode(int nrOnTree)
        {
            return Tree.GetTreeElemOfParagraph(nrOnTree);
        }

        /// <summary>
        /// Walks the tree depth-first to look for empty lines, with count carried by reference. The
        /// walk stops as soon as count reaches 1.
        /// </summary>
        public bool HasEmptyLines(ITreeElem<IDocumentElement> tree, ref int count)
        {
            // Tested first, so once one empty line is counted every further call returns true
            // without looking.
            if (count == 1)
            {
                return true;
            }
            // The subtree of an attachment is skipped, unless it has a paragraph-style title
            // (zalacznik_tytulParagrafowy).
            if (tree.Key.StructureElem.Symbol.Contains("zalacznik") && tree.Child != null)
            {
                bool paragraph = false;
                var nextCHecks = tree.Child.GetNextElems();
                foreach (var c in nextCHecks)
                {
                    if (c.Key.StructureElem.Symbol == "zalacznik_tytulParagrafowy")
                    {
                        paragraph = true;
                        break;
                    }
                }
                if (!paragraph)
                    return tree.Next != null && HasEmptyLines(tree.Next, ref count);
            }
            if (tree.EmptyLine)
            {
                try
                {
                    // An exception while checking the previous paragraph is swallowed, and the
                    // line is not counted.
                    ITreeElem<IDocumentElement> prev = Tree.GetTreeElemOfParagraph(tree.ParagraphNumberOnTree - 1);
                    if (prev != null)
                    {
                        // Empty lines after a table are not counted. An empty line after a
                        // paragraph that carries a signature attribute returns false at once. An
                        // empty line at paragraph 1, which has no predecessor, is counted.
                        if (!prev.Key.HasTable)
                        {
                            foreach (IDocAttribute attrib in prev.Key.Attributes)
                                if (attrib.Attribute.Symbol.Contains("podpis"))
                                {
                                    return false;
                                }
                            count++;
                        }
                    }
                    else
                        count++;
                }
                catch { }
            }
            // Children are searched before siblings, and a true from below ends the walk.
            if (tree.Child != null && HasEmptyLines(tree.Child, ref count))
            {
                return true;
            }
            if (tree.Next != null)
            {
                return HasEmptyLines(tree.Next, ref count);
            }
            return false;
        }

        #endregion

        #region paragraph removed

        public List<IWordParagraph> ParagraphRemoved(ITreeElem<IDocumentElement> node, bool changePargraphNr)
        {
            // The tree goes by ref so the removal service can replace the root.
            return _paragraphsRemovingService.ParagraphRemoved(node, changePargraphNr, ref _wordMainTree, ErrorPanel, FormTree);
        }

        public List<IWordParagraph> ParagraphsRemovedNew(int fromParagraphNr, int paragraphsCount, int documentParagraphsCount)
        {
            return _paragraphsRemovingService.ParagraphsRemovedNew(fromParagraphNr, paragraphsCount, documentParagraphsCount, ref _wordMainTree, FormErrorPanel, ErrorPanel);
        }

        public List<IWordParagraph> ParagraphsRemoved(int fromParagraphNr, int paragraphsCount, int documentParagraphsCount)
        {
            // Same as ParagraphsRemovedNew.
            return ParagraphsRemovedNew(fromParagraphNr, paragraphsCount, documentParagraphsCount);
        }

        public void AllParagraphsRemoved()
        {
            // Removing every paragraph resets the tree to its single undefined root and clears the
            // document type.
            InitTree();
        }

        #endregion

        #endregion

        #region structairelements

        public IStructureElement GetStructureElement(DocumentGroup docGroup, string symbol)
        {
            // Looks up the structure element with this symbol in docGroup.
            return _structureElementsManager.GetStructureElement(docGroup, symbol);
        }

        public void test()
        {
            _structureElementsManager.LoadUserDocTypeSetting();
            _structureElementsManager.LoadDocumentGroups();
            _structureElementsManager.LoadDocumentTypes(new DocumentGroup("aaa", "aaa"));
            _structureElementsManager.SetDocumentGroup(new List<DocumentGroup>());
            _structureElementsManager.LoadStructureElements(new DocumentGroup("aaa", "aaa"));
            _structureElementsManager.SetElementStructures(new DocumentGroup("aaa", "aaa"));
            _structureElementsManager.GetStructureElement(new DocumentGroup("aaa", "aaa"), "aaa");
            _attributesManager.GetAttribute(new DocumentGroup("aaa", "aaa"), "aaa");
            _structureElementsManager.GetAllStructureElementsOfBaseElement(new DocumentGroup("aaa", "aaa"), "aaa");

        }
        #endregion

        #region docunemt type
        /// <summary>
        /// When no type is set yet, a placeholder DocumentType with the given symbol is created
        /// first, because SetDocumentType receives the field by reference.
        /// </summary>
        public void SetDocumentType(string symbol)
        {
            if (_wordMainDocumentType.IsNull())
            {
                _wordMainDocumentType = new DocumentType(symbol, symbol);
            }

            // The type field goes by ref, so the manager can replace the placeholder with the type
            // matching symbol from DocTypes.
            _structureElementsManager.SetDocumentType(symbol, DocTypes, ref _wordMainDocumentType);
        }

        private void SetDocumentTypeByZipxMetadata()
        {
            LegislatorInfo info = null;
            if (FormTree != null)
            {
                info = FormTree.LegislatorInfo;
            }
            // Only an existing package file is read; otherwise the type stays as it is.
            if (info != null && File.Exists(info.ZipxFilePath))
            {
                ILegalActMetadata metadata = LegislatorController.CreateController(info.LegislatorDirectory).GetLegalActMetadata(info.ZipxFilePath);
                if (metadata != null)
                {
                    // The metadata type text is upper-cased before the lookup.
                    string symbol = metadata.TypeText.ToUpper();
                    _structureElementsManager.SetDocumentType(symbol, DocTypes, ref _wordMainDocumentType);
                }
            }
        }

        public DocumentType GetDocumentType(string symbol)
        {
            return _structureElementsManager.GetDocumentType(symbol, DocTypes);
        }
        #endregion
        #region attributes

        public void SetDocumentTypeAttribute(string attrSymbol)
        {
            // Sets the attribute on the current document type.
            _attributesManager.SetDocumentTypeAttribute(attrSymbol, DocumentType);
        }

        public List<IDocGroupAttribute> GetAttributesOfDocumentType()
        {
            // Combines the current type and group to list the type's attributes.
            return _attributesManager.GetAttributesOfDocumentType(DocumentType, DocumentGroup);
        }

        public List<IDocGroupAttribute> GetAllAttributesOfDocumentGroup()
        {
            return _attributesManager.GetAllAttributesOfDocumentGroup(DocumentGroup);
        }

        public bool IsParentAttribute(string attrSymbol)
        {
            return _attributesManager.IsParentAttribute(attrSymbol, DocumentGroup);
        }

        public List<IDocGroupAttribute> GetChildAttributesOfAttribute(string attrSymbol)
        {
            return _attributesManager.GetChildAttributesOfAttribute(attrSymbol, DocumentGroup);
        }

        public IDocGroupAttribute GetAttributeBySymbol(string attrSymbol)
        {
            return _attributesManager.GetAttributeBySymbol(attrSymbol, DocumentGroup);
        }

        public List<IDocTypeAttribute> GetFieldsOfAttributes()
        {
            // The tree is passed so the manager can take into account which attributes the
            // document already has.
            return _attributesManager.GetFieldsOfAttributes(DocumentGroup, DocumentType,  Tree);
        }

        #endregion



        public List<IStructureElement> GetAllStructureElementsOfBaseNextEnterElement(DocumentGroup docType, string baseNextEnterElemSymbol)
        {
            return _structureElementsManager.GetAllStructureElementsOfBaseNextEnterElement(docType, baseNextEnterElemSymbol);
        }

        public List<IStructureElement> GetAllStructureElementsOfSameElements(DocumentGroup docType, List<string> sameElements)
        {
            return _structureElementsManager.GetAllStructureElementsOfSameElements(docType, sameElements);
        }

        public bool ConditionFulfilled(ICondition condition)
        {
            return _structureElementsManager.ConditionFulfilled(condition, Tree, DocumentType);
        }

        /// <summary>
        /// Nadaje elementom okreslonym w drzewie wezlow wewnetrznych strukturou odpowiadajaca wlasciwej strukturze. 
        /// Ma to na celu umozliwienie odwolan do informacji w elemtach nadrzednych np tresc paragrafu, etc
        /// </summary>
        public void SetStructureElements()
        {
            // Walks the whole tree and assigns structure elements from the current group.
            _structureElementsManager.SetStructureElements(Tree, DocumentGroup);
        }

        public void SetStructureElement(ITreeElem<IDocumentElement> n)
        {
            _structureElementsManager.SetStructureElement(n, DocumentGroup);
        }

        #region document attributes
        private void GetFieldsFromDocumentGroupAttributes(List<IDocTypeAttribute> fields)
        {
            // Adds each group-wide attribute that is not already in fields (compared by symbol)
            // and not already present in the tree.
            foreach (IDocGroupAttribute attr in DocumentGroup.Attributes)
            {
                if (attr.AttributeForAllDocuments)
                {
                    bool added = false;
                    foreach (IDocTypeAttribute att in fields)
                    {
                        if (att.DocGroupAttribute.Symbol == attr.Symbol)
                        {
                            added = true;
                            break;
                        }
                    }
                    string value;
                    if (!added && !Tree.AttributeExists(attr.Symbol, out value))
                    {
                        fields.Add(new DocTypeAttribute(attr, true));
                    }
                }
            }
        }

        #region Attributes

        private void GetFieldsFromDocumentTypeAttributes(List<IDocTypeAttribute> fields)
        {
            if (DocumentType != null)
            {
                // Attributes missing from the tree are added. Duplicates are found with the list's
                // Contains rather than by symbol.
                foreach (IDocTypeAttribute attr in DocumentType.Attributes)
                {
                    string value;
                    if (!Tree.AttributeExists(attr.DocGroupAttribute.Symbol, out value) && !fields.Contains(attr))
                    {
                        fields.Add(attr);
                    }
                }
            }
        }

        #endregion

        #endregion

        #region text from word text in tree element
        /// <summary>
        /// Refreshes text from word and text from editor properties of tree element/node)
        /// </summary>
        /// <param name="paragraphNr">TreeElem nr on tree</param>
        /// <param name="rangeFromWord">Range with text from word</param>
        public void RefreshTextFromWordInTreeElem(int paragraphNr, Range rangeFromWord)
        {
            // The tree goes by ref, and the node is found by its tree paragraph number.
            _wordTextInTreeElementsManager.RefreshTextFromWordInTreeEleme_TakeNodeByParagraphNr(paragraphNr, rangeFromWord, ref _wordMainTree);
        }

        /// <summary>
        /// Odswieza wlasciwosci text from word oraz text from editor node'a na podstawie zakresu tekstu pararafu
        /// </summary>
        /// <param name="paragraphNr"></param> numer paragrafu do przenumerowania
        /// <param name="rangeFromWord"></param>
        public void RefreshTextFromWordInTreeElem(int paragraphNr, Range rangeFromWord, ITreeElem<IDocumentElement> node)
        {
            _wordTextInTreeElementsManager.RefreshTextFromWordInTreeElem(paragraphNr, rangeFromWord, node);
        }

        public void RefreshTextFromWordInRenumberingTree(List<IWordParagraph> paragraphsToTRefresh)
        {
            _wordTextInTreeElementsManager.RefreshTextFromWordInRenumberingTree(paragraphsToTRefresh, ref _wordMainTree);
        }

        public void SetTextFromWordInTreeElem(int paragraphNr, Range rangeFromWord)
        {
            // Group, type and tree all go by ref, so reading a paragraph's text can change the
            // document group and type.
            _wordTextInTreeElementsManager.SetTextFromWordInTreeElem(paragraphNr, rangeFromWord, ref _wordMainTree, ref _wordMainDocumentGroup, FormTree, ref _wordMainDocumentType, DocTypes);
        }
        #endregion

        #region Change Structure Element LvL

        public List<IWordParagraph> MatchPreviousOfFirstParagraphToFirstParagraph1(int firstParagraphNr, bool levelUp)
        {
            // Each Match method passes the tree by ref so the service can restructure it. The
            // current group, type and left indent supply the context.
            return _matchStructureElementService.MatchPreviousOfFirstParagraphToFirstParagraph1(firstParagraphNr, levelUp, ref _wordMainTree, DocumentGroup, DocumentType, GlobalFormattingSettings.GlobalLeftIndent);
        }

        public List<IWordParagraph> MatchPreviousOfFirstParagraphToFirstParagraph2(int firstParagraphNr, bool levelUp)
        {
            return _matchStructureElementService.MatchPreviousOfFirstParagraphToFirstParagraph2(firstParagraphNr, levelUp, ref _wordMainTree, DocumentGroup, DocumentType, GlobalFormattingSettings.GlobalLeftIndent);
        }

        public List<IWordParagraph> MatchFirstParagraphToParagraphBefore(int firstParagraphNr, bool levelUp, out bool matched)
        {
            return _matchStructureElementService.MatchFirstParagraphToParagraphBefore(firstParagraphNr, levelUp, out matched, ref _wordMainTree, DocumentGroup, DocumentType, GlobalFormattingSettings.GlobalLeftIndent);
        }

        public List<IWordParagraph> MatchBeforeFirstParagraphToFirstParagraph(int firstParagraphNr, bool levelUp)
        {
            return _matchStructureElementService.MatchBeforeFirstParagraphToFirstParagraph(firstParagraphNr, levelUp, ref _wordMainTree, DocumentGroup, DocumentType, GlobalFormattingSettings.GlobalLeftIndent);
        }

        public List<IWordParagraph> MatchParagraphToParagraphBefore(int paragraphNr, bool levelUp)
        {
            return _matchStructureElementService.MatchParagraphToParagraphBefore(paragraphNr, levelUp, ref _wordMainTree, DocumentGroup, DocumentType, GlobalFormattingSettings.GlobalLeftIndent);
        }

        public List<IWordParagraph> MatchParagraphToParagraphAfter(int paragraphNr, bool levelUp)
        {
            return _matchStructureElementService.MatchParagraphToParagraphAfter(paragraphNr, levelUp, ref _wordMainTree, DocumentGroup, DocumentType, GlobalFormattingSettings.GlobalLeftIndent);
        }

        public List<IWordParagraph> MatchElementToElementAfter(int paragraphOfElemNr, ITreeElem<IDocumentElement> nodeAfterLL, bool levelUp)
        {
            return _matchStructureElementService.MatchElementToElementAfter(paragraphOfElemNr, nodeAfterLL, levelUp, ref _wordMainTree, DocumentGroup, DocumentType, GlobalFormattingSettings.GlobalLeftIndent);
        }

        public List<IWordParagraph> MatchElementToElementBefore(int paragraphOfElemNr, bool levelUp, out bool matched)
        {
            return _matchStructureElementService.MatchElementToElementBefore(paragraphOfElemNr, levelUp, out matched, ref _wordMainTree, DocumentGroup, DocumentType, GlobalFormattingSettings.GlobalLeftIndent);
        }

        public List<IWordParagraph> MatchNodeToNodeAfter(int parNr)
        {
            return _matchStructureElementService.MatchNodeToNodeAfter(parNr, ref _wordMainTree, DocumentGroup, DocumentType, GlobalFormattingSettings.GlobalLeftIndent);
        }

        #endregion Change Structure Element LvL

        #region Change Levels

        public List<IWordParagraph> ChangeLevelOfParagraphs(List<IWordParagraph> paragraphs, bool levelUp, out List<ITreeElem<IDocumentElement>> nodesWithChangedNewValueInChangingLevel1)
        {
            // The out list records nodes whose values changed during the level change, so
            // ClearChangingLevelData can reset them afterwards.
            return _paragraphsLevelChangingService.ChangeLevelOfParagraphs(paragraphs, levelUp, out nodesWithChangedNewValueInChangingLevel1, Tree, DocumentGroup, DocumentType, GlobalFormattingSettings.GlobalLeftIndent);
        }

        public List<IWordParagraph> ChangeLevel(List<IWordParagraph> paragraphs, bool levelUp)
        {
            return _paragraphsLevelChangingService.ChangeLevel(paragraphs, levelUp);
        }

        public void ClearChangingLevelData(List<ITreeElem<IDocumentElement>> nodesWithChangedNewValueInChangingLevel, List<IWordParagraph> paragraphs)
        {
            // Clears the level-change data on those nodes and paragraphs.
            _paragraphsLevelChangingService.ClearChangingLevelData(nodesWithChangedNewValueInChangingLevel, paragraphs, Tree);
        }

        #region OLD

        public List<IWordParagraph> ChangeLevelOfParagraph(IWordParagraph paragraph, bool levelUp, out List<ITreeElem<IDocumentElement>> nodesWithChangedNewValueInChangingLevel, List<IWordParagraph> changingParagraphs)
        {
            return _paragraphsLevelChangingService.ChangeLevelOfParagraph(paragraph, levelUp, out nodesWithChangedNewValueInChangingLevel, changingParagraphs, Tree, DocumentGroup, DocumentType, GlobalFormattingSettings.GlobalLeftIndent);
        }

        public bool ChangeLevelOnEnter(int paragraphNrOnTree, bool levelUp, out bool clearParagraph)
        {
            // clearParagraph tells the caller whether the paragraph text should be emptied after
            // the change.
            return _paragraphsLevelChangingService.ChangeLevelOnEnter(paragraphNrOnTree, levelUp, out clearParagraph, Tree);
        }
        #endregion OLD
        #endregion
        #region formtting paragraphs
        public int GetPreviousParagraphNrOnTree(int paragraphNr)
        {
            // Returns the tree number before paragraphNr, as decided by the provider.
            return _paragraphNumberProvider.GetPreviousParagraphNrOnTree(paragraphNr, Tree);
        }

        private string GetTextOfRanges(List<IWordParagraphRange> ranges)
        {
            // Null ranges are skipped. With no non-null range the result is null, not an empty
            // string.
            string txt = null;
            foreach (var range in ranges)
            {
                if (range != null)
                {
                    txt += range.Text;
                }
            }
            return txt;
        }

        #endregion
        #region " Serialization "
        private void InitializeServices()
        {
            // Creates every service except the document manager, which InitDocumentManager creates
            // on demand. The constructor calls this first.
            _paragraphsRemovingService = new ParagraphsRemovingService();
            _paragraphsRenumerator = new ParagraphsRenumeratingService();
            _paragraphNumberProvider = new ParagraphsNumbersProvider();
            _filesManager = new FilesManager();
            _documentXmlManager = new DocumentXmlManager();
            _tablesManager = new TablesManager();
            _treeSerializer = new TreeSerializer();
            _attachmentsManager = new AttachmentsManager();
            _structureElementsManager = new StructureElementsManager();
            _errorsManager = new ErrorsManager();
            _nodesRenumerator = new NodesRenumerator();
            _attributesManager = new AttributesManager();
            _textParser = new TextParser();
            _documentElementCreator = new DocumentElementCreator();
            _elementLevelManager = new ElementLevelManager();
            _wordTextInTreeElementsManager = new WordTextInTreeElementsManager();
            _matchStructureElementService = new MatchStructureElementsService();
            _paragraphsManager = new ParagraphsManager();
            _nodesProvider = new NodesProvider();
            _paragraphsLevelChangingService = new ParagraphsLevelChangingService();
            _paragraphsFormater = new ParagraphsFormater();
            _paragraphsChanger = new ParagraphsChanger();
        }

        /// <summary>
        /// Uses the host API's warning dialog when available, and otherwise a plain MessageBox.
        /// </summary>
        public static DialogResult ShowWarning(string message)
        {
            if (LegislatorInfoController.ApiController.IsNotNull())
            {
                return LegislatorInfoController.ApiController.ShowWarning(message);
            }
            return MessageBox.Show(message, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Same fallback as ShowWarning, using the exception message and an error icon.
        /// </summary>
        public static DialogResult ShowException(Exception ex)
        {
            if (LegislatorInfoController.ApiController.IsNotNull())
            {
                return LegislatorInfoController.ApiController.ShowException(ex);
            }
            return MessageBox.Show(ex.Message, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Returns controls that contain the range or lie inside it. Controls that only partly
        /// overlap it are not returned.
        /// </summary>
        public static List<ContentControl> GetContentControlsOfRange(Document doc, Range r)
        {
            List<ContentControl> controls = new List<ContentControl>();
            foreach (ContentControl cControl in doc.ContentControls)
            {
                // InRange tests containment, so the two calls cover both directions.
                if (r.InRange(cControl.Range) || cControl.Range.InRange(r))
                {
                    controls.Add(cControl);
                }
            }
            return controls;
        }

        public int GetNr()
        {
            return _nr;
        }

        /// <summary>
        /// Resets the tree to a single undefined root at paragraph 1 and clears the document type.
        /// AllowUnitText and AnalyzeMultiSpaces are carried over from the previous settings, so
        /// user options survive a reset.
        /// </summary>
        public void InitTree()
        {
            try
            {
                // The undefined root of the current group is numbered 1.
                IDocumentElement rootElem = new DocumentElement(StructureElement.CreateUndefined(DocumentGroup));
                Tree = new TreeElem<IDocumentElement>(rootElem, 1);
                IGlobalFormattingSettings oldSettings = GlobalFormattingSettings;
                GlobalFormattingSettings = new GlobalFormattingSettings();
                // The current Formatting_Settings is attached to the new global settings.
                GlobalFormattingSettings.Formatting_Settings = Formatting_Settings;
                if (oldSettings != null)
                {
                    GlobalFormattingSettings.AllowUnitText = oldSettings.AllowUnitText;
                    GlobalFormattingSettings.AnalyzeMultiSpaces = oldSettings.AnalyzeMultiSpaces;
                }
                // The DocumentType setter already resets DocumentTypeParagraphNr when given null.
                // The explicit assignment only repeats that reset.
                DocumentType = null;
                DocumentTypeParagraphNr = int.MaxValue;
                // Since the type was just cleared, SetDocumentType first creates a placeholder
                // type from the symbol and then lets the manager look it up.
                SetDocumentType("");
                if (ErrorPanel != null)
                {
                    ErrorPanel.Errors = new List<ITreeElem<IDocumentElement>>();
                }
            }
            catch (Exception exc)
            {
                throw new Exception("InitTree: " + exc.Message, exc);
            }
        }

        public void DrawTreeOnForm()
        {
            // FormTree must be set before this is called.
            FormTree.DrawTree(Tree);
            XElement configFile = new XElement(XName.Get("DocumentOptionsData"));
            SaveAsNode(configFile, "dd", Tree.Key);
        }

        /// <summary>
        /// Zapis fromWord do XML
        /// </summary>
        /// <param name="configFile">Referencja do kowalalnej czesci XElement</param>
        /// <param name="userName"></param>
        /// <returns></returns>
        public XElement SaveAsNode(XElement configFile, string userName, IDocumentElement docElem)
        {
            // The serializer's comment holds the product name and version, and userName goes into
            // its custom attribute.
            var serializer = new LegislatorWord.Common.Xml.XSerializer() { CommentInfo = System.Windows.Forms.Application.ProductName + " " + System.Windows.Forms.Application.ProductVersion, CustomAttribute = userName };
            if (serializer.Serialize(docElem))
            {
                // Searches configFile itself as well as its descendants for DocumentOptionsData.
                var xnodes = from xe in configFile.DescendantsAndSelf() where xe.Name.LocalName == "DocumentOptionsData" select xe;
                if (xnodes.Count() > 0)
                {
                    // An existing element is replaced only when it has children. An empty one is
                    // left in place, and the serialised object is still returned.
                    if (xnodes.First().HasElements)
                    {
                        xnodes.First().ReplaceWith(serializer.SerializedObject);
                    }
                }
                else
                {
                    // With no such element found, the serialised object is appended.
                    configFile.Add(serializer.SerializedObject);
                }
                return serializer.SerializedObject;
            }
            // Null means Serialize reported failure.
            return null;
        }

        public string SerializeObject(object obj)
        {
            XmlDocument docxml = new XmlDocument();
            // obj must not be null, since its runtime type chooses the serializer.
            XmlSerializer xmlserializer = new XmlSerializer(obj.GetType());
            using (MemoryStream mstr = new MemoryStream())
            {
                xmlserializer.Serialize(mstr, obj);
                // Rewound so that Load reads from the start.
                mstr.Position = 0;
                docxml.Load(mstr);
                return docxml.InnerXml;
            }
        }

        /// <summary>
        /// Starts the numbering check at paragraph 1. An exception anywhere counts as an
        /// inconsistent tree.
        /// </summary>
        public static bool CheckTree(ITreeElem<IDocumentElement> tree, Microsoft.Office.Interop.Word.Document doc, bool getAttachmentNodes, out List<ITreeElem<IDocumentElement>> attNodes)
        {
            attNodes = new List<ITreeElem<IDocumentElement>>();
            try
            {
                int parNr = 1;
                // The counter starts at 1 and goes by ref, so the check runs across the whole
                // depth-first walk.
                return CheckNode(tree, ref parNr, doc, getAttachmentNodes, ref attNodes);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Maps a tree paragraph number to Word's paragraph index. Tree numbering counts each table
        /// as contributing no paragraphs, while Word counts every paragraph in every cell. The
        /// function walks the tables and adds up their paragraph counts (parTableCount) to bridge
        /// the two.
        /// </summary>
        private static int GetWordParagraphNr(int treeParagraphNr, Document document, out Paragraph paragraph)
        {
            paragraph = null;
            // With no tables, both numberings match one to one.
            if (document.Tables.Count == 0)
            {
                paragraph = document.Paragraphs[treeParagraphNr];
                return treeParagraphNr;
            }
            int firstTableParagraphsFirstIndex2 = 0;
            // firstTableParagraphsFirstIndex2 becomes the count of paragraphs before the first
            // table. If the document starts inside a table, it stays 0.
            if (document.Paragraphs.First.Range.Tables.Count == 0)
            {
                // Previous() of the table's first paragraph is the last paragraph before the
                // table, and the range from the start of the document to its end is counted.
                var test = document.Tables[1].Range.Paragraphs.First.Previous();
                var test2 = document.Range(0, test.Range.End);
                firstTableParagraphsFirstIndex2 = test2.Paragraphs.Count;
            }
            // A tree number that lies before the first table needs no shift.
            if (firstTableParagraphsFirstIndex2 > treeParagraphNr)
            {
                // For example, with 5 paragraphs before the first table, tree numbers 1 to 4 are
                // returned unchanged.
                paragraph = document.Paragraphs[treeParagraphNr];
                return treeParagraphNr;
            }
            int wordParNr = 0;
            int docParStart = 0;
            int docParEnd = 0;
            bool treeParBeforeFirstTable = false;
            Table oldTable = null;
            int parTableCount = 0;
            int oldDokStart = 0;
            int oldDokEnd = 0;
            Range oldRange = null;
            foreach (Table table in document.Tables)
            {
                // When a table starts right after the previous one ends, the start index only
                // moves by one paragraph.
                if (docParEnd + 1 == table.Range.Paragraphs.First.Range.Start) //2 tabele nastepuja bezposrednio po sobie (koniec first tabeli na samkonie na next tabeli
                {
                    docParStart++;
                }
                else if (oldRange != null)
                {
                    // Between two separated tables, the paragraphs in the gap are counted to find
                    // where the next table starts in Word numbering.
                    var test = document.Range(oldRange.End, table.Range.Paragraphs.First.Range.End);
                    var paraCount = test.Paragraphs.Count;
                    docParStart = firstTableParagraphsFirstIndex2 + paraCount;
                    firstTableParagraphsFirstIndex2 = firstTableParagraphsFirstIndex2 + paraCount - 1;
                }
                else
                {
                    var test = document.Range(0, table.Range.Paragraphs.First.Range.End);
                    docParStart = test.Paragraphs.Count;
                }
                // Word's paragraph count for this table, with cells included.
                int count = table.Range.Paragraphs.Count;
                firstTableParagraphsFirstIndex2 = firstTableParagraphsFirstIndex2 + count;
                // Word index of the table's last paragraph. For example, a table starting at 6
                // with 4 paragraphs ends at 9.
                docParEnd = docParStart + count - 1;
                oldRange = table.Range.Paragraphs.Last.Range;
                // The tree number, shifted by the table paragraphs seen so far, falls before this
                // table. The search stops here. If no earlier table exists, the paragraph lies
                // before the first table.
                if (treeParagraphNr + parTableCount < docParStart)   //numer docparStart  xmlelementu jest mniejszy od  akapitu znajdujacego sie przed tabela 
                {
                    if (oldTable != null)
                    {
                        break;
                    }
                    else
                    {
                        treeParBeforeFirstTable = true;
                        break;
                    }
                }
                else if (docParStart < treeParagraphNr + parTableCount && docParEnd >= treeParagraphNr + parTableCount + table.Range.Paragraphs.Count)
                {
                    break;
                }
                oldTable = table;
                oldDokStart = docParStart;
                oldDokEnd = docParEnd;
                // parTableCount grows by each table passed, and treeParagraphNr + parTableCount is
                // compared with Word indexes in the tests above.
                parTableCount = parTableCount + table.Range.Paragraphs.Count;
            }
            // When the loop ran past every table, the last table is the reference point.
            if (!treeParBeforeFirstTable && oldTable == null)
            {
                oldTable = document.Tables[document.Tables.Count];
            }
            if (oldTable != null)
            {
                docParStart = oldDokStart;
                docParEnd = oldDokEnd;
                // Counting restarts from the first Word paragraph after the reference table.
                var par = document.Paragraphs[docParEnd + 1];
                var test = document.Range(par.Range.Start, document.Paragraphs.Last.Range.End);
                // pNrForComp is the tree number of the first paragraph after the reference table.
                // For example, with docParEnd 20 and 8 table paragraphs, it is 13.
                int pNrForComp = docParEnd - parTableCount + 1;

                wordParNr = docParEnd + 1;
                // Each paragraph after the table advances both counters together, since outside
                // tables tree and Word paragraphs match one to one.
                foreach (Paragraph par2 in test.Paragraphs)
                {
                    if (pNrForComp == treeParagraphNr)
                    {
                        paragraph = par2;
                        return wordParNr;
                    }
                    wordParNr++;
                    pNrForComp++;
                }
            }
            else if (treeParBeforeFirstTable)
            {
                // Before the first table, Word and tree numbers are equal.
                wordParNr = 1;
                foreach (Paragraph par in document.Paragraphs)
                {
                    if (wordParNr == treeParagraphNr)
                    {
                        paragraph = document.Paragraphs[wordParNr];
                        return wordParNr;
                    }
                    wordParNr++;
                }
            }

            // Fallback when the walk finds no match. wordParNr is still 0 here if neither branch
            // ran.
            paragraph = document.Paragraphs[wordParNr];
            return wordParNr;
        }

        /// <summary>
        /// Checks depth-first (child, then next) that the tree's ParagraphNumberOnTree values run
        /// consecutively from correctParagraphnrOnTree. As a side effect, it clears Renumbered and
        /// KeyOfChangedLevel on every node it visits and collects attachment number and date nodes.
        /// </summary>
        public static bool CheckNode(ITreeElem<IDocumentElement> node, ref int correctParagraphnrOnTree, Microsoft.Office.Interop.Word.Document doc, bool getAttachmentNodes, ref List<ITreeElem<IDocumentElement>> attNodes)
        {
            try
            {
                // The flags are cleared before the number test, so a mismatching node is reset
                // too.
                node.Renumbered = false;
                node.KeyOfChangedLevel = null;
                if (node.ParagraphNumberOnTree == correctParagraphnrOnTree)
                {
                    Paragraph paragraph = null;

                    // checkOk is always false, so the condition holds and the Word text comparison
                    // is never made. The paragraph stays null.
                    var checkOk = false;
                    if (!checkOk || (checkOk && paragraph.Range.Text == node.Key.ParagraphTextInWord.Text))
                    {
                        if (getAttachmentNodes && IsAttachmentDocNrOrDate(node))
                        {
                            // Collected during the same walk, in depth-first order.
                            attNodes.Add(node);
                        }
                        if (node.Child != null)
                        {
                            // A child numbered after its parent takes the next number. A
                            // parent-child pair sharing one paragraph, such as a unit with inline
                            // content, keeps the same number.
                            if (node.Child.ParagraphNumberOnTree > node.ParagraphNumberOnTree)
                            {
                                correctParagraphnrOnTree++;
                            }
                            if (!CheckNode(node.Child, ref correctParagraphnrOnTree, doc, getAttachmentNodes, ref attNodes))
                            {
                                return false;
                            }
                        }
                        if (node.Next != null)
                        {
                            // A sibling always takes the next number after the whole subtree just
                            // checked, because the counter is passed by reference.
                            correctParagraphnrOnTree++;
                            return CheckNode(node.Next, ref correctParagraphnrOnTree, doc, getAttachmentNodes, ref attNodes);
                        }
                        return true;
                    }
                }
            }
            catch
            {
                return false;
            }
            // Any number mismatch falls through to false, and so does an exception thrown in the
            // walk.
            return false;
        }

        /// <summary>
        /// Builds a content-control tag. For predefined fields: Nr 2, symbol "2_x", copy and
        /// required give "2_attr_field_x", then "copy_2_attr_field_x_required". A "_user" marker in
        /// the original tag is kept for predefined tags.
        /// </summary>
        public static string GetNewTagOfContentControl(string originalTag, int Nr, bool predefined, string symbol, bool copy, bool required)
        {
            bool user = false;
            if (originalTag != null)
                user = originalTag.Contains("_user");
            string newTag = "";
            // Nr 0 or below means no number prefix.
            string prefixNr = Nr > 0 ? Nr.ToString() + "_" : "";


            if (prefixNr.Length > 0)
            {
                // Any number already on the symbol is stripped first. For example, symbol "5_x"
                // with Nr 2 and predefined gives "2_attr_field_x".
                newTag = prefixNr + (predefined ? variablePrefix : "") + GetSymbolFromContentControlSymbolWithNr(symbol) + (user ? "_user" : "");
            }
            else
            {
                // Without a number, the symbol is used as given, including any prefix it already
                // has.
                newTag = (predefined ? variablePrefix : "") + symbol + (user ? "_user" : "");
            }

            // A non-predefined tag is rebuilt from the symbol alone. The number prefix and the
            // "_user" marker computed above are dropped: copy plus symbol "x" plus required gives
            // "copy_x_required".
            if (!predefined)
            {
                newTag = (copy ? variableCopyPrefix : "") + symbol + (required ? variableRequired : "");
            }
            else
            {
                // For predefined tags, the copy prefix and the required suffix are added or
                // removed to match the flags, so applying the same flags twice changes nothing.
                if (copy && !newTag.StartsWith(variableCopyPrefix))
                {
                    newTag = variableCopyPrefix + newTag;
                }
                else if (!copy && newTag.StartsWith(variableCopyPrefix))
                {
                    // Replace removes every occurrence of the copy prefix, not only the leading
                    // one.
                    newTag = newTag.Replace(variableCopyPrefix, "");
                }
                if (required && !newTag.EndsWith(variableRequired))
                {
                    newTag = newTag + variableRequired;
                }
                else if (!required && newTag.EndsWith(variableRequired))
                {
                    // Replace removes every occurrence of the required suffix, not only the
                    // trailing one.
                    newTag = newTag.Replace(variableRequired, "");
                }
            }

            return newTag;
        }

        /// <summary>
        /// Strips a leading "&lt;digits&gt;_" number prefix. For example, "3_strona_imie" becomes
        /// "strona_imie", while a symbol with no leading digit is returned unchanged.
        /// </summary>
        public static string GetSymbolFromContentControlSymbolWithNr(string symbol)
        {
            string s = symbol;
            if (symbol.StartsWith("1")
            || symbol.StartsWith("2")
            || symbol.StartsWith("3")
            || symbol.StartsWith("4")
            || symbol.StartsWith("5")
            || symbol.StartsWith("6")
            || symbol.StartsWith("7")
            || symbol.StartsWith("8")
            || symbol.StartsWith("9")
            || symbol.StartsWith("0"))
            {
                string[] ee = symbol.Split('_');
                // Replace removes every occurrence of "<n>_", not only the first. With "1_a1_b",
                // that gives "ab".
                s = symbol.Replace(ee[0] + "_", "");
            }
            return s;
        }

        /// <summary>
        /// Builds a file name as type[.nr][.yyyy-MM-dd], with slashes replaced by underscores. For
        /// example, type "UCHWAŁA" and nr "12/5" give "UCHWAŁA.12_5". Controls still holding prompt
        /// text are ignored.
        /// </summary>
        public static string GetDefaultNameOfDocument(Document doc)
        {
            try
            {
                List<IDocGroupAttribute> results = new List<IDocGroupAttribute>();
                string typ_dokumentu = "";
                string data = "";
                string nr = "";

                foreach (ContentControl cControl in doc.ContentControls)
                {
                    try
                    {
                        // A control whose lower-cased text contains "wpisz" or "wprowadź" still
                        // shows its prompt and is skipped.
                        if (cControl.Tag != null && !cControl.Range.Text.ToLower().Contains("wpisz") && !cControl.Range.Text.ToLower().Contains("wprowadź"))
                        {
                            // Tags are matched by substring, and a later matching control
                            // overwrites an earlier one.
                            if (cControl.Tag.Contains("typ_dokumentu"))
                            {
                                typ_dokumentu = cControl.Range.Text.Trim();
                            }
                            else if (cControl.Tag.Contains("data_dokumentu"))
                            {
                                // A date made only of dots and whitespace counts as unfilled.
                                if (!string.IsNullOrWhiteSpace(cControl.Range.Text.Replace(".", "")))
                                {
                                    data = cControl.Range.Text.Trim();
                                }
                            }
                            else if (cControl.Tag.Contains("nr_dokumentu") && !string.IsNullOrWhiteSpace(cControl.Range.Text.Replace(".", string.Empty).Replace("…", string.Empty)))
                            {
                                nr = cControl.Range.Text.Trim();
                            }
                        }
                    }
                    catch
                    { }
                }

                // A result of DateTime.MinValue leaves the date part out.
                DateTime date = data.GetDateByName();

                return (typ_dokumentu + (nr.Length > 0 ? "." + nr : "") + (date != DateTime.MinValue ? "." + date.ToString("yyyy-MM-dd") : "")).Replace("/", "_").Replace("\\", "_");
            }
            catch
            {
                // Any failure gives an empty name.
                return "";
            }
        }

        /// <summary>
        /// Static, so the guard is shared by every instance and document: while one save runs, a
        /// save of any other document also returns at once.
        /// </summary>
        static bool IsDocumentSaving = false;

        /// <summary>
        /// Saves a document that carries Legislator info. A template is saved in place; a legal act
        /// is saved as a .docx next to its .zipx package. The return value reports whether the save
        /// went ahead. Word's own save is suppressed by setting Cancel to true.
        /// </summary>
        public static bool OnDocumentBeforeSave(Document Doc, ITreeElem<IDocumentElement> tree, ref bool SaveAsUI, ref bool Cancel, List<IDocGroupAttribute> attributes, bool autoSave, bool addToMruList)
        {
            // Normal interactive save: no target path is supplied, and the wait form is hidden at
            // the end.
            return OnDocumentBeforeSave(Doc, tree, ref SaveAsUI, ref Cancel, attributes, autoSave, null, addToMruList);
        }

        public static bool OnDocumentBeforeSave(Document Doc, ITreeElem<IDocumentElement> tree, ref bool SaveAsUI, ref bool Cancel, List<IDocGroupAttribute> attributes, bool autoSave, string newZipxPath, bool addToMruList)
        {
            // Hides the wait form at the end.
            return OnDocumentBeforeSave(Doc, tree, ref SaveAsUI, ref Cancel, attributes, autoSave, newZipxPath, true, addToMruList);
        }

        public static bool OnDocumentBeforeSave(Document Doc, ITreeElem<IDocumentElement> tree, ref bool SaveAsUI, ref bool Cancel, List<IDocGroupAttribute> attributes, bool autoSave, string newZipxPath,bool hideWaitForm, bool addToMruList)
        {
            XElement docu = null;
            // Re-entry guard. Doc.SaveAs further down raises the before-save event again, and the
            // static IsDocumentSaving flag makes that nested call return at once. Saves of an
            // invisible Word instance are skipped the same way.
            if (IsDocumentSaving || !Doc.Application.Visible)
            {
                return true;
            }
            try
            {
                ILegislatorInfoController c = new LegislatorInfoControllerImp(LegislatorInfoController.ApiController);
                // Set inside the try, so the finally clears it even if a later step throws.
                IsDocumentSaving = true;
                // Missing.Value fills each optional SaveAs argument, and backup is off.
                object missingType = Missing.Value;
                object backup = false;
                if (c.LegislatorInfoExists(Doc))
                {
                    if (!autoSave && newZipxPath == null)
                    {
                        // No wait form is shown for an autosave or when a target path is supplied.
                        WaitForm.Show("Trwa zapisywanie dokumentu…");
                    }
                    bool saveAs = SaveAsUI;
                    // Cancel and SaveAsUI are set before anything else, so Word never runs its own
                    // save or dialog once this path has taken over. The caller's original SaveAsUI
                    // is kept in saveAs first.
                    Cancel = true;
                    SaveAsUI = false;

                    LegislatorInfo legislatorInfo = c.GetLegislatorInfo(Doc);

                    if (legislatorInfo != null)
                    {
                        // The .docx path is refreshed from Word before either branch uses it.
                        legislatorInfo.DocxFilePath = Doc.FullName;
                        if (legislatorInfo.IsTemplate)  //SZABLON
                        {
                            // A template without a name has never been described, so the metadata
                            // dialog must run before the first save. Cancelling that dialog aborts
                            // the save and returns false.
                            if (legislatorInfo.TemplateInfo == null || (legislatorInfo.TemplateInfo != null && string.IsNullOrEmpty(legislatorInfo.TemplateInfo.Name)))
                            {
                                WaitForm.Hide();
                                if (!AttributesController.SetTemplateMetadataDialog(Doc, out docu, null))
                                {
                                    // Cancel is already true, so Word does not save either. The
                                    // finally clears the guard.
                                    return false;
                                }
                            }
                            else //SZABLON edytowany
                            {
                                legislatorInfo.TemplateInfo.ModifiedBy = Environment.UserName;
                                legislatorInfo.TemplateInfo.ModifiedDate = DateTime.Now;
                                c.SetLegislatorInfo(Doc, legislatorInfo);
                            }

                            // Doc.Save raises the before-save event again, and that nested call
                            // returns at once because IsDocumentSaving is set.
                            Doc.Save();
                        }
                        else //AKT PRAWNY
                        {
                            string zipxName = "";
                            FileInfo docxFileInfo;
                            // The package counts as newly generated when the .zipx file is missing
                            // or lies under the temp "Legislator" folder. Such a file must be
                            // given a real path by the user before it can be saved.
                            bool fileGenerated = !File.Exists(legislatorInfo.ZipxFilePath) || legislatorInfo.ZipxFilePath.StartsWith(Path.Combine(Path.GetTempPath(), "Legislator"));
                            // An autosave never prompts for a path. A generated package is
                            // therefore left unsaved during autosave rather than opening a dialog.
                            if (fileGenerated && autoSave)
                            {
                                // Cancel is already true, so this autosave writes nothing.
                                return true;
                            }
                            if (!autoSave && LegislatorInfoController.ApiController.IsDemoVersion())
                            {
                                LegislatorInfoController.ApiController.ShowWarning("W wersji demonstracyjnej, zapis pliku ZIPX jest zablokowany!");
                                // Returns true with Cancel set, so nothing is saved in the demo
                                // version.
                                return true;
                            }
                            
                            // A path is needed both for a generated package and for an explicit
                            // "save as". A caller-supplied newZipxPath skips the dialog, and in
                            // that case the geo variable is removed.
                            if (fileGenerated || saveAs)
                            {
                                if (newZipxPath.IsNull())
                                {
                                    SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog()
                                    {
                                        Filter = "Dokumenty programu Legislator (*.zipx)|*.zipx",
                                        Title = "Zapisz akt prawny",
                                        DefaultExt = "*.zipx",

                                    };
                                    // Suggests the command-line preferred path when that file
                                    // exists, and otherwise the name built from the document's
                                    // type, number and date.
                                    sfd.FileName = legislatorInfo.CommandLineFilePath.FileExists() ? c.ApiController.GetCommandLinePrefferedFilePath(legislatorInfo.CommandLineFilePath) : GetDefaultNameOfDocument(Doc);
                                    using (SaveFileDialog sf = sfd)
                                    {
                                        WaitForm.Hide();
                                        if (sf.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                                        {
                                            // Any existing file at the chosen path is deleted
                                            // first, so the package is written fresh rather than
                                            // merged into an old archive.
                                            if (sf.FileName.FileExists()) sf.FileName.FileDelete();
                                            legislatorInfo.ZipxFilePath = sf.FileName;
                                        }
                                        else
                                            return false;
                                    }
                                }
                                else
                                {
                                    legislatorInfo.ZipxFilePath = newZipxPath;
                                    RemoveGeoVariable(Doc);
                                }

                                // Only the package's file name is used for the .docx name.
                                zipxName = new FileInfo(legislatorInfo.ZipxFilePath).Name;
                                // A generated package keeps its working directory and only renames
                                // the .docx after the zipx name. For example, "akt.zipx" becomes
                                // "<dir>\akt.zipx.docx".
                                if (fileGenerated)
                                {
                                    docxFileInfo = new FileInfo(legislatorInfo.DocxFilePath);
                                    string dir = docxFileInfo.DirectoryName;
                                    // DocxTempDirectory records the directory the .docx stays in.
                                    legislatorInfo.DocxTempDirectory = dir;
                                    string newDocx = Path.Combine(dir, zipxName + ".docx");
                                    legislatorInfo.DocxFilePath = newDocx;
                                }
                                else
                                {
                                    // For "save as" of an existing package, the .docx moves into a
                                    // new sibling directory with a generated id. This keeps it
                                    // apart from the previous package's working files.
                                    docxFileInfo = new FileInfo(legislatorInfo.DocxFilePath);
                                    // A new id directory is created beside the current one. For
                                    // example, "<parent>\<id>\akt.zipx.docx".
                                    string dir = Path.Combine(docxFileInfo.Directory.Parent.FullName, string.Empty.GenerateId());
                                    new DirectoryInfo(dir).Create();
                                    string newDocx = Path.Combine(dir, zipxName + ".docx");
                                    legislatorInfo.DocxFilePath = newDocx;
                                }

                                // The wait form is shown again after the dialog, except when the
                                // path was supplied.
                                if (newZipxPath == null)
                                {
                                    WaitForm.Show("Trwa zapisywanie dokumentu…");
                                }
                            }
                            // Legislator info is written into the document only while it is
                            // unprotected. Writing it into a protected document is skipped.
                            if (Doc.ProtectionType == WdProtectionType.wdNoProtection)
                            {
                                c.SetLegislatorInfo(Doc, legislatorInfo);
                            }
                            // SaveAs takes the path as an object passed by ref.
                            var documentPath = (object)legislatorInfo.DocxFilePath;

                            Doc.SaveAs(ref documentPath, ref missingType, ref missingType, ref missingType,
                            ref backup, ref missingType, ref missingType, ref missingType, ref missingType,
                            ref missingType, ref missingType, ref missingType, ref missingType, ref missingType,
                            ref missingType, ref missingType);
                            // OnDocumentSaved runs only after Word has written the .docx, so the
                            // package is built from the file now on disk.
                            c.OnDocumentSaved(legislatorInfo, attributes, autoSave, addToMruList);
                            // Removed only after SaveAs, so the .docx just written still holds the
                            // variable.
                            RemoveGeoVariable(Doc);
                        }
                    }
                }
                IsDocumentSaving = false;
                return true;
            }
            finally
            {
                // With hideWaitForm false, the wait form stays for the caller to close.
                if(hideWaitForm)
                WaitForm.Hide();
                IsDocumentSaving = false;
            }
        }

        /// <summary>
        /// Removes only the first geo variable found. Errors are ignored so that saving continues.
        /// </summary>
        private static void RemoveGeoVariable(Document Doc)
        {
            try
            {
                foreach (Variable variable in Doc.Variables)
                {
                    if (variable.Name == WordMain.geoVariableName)
                    {
                        variable.Delete();
                        break;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Pokazuje formularz do metatgagów
        /// </summary>
        /// <returns></returns>
        public static bool SetTemplateMetadata(Document Doc, out XElement template)
        {
            template = null;
            // template is set only by the dialog and stays null otherwise.
            if (AttributesController.SetTemplateMetadataDialog(Doc, out template, null))
            {
                return true;
            }
            return false;
        }

        public static bool SetNewTemplateMetadata(Document Doc, Document fromDocument, out XElement template)
        {
            template = null;
            // fromDocument is passed to the dialog together with the new document.
            if (AttributesController.SetNewTemplateMetadataDialog(Doc, fromDocument, out template, null))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Saves a copy as a new template file under the user templates folder with a generated id.
        /// Existing template info is reused, looked up by the old template id, or created blank.
        /// </summary>
        public static bool SaveAsTemplate(Document doc)
        {
            string id = string.Empty.GenerateId();
            string fileName = Path.Combine(LegislatorUtils.LegislatorUserTemplatesPath, "szablon" + id + ".docx");
            ILegislatorInfoController c = new LegislatorInfoControllerImp(LegislatorInfoController.ApiController);
            LegislatorInfo oldInfo = c.GetLegislatorInfo(doc);
            LegislatorInfo legislatorInfo = new LegislatorInfo()
            {
                IsTemplate = true,
                DocxFilePath = fileName,
                ZipxFilePath = "",
                TemplateId = id,
            };
            // This requires GetLegislatorInfo to return an object for this document.
            if (oldInfo.TemplateInfo.IsNotNull())
            {
                legislatorInfo.TemplateInfo = oldInfo.TemplateInfo;
            }
            else if (oldInfo.TemplateId.IsNotNullOrEmpty())
            {
                var shortxml = LegislatorTemplateInfo.GetAll(LegislatorUtils.LegislatorTemplatesXMLFilePath);
                if (shortxml.IsNotNull())
                {
                    // FirstOrDefault leaves TemplateInfo null when no entry has the old id, and
                    // the blank info below is used instead.
                    legislatorInfo.TemplateInfo = shortxml.Where(x => x.Id == oldInfo.TemplateId).FirstOrDefault();
                }
            }
            if (legislatorInfo.TemplateInfo.IsNull())
            {
                legislatorInfo.TemplateInfo = new LegislatorTemplateInfo()
                {
                    Author = Environment.UserName,
                    Id = id,
                    CreateDate = DateTime.Now,
                    Category = string.Empty,
                    Description = string.Empty,
                    Favourite = false,
                    ShortDescription = string.Empty,
                    Predefined = false,
                    Type = string.Empty,
                    ModifiedBy = Environment.UserName,
                    ModifiedDate = DateTime.Now,
                    Name = string.Empty
                };
            }
            
            legislatorInfo.TemplateInfo.NewTemplateFileName = fileName;
            // The info is written without saving, because the SaveAs below does the only write.
            c.SetLegislatorInfo(doc, legislatorInfo, false); //ustawienie nowego info o szablonie bez zapisu
            object missingType = Missing.Value;
            object backup = false;
            var documentPath = (object)fileName;
            // After SaveAs, the open document refers to the new template file.
            doc.SaveAs(ref documentPath, ref missingType, ref missingType, ref missingType,
                ref backup, ref missingType, ref missingType, ref missingType, ref missingType,
                ref missingType, ref missingType, ref missingType, ref missingType, ref missingType,
                ref missingType, ref missingType);
            // True whenever SaveAs returns without throwing.
            return legislatorInfo != null;
        }

        public bool SerializeTree(Document doc, ITreeElem<IDocumentElement> tree)
        {
            // Writes the given tree into the document.
            return _treeSerializer.SerializeTree(doc, tree);
        }

        public bool DeserializeTree(Document doc)
        {
            // The tree field goes by ref, so deserialisation can replace Tree.
            return _treeSerializer.DeserializeTree(doc, ref _wordMainTree);
        }
        #endregion "serialization}

    }
}
