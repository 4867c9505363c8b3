/*
 * Declares an attribute definition that sits in a hierarchy through Parent and Childs. It carries
 * the Word paragraphs and XML configs tied to it, its value from the template and in the document,
 * and flags for requirement, multiplicity and clearing during template creation.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Microsoft.Office.Interop.Word;

namespace LegislatorWord.DocTree.Logic
{
    public interface IDocGroupAttribute
    {
        List<LegislatorWord.DocTree.Logic.Paragraph.IWordParagraph> Paragraphs { get; set; }

        List<IXmlConfig> XmlConfigs { get; set; }

        IDocGroupAttribute SourceAttribute { get; set; }

        /// <summary>
        /// XmlIgnore keeps the live Word Range out of XML serialization.
        /// </summary>
        [XmlIgnore]
        Range Range { get; set; }

        bool RootAttribute { get; set; }

        string EmptyTextDescription { get; set; }
        bool ClearAttributeInCreatingTemplate { get; set; }

        bool RequiredInEmptyDocument { get; set; }

        bool IsChildOfAttribute(IDocGroupAttribute parent);

        bool MainChildAttribute { get; set; }
        IDocGroupAttribute Parent { get; set; }
        List<IDocGroupAttribute> Childs { get; set; }

        /// <summary>
        /// ParentSymbol names the parent by symbol, alongside the object reference in Parent.
        /// </summary>
        string ParentSymbol { get; set; }
        int Multiple { get; set; }
        bool DocumentTypeAttribute { get; set; }
        bool AttributeForAllDocuments { get; set; }
        string Name { get; set; }
        string Symbol { get; set; }
        bool RequiredInDocumentType { get; set; }
        List<string> GroupNames { get; set; }
        DocGroupAttribute.AttributeType Type { get; set; }
        string ValueFromTemplate { get; set; }
        string ValueInDocument { get; set; }
        bool OnlyElementAttribute { get; set; }
        

        int ID { get; set; }
        /// <summary>
        /// Goes with the MainChildAttribute flag above.
        /// </summary>
        IDocGroupAttribute GetMainChildAttribute();
    }
}
