/*
 * Reads and writes attribute values kept in tagged Word content controls, driving Word through
 * COM. GetFieldsOfDocument turns each content control whose tag carries the attr_field_ prefix
 * into a DocumentField. GetAttributesOfDocument matches those fields against the attribute
 * catalogue, and CreateDocumentWithAttributes writes values back into them.
 * GetAttributesOfTemplate and CreateDocumentWithAttributes start their own hidden Word instance
 * and hand it to quitWordApplication on success and on failure. Template file paths come from an
 * XML catalogue, and signature defaults come from SettingsFile.
 */
using VELVENEX.Editor.Plugins.Core.API;
using LegislatorWord.Configuration;
using Ionic.Zip;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Utils;
using LegislatorWord.Templates.Forms;
using Microsoft.Office.Interop.Word;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Application = Microsoft.Office.Interop.Word.Application;

namespace LegislatorWord.Templates
{
    public static class AttributesController
    {
        /// <summary>
        /// Boxed values handed by ref to Word's COM methods: Missing.Value leaves an optional
        /// parameter at Word's default, and no/yes fill boolean slots.
        /// </summary>
        static object missing = System.Reflection.Missing.Value;
        static object no = false;
        static object yes = true;

        /// <summary>
        /// Tags are lower-cased before parsing, so this prefix and the postfix must stay lower case
        /// for the Contains and Replace calls in GetFieldsOfDocument to find and strip them.
        /// </summary>
        public const string variablePrefix = "attr_field_";
        public const string userVariablePostfix = "_user";

