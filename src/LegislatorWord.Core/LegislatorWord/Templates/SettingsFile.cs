/*
 * Stores per-document-type default values in an XML file under the temp directory and reads them
 * back. The file holds one DocumentType root whose child elements are named after document types
 * and carry one attribute per structure element, e.g. <DocumentType><ABC
 * PODPIS_IMIE="v"/></DocumentType>. GetDocumentTypeSettings creates or resets the file when it is
 * missing or unreadable, and SaveDocumentTypeSettings updates a single attribute in place.
 */
using LegislatorWord.Configuration;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace LegislatorWord.Templates
{
    public static class SettingsFile
    {
        public static string DEFAULT_DIRECTORY_NAME = "SOLMEREN_EDYTOR";
        public static string DEFAULT_FILE_NAME = "SOLMEREN_EDYTOR.USERData.conf";
        public static string DEFAULT_FILE_NAME_TEMP_FOR_SOLMEREN = "SOLMEREN_EDYTOR.USER_OF_SOLMEREN.conf";
        public static string DEFAULT_TEMP_DIRECTORY { get { return Path.Combine(Path.GetTempPath(), DEFAULT_DIRECTORY_NAME); } }

        public static string DEFAULT_DIRECTORY
        {
            get
            {
                // The directory name is nested twice under the temp path. CreateDirectory also
                // makes the outer folder, and the check runs on every access, so reading any of
                // the path properties creates the folder if needed.
                string dir = Path.Combine(DEFAULT_TEMP_DIRECTORY, DEFAULT_DIRECTORY_NAME);
                if (!Directory.Exists(dir))
                    Directory.CreateDirectory(dir);
                return dir;
            }
        }
        public static string DEFAULT_FILE_PATH { get { return Path.Combine(DEFAULT_DIRECTORY, DEFAULT_FILE_NAME); } }
        public static string DEFAULT_FILE_PATH_TEMP_SOLMEREN { get { return Path.Combine(DEFAULT_DIRECTORY, DEFAULT_FILE_NAME_TEMP_FOR_SOLMEREN); } }
        public static string DOCUMENT_TYPE_NAME = "DocumentType";

        /// <summary>
        /// Returns one settings entry per descendant of the first DocumentType element, with each
        /// of its attributes as a structure element value in document order. A missing file is
        /// created with an empty root and gives an empty list.
        /// </summary>
        public static List<UserDocumentTypeSettings> GetDocumentTypeSettings()
        {
            List<UserDocumentTypeSettings> docTypeSettings = new List<UserDocumentTypeSettings>();
            string path = SettingsFile.DEFAULT_FILE_PATH;
            try
            {
                if (!File.Exists(path))
                {
                    FileStream fs = File.Create(path);
                    fs.Close();
                    XElement docType = new XElement(DOCUMENT_TYPE_NAME);

                    docType.Save(path);
                }
                else
                {
                    XElement xelement = XElement.Load(path);
                    if (xelement != null)
                    {
                        // The root itself is included, so DocumentType is found whether it is the
                        // root or nested below it.
                        var docTypes = xelement.DescendantsAndSelf().Where(xe => xe.Name.LocalName == SettingsFile.DOCUMENT_TYPE_NAME);

                        if (docTypes.Count() > 0)
                        {
                            foreach (XElement xe in docTypes.First().Descendants())
                            {
                                UserDocumentTypeSettings docType = new UserDocumentTypeSettings(xe.Name.ToString());
                                foreach (XAttribute attr in xe.Attributes())
                                {
                                    string value = attr.Value;

                                    docType.AddStructureElemValue(new StructureElementValue(attr.Name.ToString(), value));
                                }
                                docTypeSettings.Add(docType);
                            }
                        }
                    }
                }
                return docTypeSettings;
            }
            catch
            {
                // On any failure, such as malformed XML, the file is deleted and recreated empty,
                // dropping all stored values; entries collected before the failure are still
                // returned.
                if (File.Exists(path))
                {
                    File.Delete(path);

                    FileStream fs = File.Create(path);
                    fs.Close();
                    XElement docType = new XElement(DOCUMENT_TYPE_NAME);

                    docType.Save(path);
                }
                return docTypeSettings;
            }
        }

        /// <summary>
        /// Sets one value for a document type, adding the type element or attribute as needed. When
        /// the file does not exist it is created holding this value. All
        /// errors are swallowed.
        /// </summary>
        public static void SaveDocumentTypeSettings(string docTypeSymbol, string structureElemSymbol, string structureElemValue)
        {
            // Symbols become XML element and attribute names, so a symbol that is not a valid XML
            // name makes the constructors throw and the value is silently dropped.
            try
            {
                List<UserDocumentTypeSettings> docTypeSettings = new List<UserDocumentTypeSettings>();
                string path = SettingsFile.DEFAULT_FILE_PATH;

                if (!File.Exists(path))
                {
                    FileStream fs = File.Create(path);
                    fs.Close();
                    XElement docType = new XElement(DOCUMENT_TYPE_NAME, new XElement(docTypeSymbol, new XAttribute(structureElemSymbol, structureElemValue)));

                    docType.Save(path);
                }
                else
                {
                    XElement xelement = XElement.Load(path);
                    if (xelement != null)
                    {
                        // If an existing file has no DocumentType element, nothing is added and
                        // the file is saved back unchanged.
                        var docTypes = xelement.DescendantsAndSelf().Where(xe => xe.Name.LocalName == SettingsFile.DOCUMENT_TYPE_NAME);

                        if (docTypes.Count() > 0)
                        {
                            XElement docTypeRoot = docTypes.First();

                            // The type element is searched among all descendants of the root, and
                            // the first match is updated.
                            var specifiedDocType = docTypeRoot.Descendants().Where(xe => xe.Name.LocalName == docTypeSymbol);
                            XElement documentTypeElement = null;
                            if (specifiedDocType.Count() == 0)
                            {
                                documentTypeElement = new XElement(docTypeSymbol);
                                docTypeRoot.Add(documentTypeElement);
                            }
                            else
                            {
                                documentTypeElement = specifiedDocType.First();
                            }

                            // An existing attribute is overwritten, so each structure element
                            // keeps only one value per document type.
                            if (documentTypeElement.Attribute(structureElemSymbol) != null)
                            {
                                documentTypeElement.Attribute(structureElemSymbol).Value = structureElemValue;
                            }
                            else
                            {
                                documentTypeElement.Add(new XAttribute(structureElemSymbol, structureElemValue));
                            }
                        }
                    }
                    xelement.Save(path);
                }
            }
            catch
            {

            }
        }
    }
}
