/*
 * Declares how XML is produced for a document: one call extracts XML from the Word document's zipx
 * into a directory, and four build calls write document XML, either plain or in the ENadzor form.
 * The interface declares no properties, so each build call receives the tree, attributes,
 * sections, paragraph count and legislator info it needs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CommonShared.Extensions;
using LegislatorWord.Common.Configuration;
using LegislatorWord.Configuration;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.ENadzorDocument;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using LegislatorWord.Templates;
using LegislatorWord.Xml;
using System.Xml.Linq;
namespace LegislatorWord.Document.Main.Providers
{
    /// <summary>
    /// Extracts XML from a document's zipx into xmlDirectoryMain. The bool reports success.
    /// </summary>
    public interface IDocumentXmlManager
    {
        bool GetXmlFromZipx(Microsoft.Office.Interop.Word.Document doc, string xmlDirectoryMain);
        /// <summary>
        /// Reports its results through out parameters: the main XML path, the attachment file list
        /// and the formatting XML path. The formatting path must be assigned even when
        /// createFormattingXml is false.
        /// </summary>
        string CreateXML(string xmlDirectoryMain, ITreeElem<IDocumentElement> tree, List<IDocGroupAttribute> attributes, List<IWordSection> sections, out string xmlFilePath, out List<string> attachmentsFiles, int paragaraphsCount, LegislatorInfo legislatorInfo, IDocTableElement documentFirstTable, bool createFormattingXml, out string formattingXmlFilePath);
        /// <summary>
        /// Unlike the overload above, it returns no main file path or attachment list; only the
        /// formatting XML path comes back.
        /// </summary>
        void CreateXML(string xmlDirectory, List<IDocGroupAttribute> attributes, List<IWordSection> sections, int paragraphsCount, LegislatorInfo legislatorInfo, ITreeElem<IDocumentElement> tree, IDocTableElement documentFirstTable, bool createFormattingXml, out string formattingXmlFilePath);
        /// <summary>
        /// ENadzor counterpart of the void overload. It takes an ENadzorDokument in place of the
        /// first-table element.
        /// </summary>
        void CreateXML_ENadzor(string xmlDirectory, List<IDocGroupAttribute> attributes, List<IWordSection> sections, int paragraphsCount, LegislatorInfo legislatorInfo, ITreeElem<IDocumentElement> tree, bool createFormattingXml, out string formattingXmlFilePath, ENadzorDokument doc);
        /// <summary>
        /// ENadzor counterpart of the string-returning overload, with the same out parameters.
        /// </summary>
        string CreateXML_ENadzor(string xmlDirectoryMain, ITreeElem<IDocumentElement> tree, List<IDocGroupAttribute> attributes, List<IWordSection> sections, out string xmlFilePath, out List<string> attachmentsFiles, int paragaraphsCount, LegislatorInfo legislatorInfo, bool createFormattingXml, out string formattingXmlFilePath, ENadzorDokument doc);
    }
}