        /// <summary>
        /// Opens the template hidden in a fresh Word instance (the twelfth Open argument, Visible,
        /// is false) and reads its attributes. When asked, it fills empty signature attributes from
        /// the user settings for the detected document type. Any failure quits Word and is rethrown
        /// wrapped with the method name.
        /// </summary>
        public static List<IDocGroupAttribute> GetAttributesOfTemplate(string templatePath, out string documentType, bool getDefaultSignatureAttributes)
        {
            documentType = null;
            Application wordApp = new Application();
            try
            {
                List<IDocGroupAttribute> docAttrValues = new List<IDocGroupAttribute>();
                Document doc = wordApp.Documents.Open(templatePath, ref missing, ref missing, ref no, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, false, ref missing);

                docAttrValues = GetAttributesOfDocument(doc, out documentType);

                // Signature defaults apply only when a document type field was found. Example:
                // podpis_imie is empty in the template and the settings entry for the type holds
                // PODPIS_IMIE="v", so podpis_imie gets v, while a podpis_funkcja that already has
                // a value is left alone.
                if (documentType.IsNotNullOrEmpty() && docAttrValues.IsNotNull() && getDefaultSignatureAttributes)
                {
                    IDocGroupAttribute podpis_funkcja = null;
                    IDocGroupAttribute podpis_imie = null;
                    IDocGroupAttribute podpis_nazwisko = null;
                    foreach (IDocGroupAttribute attr in docAttrValues)
                    {
                        if (attr.Symbol == "podpis_funkcja")
                        {
                            podpis_funkcja = attr;
                        }
                        else if (attr.Symbol == "podpis_imie")
                        {
                            podpis_imie = attr;
                        }
                        else if (attr.Symbol == "podpis_nazwisko")
                        {
                            podpis_nazwisko = attr;
                        }
                    }

                    // The settings file is read only when at least one signature attribute that is
                    // present is still empty.
                    if ((podpis_funkcja != null && podpis_funkcja.ValueFromTemplate.IsNullOrEmpty()) ||
                        (podpis_imie != null && podpis_imie.ValueFromTemplate.IsNullOrEmpty()) ||
                        (podpis_nazwisko != null && podpis_nazwisko.ValueFromTemplate.IsNullOrEmpty()))
                    {
                        //Pbieranie dostpych wartoci dla typu dokumentu z pliku
                        List<UserDocumentTypeSettings> listOfDocSettings = SettingsFile.GetDocumentTypeSettings();

                        // The first settings entry whose symbol equals the document type is used,
                        // then the loop stops. Settings keys are matched against upper-case
                        // literals, attribute symbols against lower-case ones.
                        foreach (UserDocumentTypeSettings docSettings in listOfDocSettings)
                        {
                            if (docSettings.DocumentTypeSymbol == documentType)
                            {
                                foreach (StructureElementValue structElem in docSettings.StructureElementValues)
                                {
                                    if (structElem.StructureElementSymbol == "PODPIS_IMIE")
                                    {
                                        if (podpis_imie != null && podpis_imie.ValueFromTemplate.IsNullOrEmpty())
                                        {
                                            podpis_imie.ValueFromTemplate = structElem.Value;
                                        }
                                    }
                                    else if (structElem.StructureElementSymbol == "PODPIS_NAZWISKO")
                                    {
                                        if (podpis_nazwisko != null && podpis_nazwisko.ValueFromTemplate.IsNullOrEmpty())
                                        {
                                            podpis_nazwisko.ValueFromTemplate = structElem.Value;
                                        }
                                    }
                                    else if (structElem.StructureElementSymbol == "PODPIS_FUNKCJA" &&
                                        podpis_funkcja != null && podpis_funkcja.ValueFromTemplate.IsNullOrEmpty())
                                    {
                                        podpis_funkcja.ValueFromTemplate = structElem.Value;
                                    }
                                }
                                break;
                            }
                        }
                    }
                }

                // Closing without saving leaves the template file untouched.
                doc.Close(false);
                quitWordApplication(wordApp);
                return docAttrValues;

            }
            catch (Exception ex)
            {
                quitWordApplication(wordApp);
                throw new Exception("GetAttributesOfTemplate: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Pairs each leaf catalogue attribute (one with no children) with the first field whose
        /// symbol equals the attribute symbol in lower case. It returns copies in catalogue order,
        /// each carrying the field text as ValueFromTemplate, and that value is null while
        /// placeholder text shows. Attributes with no matching field are left out. documentType
        /// comes from a matched attribute flagged DocumentTypeAttribute; if several match, the last
        /// in catalogue order wins.
        /// </summary>
        public static List<IDocGroupAttribute> GetAttributesOfDocument(Document doc, out string documentType)
        {
            documentType = null;
            try
            {
                List<IDocGroupAttribute> docAttrValues = new List<IDocGroupAttribute>();
                List<IDocGroupAttribute> availableAttributes = Attributes.LoadAllAttributes();
                List<DocumentField> docFields = GetFieldsOfDocument(doc);

                foreach (IDocGroupAttribute attr in availableAttributes)
                {
                    foreach (DocumentField field in docFields)
                    {
                        if (field.Symbol == attr.Symbol.ToLower() && attr.Childs.Count == 0)
                        {
                            docAttrValues.Add(new DocGroupAttribute(attr.ID, attr.Name, attr.Symbol, attr.Type) { ValueFromTemplate = Convert.ToString(field.Value) });
                            // Both branches stop the inner search after the first match; the
                            // document type branch only records the value first.
                            if (attr.DocumentTypeAttribute)
                            {
                                documentType = field.Value;
                                break;
                            }
                            break;
                        }
                    }
                }
                return docAttrValues;
            }
            catch (Exception ex)
            {
                throw new Exception("GetAttributesOfDocument: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Builds the document at filePath and opens it hidden. That is a copy of the template, or
        /// the file already at filePath when importFromOpenOffice is set; with no template, a new
        /// blank document is saved there. Each attribute with a value is written into the first
        /// field with its symbol, and the legislator info is set before saving. Returns true, or
        /// quits Word and throws a wrapped exception.
        /// </summary>
        public static bool CreateDocumentWithAttributes(bool importFromOpenOffice, string filePath, List<IDocGroupAttribute> attributes, string templatePath, LegislatorInfo info)
        {
            Application wordApp = new Application();
            Document doc = null;

            try
            {
                if (templatePath.IsNotNullOrEmpty())
                {
                    if (!importFromOpenOffice)
                        templatePath.FileCopy(filePath);

                    doc = wordApp.Documents.Open(filePath, ref missing, ref no, ref no, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref no, ref missing, ref missing, ref missing, ref missing);
                }
                else
                {
                    doc = wordApp.Documents.Add(ref missing, ref missing, ref missing, ref no);
                    doc.SaveAs(filePath, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, System.Type.Missing);
                }

                if (attributes.IsNotNull() && attributes.Count > 0)
                {
                    // Fields are read once up front, so tags renamed below are not re-read during
                    // this loop.
                    List<DocumentField> docFields = GetFieldsOfDocument(doc);
                    foreach (IDocGroupAttribute attr in attributes)
                    {
                        if (!string.IsNullOrEmpty(attr.ValueFromTemplate))
                        {
                            foreach (DocumentField field in docFields)
                            {
                                try
                                {
                                    if (field.Symbol == attr.Symbol.ToLower())
                                    {
                                        // Appending the postfix to the symbol inside the tag makes
                                        // later GetFieldsOfDocument calls report CreatedByUser,
                                        // e.g. attr_field_podpis_imie becomes
                                        // attr_field_podpis_imie_user; fields already carrying it
                                        // are not renamed again.
                                        if (!field.CreatedByUser)
                                        {
                                            field.Field.Tag = field.Field.Tag.Replace(field.Symbol, field.Symbol + userVariablePostfix);
                                        }
                                        // Only the first matching field gets the value, and an
                                        // error on one field is swallowed so the remaining
                                        // attributes are still written.
                                        field.Field.Range.Text = attr.ValueFromTemplate;
                                        break;
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }

                // set info about legislator
                if (info != null)
                {
                    // Runs before Save, so whatever the controller changes in the document is
                    // saved with it; the controller is disposed right after.
                    using (var controller = new LegislatorInfoControllerImp(LegislatorInfoController.ApiController))
                    {
                        controller.SetLegislatorInfo(doc, info);
                    }
                }

                doc.Save();
                doc.Close(false);
                quitWordApplication(wordApp);
                return true;
            }
            catch (Exception ex)
            {
                quitWordApplication(wordApp);
                throw new Exception("CreateDocumentWithAttributes: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Yields one DocumentField per content control whose tag has a space-separated item
        /// containing the prefix; only the first such item counts. The prefix and user postfix are
        /// stripped from the lower-cased item to get the symbol. Example: tag
        /// "Attr_Field_Podpis_Imie_User" gives symbol podpis_imie with CreatedByUser true. Controls
        /// with a null tag are skipped.
        /// </summary>
        public static List<DocumentField> GetFieldsOfDocument(Document doc)
        {
            List<DocumentField> docFields = new List<DocumentField>();
            foreach (ContentControl cc in doc.ContentControls)
            {
                if (!cc.Tag.IsNull())
                {
                    string tag = cc.Tag.ToLower();
                    var items = tag.Split(' ');
                    foreach (var item in items)
                    {
                        tag = item;
                        if (tag.Contains(variablePrefix.ToLower()))
                        {
                            bool createdByUser = false;
                            tag = tag.Replace(variablePrefix, "");
                            createdByUser = tag.Contains(userVariablePostfix);
                            tag = tag.Replace(userVariablePostfix, "");

                            string value = cc.Range.Text;
                            if (cc.ShowingPlaceholderText)
                                value = null;

                            docFields.Add(new DocumentField(tag, value, cc, createdByUser));
                            break;
                        }
                    }
                }
            }
            return docFields;
        }

        /// <summary>
        /// Forwards to the metadata dialog with no source document.
        /// </summary>
        public static bool SetTemplateMetadataDialog(Document doc, out XElement template, System.Windows.Forms.IWin32Window parent)
        {
            return frmTemplateMetadataDialog.SetTemplateMetadataDialog(doc, null, out template, parent);
        }

        /// <summary>
        /// Same dialog, with fromDocument passed as the source document.
        /// </summary>
        public static bool SetNewTemplateMetadataDialog(Document doc, Document fromDocument, out XElement template, System.Windows.Forms.IWin32Window parent)
        {
            return frmTemplateMetadataDialog.SetTemplateMetadataDialog(doc, fromDocument, out template, parent);
        }

        /// <summary>
        /// Opens filePath visibly in a new Word instance (Visible is the twelfth Open argument) and
        /// shows the metadata dialog; the document is saved only when the dialog reports success.
        /// The finally block quits Word when closeApp is set, otherwise makes it visible and leaves
        /// it running, even if the dialog threw.
        /// </summary>
        public static bool SetTemplateMetadataDialog(string filePath, bool closeDocument, bool closeApp, out XElement template, System.Windows.Forms.IWin32Window parent)
        {
            Application wordApp = new Application();
            try
            {
                Document doc = wordApp.Documents.Open(filePath, ref missing, ref missing, ref no, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref yes);

                bool successfulSaved = frmTemplateMetadataDialog.SetTemplateMetadataDialog(doc, null, out template, parent);
                if (successfulSaved)
                {
                    doc.Save();
                }
                if (closeDocument)
                {
                    doc.Close(false);
                }
                return successfulSaved;
            }
            finally
            {
                if (closeApp)
                {
                    quitWordApplication(wordApp);
                }
                else
                {
                    wordApp.Visible = true;
                }
            }
        }


        /// <summary>
        /// Works like the path overload but on a document that is already open, using its own Word
        /// instance. With closeApp set, that instance and any other documents open in it are quit
        /// without saving.
        /// </summary>
        public static bool SetTemplateMetadataDialog2(Document doc, bool closeDocument, bool closeApp, out XElement template, System.Windows.Forms.IWin32Window parent)
        {
            Application app = doc.Application;
            try
            {
                bool successfulSaved = frmTemplateMetadataDialog.SetTemplateMetadataDialog(doc, null, out template, parent);
                if (successfulSaved)
                {
                    doc.Save();
                }
                if (closeDocument)
                {
                    doc.Close(false);
                }
                return successfulSaved;
            }
            finally
            {
                if (closeApp)
                {
                    quitWordApplication(app);
                }
                else
                {
                    app.Visible = true;
                }
            }
        }

        /// <summary>
        /// Returns the first legislator info found among the file's customXml xml parts, taking the
        /// first item whose root element is in NAMESPACE. Returns null when no item matches or the
        /// archive yields no items.
        /// </summary>
        public static LegislatorInfo GetCustomXml(string filePath)
        {
            //Get Legislator Info From CustomXML File In Document
            ArchiveItem[] archiveItems = LegislatorInfoController.ApiController.GetFilesFromArchive(filePath, "customXml", "xml");

            if (archiveItems.IsNotNull())
            {
                foreach (ArchiveItem item in archiveItems)
                {
                    XElement xElem = item.FileData.ToXElement();
                    if (xElem != null && xElem.Name.NamespaceName == LegislatorInfoController.NAMESPACE)
                    {
                        return new LegislatorInfo().LoadXml(xElem);
                    }
                }
            }
            return null;
        }

        public static string GetTemplatePath(string templateId)
        {
            try
            {
                string path = LegislatorUtils.LegislatorTemplatesXMLFilePath;
                XDocument doc = XDocument.Load(path);
                // The catalogue holds a templates element in NAMESPACE with Id elements whose
                // sibling FileName names the file. Example: an Id equal to templateId next to
                // FileName a.dotx gives the templates directory joined with a.dotx.
                XElement templatesXElem = doc.Descendants().Where(x => x.Name == XName.Get("templates", LegislatorInfoController.NAMESPACE)).FirstOrDefault();
                XElement templateIdValue = templatesXElem.Descendants(XName.Get("Id", LegislatorInfoController.NAMESPACE)).Where(v => v.Value != null && v.Value == templateId).FirstOrDefault();
                if (templateIdValue != null)
                {
                    string fileName = templateIdValue.Parent.Element(XName.Get("FileName", LegislatorInfoController.NAMESPACE)).Value;
                    return Path.Combine(LegislatorUtils.LegislatorTemplatesPath, fileName);
                }
            }
            catch
            { }
            // An unknown id returns null, and so does any failure, such as a missing catalogue, no
            // templates element or an Id without FileName.
            return null;
        }

        /// <summary>
        /// Quits Word without saving, releases the COM reference and forces a garbage collection so
        /// the Word process can exit; it always returns null.
        /// </summary>
        private static Application quitWordApplication(Application app)
        {
            app.Quit(false, ref missing, ref missing);

            if (null != app)
                System.Runtime.InteropServices.Marshal.ReleaseComObject(app);

            app = null;

            GC.Collect();
            return app;
        }
    }

    /// <summary>
    /// Links a parsed symbol to its content control: Value is the control's text, or null while
    /// placeholder text shows, and CreatedByUser tells whether the tag carried the user postfix.
    /// </summary>
    public class DocumentField
    {
        public string Symbol { get; set; }
        public string Value { get; set; }
        /// <summary>
        /// Kept so callers can rewrite the control's tag and text, as CreateDocumentWithAttributes
        /// does.
        /// </summary>
        public ContentControl Field { get; set; }
        public bool CreatedByUser { get; set; }

        private DocumentField()
        { }

        public DocumentField(string symbol, string value)
            : this()
        {
            this.Symbol = symbol;
            this.Value = value;
        }

        public DocumentField(string symbol, string value, ContentControl f, bool createdByUser)
            : this(symbol, value)
        {
            this.Field = f;
            this.CreatedByUser = createdByUser;
        }
    }
}
