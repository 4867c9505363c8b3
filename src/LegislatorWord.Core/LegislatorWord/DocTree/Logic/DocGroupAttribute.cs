/*
 * Describes one attribute definition: its ID, name and symbol, its value type, flags about
 * templates and documents, and its place in a parent/child hierarchy of attributes. Every
 * constructor ends up running the (id, name, symbol) constructor. So Childs, GroupNames and
 * XmlConfigs always start as empty lists, Type starts as text and ValueFromTemplate as an empty
 * string, before the more specific constructors add their own values. GetMainChildAttribute and
 * IsChildOfAttribute read the Childs lists to find a flagged child or to test descent at any
 * depth.
 */
using LegislatorWord.DocTree.Logic.Paragraph;

using Microsoft.Office.Interop.Word;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LegislatorWord.DocTree.Logic
{
    [Serializable]
    public class DocGroupAttribute : IDocGroupAttribute
    {
        public List<IXmlConfig> XmlConfigs { get; set; }

        public int ID { get; set; }
        /// <summary>
        /// Range and Paragraphs are marked XmlIgnore, so XmlSerializer leaves them out of any XML
        /// output.
        /// </summary>
        [XmlIgnore]
        public Range Range { get; set; }

        public bool RootAttribute { get; set; }
        public string EmptyTextDescription { get; set; }
        public bool ClearAttributeInCreatingTemplate { get; set; }

        public bool DocumentTypeAttribute { get; set; }

        public bool AttributeForAllDocuments { get; set; }

        public bool OnlyElementAttribute { get; set; }

        public string ValueFromTemplate { get; set; }

        public string Name { get; set; }

        public string Symbol { get; set; }

        [Serializable]
        public enum AttributeType
        {
            text = 0,
            integer = 1,
            date = 2,
            memo = 3,
            dateAsDescription = 4
        }

        public AttributeType Type { get; set; }

        public bool RequiredInDocumentType { get; set; }

        public bool RequiredInEmptyDocument { get; set; }

        public bool MainChildAttribute { get; set; }

        public IDocGroupAttribute Parent { get; set; }
        /// <summary>
        /// Holds direct children only; IsChildOfAttribute walks these lists recursively to reach
        /// deeper levels.
        /// </summary>
        public List<IDocGroupAttribute> Childs { get; set; }

        public string ParentSymbol { get; set; }

        public int Multiple { get; set; }

        public string ValueInDocument { get; set; }

        /// <summary>
        /// Set only by the copy constructor, which keeps a link to the attribute it was built from.
        /// </summary>
        public IDocGroupAttribute SourceAttribute { get; set; }

        [XmlIgnore]
        public List<IWordParagraph> Paragraphs { get; set; }

        public List<string> GroupNames { get; set; }

        /// <summary>
        /// Copies ID, Name, Symbol and Type from the source, but none of its flags or children. The
        /// chained constructor has already created XmlConfigs, so the assignment here gives a
        /// second fresh empty list.
        /// </summary>
        public DocGroupAttribute(IDocGroupAttribute sourceAttr) : this(sourceAttr.ID, sourceAttr.Name, sourceAttr.Symbol, sourceAttr.Type)
        {
            this.SourceAttribute = sourceAttr;
            XmlConfigs = new List<IXmlConfig>();
        }

        /// <summary>
        /// Start of every constructor chain; flags not named here, such as RequiredInEmptyDocument
        /// or DocumentTypeAttribute, stay false until a longer overload sets them.
        /// </summary>
        public DocGroupAttribute(int id, string name, string symbol)
        {
            this.Name = name;
            this.Symbol = symbol;
            GroupNames = new List<string>();
            this.Type = AttributeType.text;
            this.Childs = new List<IDocGroupAttribute>();
            this.ClearAttributeInCreatingTemplate = false;
            this.ID = id;
            this.XmlConfigs = new List<IXmlConfig>();
            this.ValueFromTemplate = "";
        }

        public DocGroupAttribute(int id, string name, string symbol, bool attrForAllDocuments, bool documentTypeAttribute) : this(id, name, symbol)
        {
            this.AttributeForAllDocuments = attrForAllDocuments;
            this.DocumentTypeAttribute = documentTypeAttribute;
        }

        /// <summary>
        /// Chains through the five-argument overload, so AttributeForAllDocuments and
        /// RequiredInEmptyDocument are set before the template-clearing flag and the empty-text
        /// description.
        /// </summary>
        public DocGroupAttribute(int id, bool attrForAllDocuments, string name, string symbol, bool requiredInEmptyDocument, bool clearInCreatingTemplate, string emptyTextDescription) : this(id, attrForAllDocuments, name, symbol, requiredInEmptyDocument)
        {
            this.ClearAttributeInCreatingTemplate = clearInCreatingTemplate;
            this.EmptyTextDescription = emptyTextDescription;
        }

        public DocGroupAttribute(int id, bool attrForAllDocuments, string name, string symbol, bool requiredInEmptyDocument) : this(id, name, symbol)
        {
            this.AttributeForAllDocuments = attrForAllDocuments;
            this.RequiredInEmptyDocument = requiredInEmptyDocument;
        }

        public DocGroupAttribute(int id, bool attrForAllDocuments, string name, string symbol, bool requiredInEmptyDocument, string emptyTextDescription) : this(id, attrForAllDocuments, name, symbol, requiredInEmptyDocument)
        {
            this.EmptyTextDescription = emptyTextDescription;
        }

        public DocGroupAttribute(int id, string name, string symbol, AttributeType type) : this(id, name, symbol)
        {
            this.Type = type;
        }

        public DocGroupAttribute(int id, string name, string symbol, AttributeType type, bool attrForAllDocuments, bool documentTypeAttribute) : this(id, name, symbol, attrForAllDocuments, documentTypeAttribute)
        {
            this.Type = type;
        }

        public DocGroupAttribute(int id, bool attrForAllDocuments, string name, string symbol, AttributeType type, bool requiredInEmptyDocument) : this(id, attrForAllDocuments, name, symbol, requiredInEmptyDocument)
        {
            this.Type = type;
        }

        /// <summary>
        /// Chains to the untyped five-argument overload and sets Type itself afterwards. It ends in
        /// the same state as the typed overload followed by the two extra values.
        /// </summary>
        public DocGroupAttribute(int id, bool attrForAllDocuments, string name, string symbol, AttributeType type, bool requiredInEmptyDocument, bool clearInCreatingTemplate, string emptyTextDescription) : this(id, attrForAllDocuments, name, symbol, requiredInEmptyDocument)
        {
            this.Type = type;
            this.ClearAttributeInCreatingTemplate = clearInCreatingTemplate;
            this.EmptyTextDescription = emptyTextDescription;
        }

        /// <summary>
        /// Only this constructor and the two that chain to it create the Paragraphs list. An
        /// attribute built any other way has a null Paragraphs until it is assigned.
        /// </summary>
        public DocGroupAttribute(int id, string name, string symbol, string parentSymbol) : this(id, name, symbol)
        {
            this.ParentSymbol = parentSymbol;
            this.Paragraphs = new List<IWordParagraph>();
        }

        public DocGroupAttribute(int id, string name, string symbol, string parentSymbol, bool clearInCreatingTemplate, string emptyTextDescription) : this(id, name, symbol, parentSymbol)
        {
            this.ClearAttributeInCreatingTemplate = clearInCreatingTemplate;
            this.EmptyTextDescription = emptyTextDescription;
        }

        public DocGroupAttribute(int id, string name, string symbol, string parentSymbol, bool mainChildAttribute) : this(id, name, symbol, parentSymbol)
        {
            this.MainChildAttribute = mainChildAttribute;
        }

        /// <summary>
        /// Returns the first direct child, in Childs order, whose MainChildAttribute flag is set.
        /// Grandchildren are not searched, and an attribute with no flagged child yields null.
        /// </summary>
        public IDocGroupAttribute GetMainChildAttribute()
        {
            foreach (var item in this.Childs)
            {
                if (item.MainChildAttribute)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Depth-first search. It returns true when this attribute is in parent's Childs; otherwise
        /// it repeats the test with each child as the parent, so any deeper descendant also counts.
        /// Example: with A → B → C, C.IsChildOfAttribute(A) finds no C in A.Childs, recurses into
        /// B, finds C in B.Childs and returns true.
        /// </summary>
        public bool IsChildOfAttribute(IDocGroupAttribute parent)
        {
            if (parent.Childs.Contains(this))
            {
                return true;
            }
            else
            {
                foreach (var item in parent.Childs)
                {
                    if (this.IsChildOfAttribute(item))
                    {
                        return true;
                    }
                }
                return false;
            }
        }
    }
}
