/*
 * Stores and reads legislator metadata (a LegislatorInfo) for Word documents and keeps the
 * Legislator side in step after a Word save. Reading first checks LegislatorInfoController's list
 * by the document's full path and falls back to the custom XML part in the legislator namespace.
 * Writing replaces that part and records the info in the same list. For a file on disk, writing
 * first tries to overwrite customXml/item1.xml inside the package through the API controller, and
 * only when that fails opens the file in a separately created Word instance, which is quit
 * afterwards. After a save, document attributes are copied into the .zipx file's mark info, and
 * the file is added to a recently-used XML list.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using LegislatorWord.Configuration;
using Microsoft.Office.Interop.Word;
using System.Collections.Generic;
using LegislatorWord.Common.Configuration;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Utils;
using VELVENEX.Editor.Plugins.Core.API;
using VELVENEX.Editor.Word.API;
using LegislatorWord.Common;
using LegislatorWord.Common.WinApi;
using System.Runtime.InteropServices;
using System.Reflection;
using Microsoft.Office.Core;
using LegislatorWord.Common.Xml;

namespace LegislatorWord.Templates
{
    /// <summary>
    /// Serves both the info-controller and zipx-editor-file-service contracts over one
    /// ILegislatorApiController; Dispose holds nothing to release.
    /// </summary>
    public class LegislatorInfoControllerImp : ILegislatorInfoController, IZipxEditorFileService, IDisposable
    {
        private ILegislatorApiController apiController;
        public ILegislatorApiController ApiController { get { return apiController; } }
        /// <summary>
        /// Boxed so it can be passed by ref to the interop methods' optional object parameters,
        /// meaning "use Word's default".
        /// </summary>
        private object missing = Missing.Value;
        /// <summary>
        /// Boxed false passed by ref: AddToRecentFiles in Open and SaveAs, Visible in
        /// Documents.Add.
        /// </summary>
        private object no = false;

        public LegislatorInfoControllerImp(
            ILegislatorApiController apiController
            )
        {
            this.apiController = apiController;
        }

        /// <summary>
        /// pobieranie informacji na temat dokumentu legislatora z parametrów aktualnego dokumentu MS Word
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public LegislatorInfo GetLegislatorInfo(Document doc)
        {
            string xml = "";
            try
            {
                if (doc.IsNotNull())
                {
                    // An entry in the list wins over the document's own XML part, so a recently
                    // set info is returned even before the part is read.
                    var info = LegislatorInfoController.GetLegislatorInfoFromList(doc.FullName);
                    if (info.IsNotNull()) return info;
                    if (doc.CustomXMLParts.IsNotNull())
                    {
                        // Only the first part in the legislator namespace is read; any further
                        // parts are ignored.
                        IEnumerable<CustomXMLPart> customXmlParts = doc.CustomXMLParts.SelectByNamespace("http://schemas.microsoft.com/vsto/legislator").Cast<CustomXMLPart>();
                        if (customXmlParts.IsNotNull() && customXmlParts.Count() > 0)
                        {
                            xml = customXmlParts.First().XML;
                            // Trim strips surrounding whitespace that would otherwise make
                            // XElement.Parse fail.
                            return new LegislatorInfo().LoadXml(XElement.Parse(xml.Trim()));
                        }
                    }
                }
            }
            catch
            {
            }
            // Reached for a null document, a document with no matching part, and any exception
            // (COM or XML parse), so callers cannot tell these cases apart.
            return null;
        }

        /// <summary>
        /// ustawienie informacji na temat dokumentu dla wskazanego pliku
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="info"></param>
        public void SetLegislatorInfo(string filePath, LegislatorInfo info)
        {
            // A path that does not exist is silently ignored.
            if (File.Exists(filePath))
            {
                // The package route avoids starting Word. When it returns false, the Word route
                // both writes the part and updates the list through SetLegislatorInfo(Document,
                // ...), so the list is added to here only for the package route.
                if (!SetLegislatorInfoUsingZipManipulation(filePath, info))
                {
                    SetLegislatorInfoUsingWordApplication(filePath, info);
                }
                else
                {
                    LegislatorInfoController.AddLegislatorInfoToList(filePath, info);
                }
            }
        }

        /// <summary>
        /// próba zapisu info za pomocą zip wpisywania do multi-value-file formatu dokumentu .docx
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        private bool SetLegislatorInfoUsingZipManipulation(string filePath, LegislatorInfo info)
        {
            // dodany try catch
            // przy wystąpieniu problemów z plikiem zipx/docx wyłyletnia wyjątki u użyrownika
            try
            {
                // The part is overwritten only when it already exists and its root element's local
                // name is LegislatorInfo. A package without it, or one holding other XML there,
                // falls back to Word.
                string partName = "customXml/item1.xml";

                byte[] docxData = ApiController.GetFileDataFromArchive(filePath, partName);

                if (docxData.IsNotNull())
                {
                    var xml = docxData.ToXElement();
                    if (xml.IsNotNull() && xml.Name.LocalName == "LegislatorInfo")
                    {
                        // Replaces the whole part with the serialized info rather than merging
                        // with the old content.
                        ApiController.SetFileDataToArchive(
                        filePath,
                        partName,
                        info.GetXml().ToByteArray(false));

                        return true;
                    }
                }
            }
            catch { }
            // Any failure while reading or writing the archive is treated like a missing part, so
            // the caller falls back to Word.
            return false;
        }

        /// <summary>
        /// ustawienie parametrów dla dokumentu word, który może być już otwarty w word
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="info"></param>
        private void SetLegislatorInfoUsingWordApplication(string filePath, LegislatorInfo info)
        {
            // The instance created from this CLSID is cast to the Word Application, so every call
            // starts a new Word process rather than attaching to a running one.
            Guid clsIdApplication = new Guid("000209FF-0000-0000-C000-000000000046");
            Type typeApplication = Marshal.GetTypeFromCLSID(clsIdApplication);

            Microsoft.Office.Interop.Word.Application wordApp = (Microsoft.Office.Interop.Word.Application)Activator.CreateInstance(typeApplication);

            try
            {
                Documents docs = wordApp.Documents;
                object fileName = filePath;
                // Opened invisibly and without adding the file to Word's recent-files list.
                Document doc = docs.Open(
                    ref fileName, ref missing, ref missing, ref no, ref missing, ref missing, ref missing, ref missing, ref missing,
                    ref missing, ref missing, false, ref missing, ref missing, ref missing, ref missing);
                try
                {
                    SetLegislatorInfo(doc, info);
                }
                finally
                {
                    // SaveChanges = true persists the new custom XML part. This must happen before
                    // Quit, which discards unsaved changes.
                    object close = true;
                    doc.Close(ref close, ref missing, ref missing);
                }
            }
            finally
            {
                // Runs even when Open fails, so the created Word instance is not left running.
                quitWordApplication(wordApp);
            }
        }

        public XElement SetLegislatorInfo(Document doc, LegislatorInfo info, bool saveImage)
        {
            // Only the first matching part is deleted before the new one is added; with exactly
            // one part beforehand, the document ends up with exactly one.
            IEnumerable<CustomXMLPart> customXmlParts = doc.CustomXMLParts.SelectByNamespace("http://schemas.microsoft.com/vsto/legislator").Cast<CustomXMLPart>();
            if (customXmlParts.IsNotNull() && customXmlParts.Count() > 0)
            {
                customXmlParts.First().Delete();
            }
            doc.CustomXMLParts.Add(info.GetXmlString(), missing);
            // Keeps the list in step so later GetLegislatorInfo calls on this path return this
            // info without reading the part.
            LegislatorInfoController.AddLegislatorInfoToList(doc.FullName, info);
            // Template XML is returned only when the info is a template and carries TemplateInfo;
            // otherwise the result is null.
            if (info.IsTemplate && info.TemplateInfo != null) return SaveToXml(info.TemplateInfo, doc.FullName, saveImage);
            return null;
        }


        public XElement SetLegislatorInfo(Document doc, LegislatorInfo info)
        {
            // Same as the three-argument overload, without rendering a first-page image.
            return SetLegislatorInfo(doc, info, false);
        }

        /// <summary>
        /// czy instnieje już info o dokumnecie
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public bool LegislatorInfoExists(Document doc)
        {
            // A list entry counts as existing info even if the document has no part yet.
            LegislatorInfo info = LegislatorInfoController.GetLegislatorInfoFromList(doc.FullName);
            if (info.IsNotNull()) return true;
            var res = doc.CustomXMLParts.SelectByNamespace("http://schemas.microsoft.com/vsto/legislator");
            return res.Count > 0;
        }

        /// <summary>
        /// czy wskazany dokument jest szablonem
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public bool IsTemplate(Document doc)
        {
            if (doc.IsNotNull())
            {
                // Goes through GetLegislatorInfo, so any read error yields false rather than an
                // exception.
                LegislatorInfo info = GetLegislatorInfo(doc);
                if (info.IsNotNull()) return info.IsTemplate;
            }
            return false;
        }

        /// <summary>
        /// zapisanie informacji na temat zapisywanego dokumentu po edycji przez word:
        /// - zamknięcie i (jeżeli zaznaczone) odświeżenie dokumentu w edytorze legislatora,
        /// - aktualizacja dokumentu w pliku .zipx legislatora
        /// </summary>
        /// <param name="autoSave"></param>
        /// <param name="addToMruList"></param>
        public void OnDocumentSaved(LegislatorInfo info, List<IDocGroupAttribute> attributes, bool autoSave, bool addToMruList)
        {
            if (info.IsNotNull())
            {
                // Autosaves return before the API controller is notified, so they also update
                // neither the mark info nor the recently-used list.
                if (autoSave) return;

                if (info.IsNotNull())
                {
                    apiController.OnWordDocumentSave(info, attributes, autoSave);
                }
                try
                {
                    // Read-modify-write of the mark info for the .zipx file. Errors are swallowed
                    // so the recently-used step still runs.
                    MarkInfo markInfo = apiController.GetMarkInfo(info.ZipxFilePath);

                    SetMarkInfo(attributes, ref markInfo);
                    apiController.SetMarkInfo(info.ZipxFilePath, markInfo);
                }
                catch
                {
                }

                try
                {
                    // Errors here are swallowed too, so a failing recently-used update never
                    // breaks the save path.
                    if (addToMruList) AddToMruList(info);
                }
                catch
                {
                }
            }
        }

        public XElement SaveToXml(LegislatorTemplateInfo info, string docFilePath, bool saveImage)
        {
            string xmlFilePath = LegislatorUtils.LegislatorTemplatesXMLFilePath;

            string xmlDirPath = LegislatorUtils.LegislatorTemplatesXMLDirectoryPath;
            // An existing ImageFileName is kept only if its directory exists; otherwise a new .jpg
            // with a generated id is placed in the templates XML directory.
            string imageFilePath = info.ImageFileName.IsNotNullOrEmpty() && info.ImageFileName.GetDirectory().DirectoryExists() ? info.ImageFileName : Path.Combine(xmlDirPath, CommonSharedStringExtensions.GenerateId(String.Empty) + ".jpg");
            Boolean res = false;
            if (saveImage)
            {
                string xpsFile = string.Empty;
                try
                {
                    // The image is rendered from a copy with a generated name in the document's
                    // folder, presumably so the open original is not touched. The copy is deleted
                    // in finally even when rendering throws.
                    xpsFile = Path.Combine((docFilePath.GetDirectory()), CommonSharedStringExtensions.GenerateId(String.Empty) + ".docx");
                    docFilePath.FileCopy(xpsFile);
                    res = ControllerFactory.GetController(LegislatorInfo.GetLegislatorDirectory()).CreateFirstPageJpgImage(xpsFile, imageFilePath);
                }
                catch { }
                finally { xpsFile.FileDelete(); }
            }
            // If an image was requested but rendering failed, the path is cleared; if none was
            // requested, the path is kept whether or not a file exists there.
            imageFilePath = (res || !saveImage) ? imageFilePath : "";

            string fileName = "";
            FileInfo finfo = null;
            // NewTemplateFileName takes precedence over the document path when locating the
            // template.
            if (info.NewTemplateFileName.IsNullOrEmpty()) finfo = new FileInfo(docFilePath);
            else finfo = new FileInfo(info.NewTemplateFileName);
            DirectoryInfo dirInfo = new DirectoryInfo(finfo.DirectoryName);
            bool isTmpl = false;

            // A file directly inside a "Templates" folder is stored by name alone.
            if (dirInfo.Name == "Templates")
            {
                fileName = finfo.Name;
                isTmpl = true;
            }
            else
            {
                string dName = dirInfo.Name;
                string subDirPath = null;
                string name = dName;

                DirectoryInfo current = dirInfo;
                // Walks up the folders, building a path relative to the nearest "Templates"
                // ancestor. For …\Templates\Ustawy\Akty\a.docx, name becomes Ustawy\Akty and
                // fileName becomes Ustawy\Akty\a.docx with isTmpl true. For C:\Docs\a.docx the
                // walk reaches the root, so fileName is C:\Docs\a.docx and isTmpl stays false.
                while (dName != "Templates")
                {
                    subDirPath = subDirPath.IsNotNull() ? Path.Combine(subDirPath, dName) : dName;
                    if (current.Parent == null) break;
                    dName = current.Parent.Name;
                    current = current.Parent;
                    if (dName == "Templates")
                    {
                        isTmpl = true;
                        break;
                    }
                    name = Path.Combine(dName, name);
                }
                fileName = Path.Combine(name, finfo.Name);
            }
            info.ImageFileName = imageFilePath;
            info.FileName = fileName.IsNotNull() ? fileName : "";
            // Cleared so the one-off target name is not carried into later saves of this info.
            info.NewTemplateFileName = null;
            // The templates XML file is written only for files under a "Templates" folder, yet the
            // XML is returned in both cases.
            if (isTmpl) info.Save(xmlFilePath);
            return info.GetXml();
        }

        /// <summary>
        /// na potrzeby zakończenia pracy i zamknięcia dokumentu MS Word
        /// </summary>
        /// <param name="app"></param>
        /// <returns></returns>
        private Microsoft.Office.Interop.Word.Application quitWordApplication(Microsoft.Office.Interop.Word.Application app)
        {
            if (app.IsNotNull())
            {
                object close = false;
                // SaveChanges = false discards anything unsaved, so callers must save their
                // documents before quitting.
                app.Quit(ref close, ref missing, ref missing);

                if (app.IsNotNull())
                {
                    // Releases the COM reference, then GC.Collect lets remaining runtime wrappers
                    // be finalized so the Word process can exit.
                    Marshal.ReleaseComObject(app);
                }
                app = null;
                GC.Collect();
            }
            return app;
        }

        /// <summary>
        /// ustawienie nowych informacji na temat metki w Legislatorze
        /// </summary>
        /// <param name="attributes"></param>
        /// <param name="info"></param>
        private void SetMarkInfo(List<IDocGroupAttribute> attributes, ref MarkInfo info)
        {
            // Each recognized symbol sets one part of FullTitle and unknown symbols are ignored.
            // If a symbol appears twice, the later attribute wins.
            foreach (IDocGroupAttribute attribute in attributes)
            {
                if (attribute.Symbol == "typ_dokumentu")
                {
                    // A value equal to EmptyTextDescription is a placeholder. For the document
                    // type it leaves the old value untouched, while the other fields are reset.
                    if (attribute.ValueInDocument != attribute.EmptyTextDescription)
                    {
                        // On a strict match by enum description, the enum name goes into Type and
                        // its description into TypeText; otherwise both receive the raw trimmed
                        // text.
                        CommonShared.Enumerations.LegalActType? type = attribute.ValueInDocument.Trim().GetEnumByDescriptionStrict<CommonShared.Enumerations.LegalActType>();
                        if (type.IsNotNull())
                        {
                            info.FullTitle.TypeText = CommonShared.Extensions.EnumExtensions.GetDescription(type);
                            info.FullTitle.Type = type.ToString();
                        }
                        else
                        {
                            info.FullTitle.Type = attribute.ValueInDocument.Trim();
                            info.FullTitle.TypeText = attribute.ValueInDocument.Trim();
                        }
                    }
                }
                else if (attribute.Symbol == "nr_dokumentu")
                {
                    // Always leaves exactly one number: the document value, or an empty string for
                    // a placeholder.
                    info.FullTitle.Numbers.Clear();
                    if (attribute.ValueInDocument != attribute.EmptyTextDescription)
                    {
                        info.FullTitle.Numbers.Add(new VELVENEX.Editor.Plugins.Core.API.MarkNumberInfo() { Number = attribute.ValueInDocument });
                    }
                    else
                    {
                        info.FullTitle.Numbers.Add(new VELVENEX.Editor.Plugins.Core.API.MarkNumberInfo() { Number = String.Empty });
                    }
                }
                else if (attribute.Symbol == "data_dokumentu")
                {
                    if (attribute.ValueInDocument != attribute.EmptyTextDescription)
                    {
                        info.FullTitle.Date = attribute.ValueInDocument.GetDateByName();
                    }
                    else
                    {
                        // A placeholder date is stored as DateTime.MinValue rather than left
                        // unchanged.
                        info.FullTitle.Date = DateTime.MinValue;
                    }
                }
                else if (attribute.Symbol == "organ_wydajacy")
                {
                    // Bodies are fetched on every matching attribute. Matching is case-insensitive
                    // and trimmed against the genitive name and keeps only the first hit; no match
                    // leaves the list empty.
                    LegislativeBodyInfo[] legInfos = apiController.GetLegislativeBodies();

                    info.FullTitle.LegislativeBodies.Clear();
                    if (attribute.ValueInDocument != attribute.EmptyTextDescription && attribute.ValueInDocument != null)
                    {
                        foreach (var item in legInfos)
                        {
                            if (attribute.ValueInDocument.ToLower().Trim() == item.NameGenitive.ToLower().Trim())
                            {
                                info.FullTitle.LegislativeBodies.Add(item);
                                break;
                            }
                        }
                    }
                }
                else if (attribute.Symbol == "przedmiot_regulacji")
                {
                    if (attribute.ValueInDocument != attribute.EmptyTextDescription)
                    {
                        info.FullTitle.Title = attribute.ValueInDocument;
                    }
                    else
                    {
                        // A placeholder title is stored as an empty string.
                        info.FullTitle.Title = String.Empty;
                    }
                }
            }
        }

        private void AddToMruList(LegislatorInfo info)
        {
            // Only an existing .zipx file outside the temporary "Legislator" area is recorded.
            if (info.IsNotNull() && info.ZipxFilePath.FileExists() && !info.ZipxFilePath.FileIsInTemporary("Legislator"))
            {
                string mruDir = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Legislator\\");

                // The folder is not created here, so nothing is recorded until it exists.
                if (mruDir.DirectoryExists())
                {
                    string mruFile = System.IO.Path.Combine(mruDir, "Legislator.Mru.xml");

                    // Creates an empty MRUList root on first use, so Load below has a file to
                    // read.
                    if (!mruFile.FileExists()) new XElement("MRUList").Save(mruFile);

                    if (mruFile.FileExists())
                    {
                        XElement xMruList = XElement.Load(mruFile);
                        // Paths are compared case-insensitively and trimmed, so differently cased
                        // paths reuse one entry.
                        XElement xMruItem = xMruList.Elements().Where(x => x.Attribute("FilePath").Value.ToLower().Trim() == info.ZipxFilePath.ToLower().Trim()).FirstOrDefault();

                        if (xMruItem.IsNull())
                        {
                            // A new entry gets date, full path and file name; an existing one only
                            // has its Date refreshed.
                            xMruList.Add(
                                new XElement("MRUListItem",
                                new XAttribute("Date", new XmlDateTime(DateTime.Now).Value),
                                new XAttribute("FilePath", info.ZipxFilePath),
                                new XAttribute("FileName", info.ZipxFilePath.FileGetName()))
                                );
                        }
                        else xMruItem.Attribute("Date").Value = new XmlDateTime(DateTime.Now).Value;

                        xMruList.Save(mruFile);

                        using (HwndHelper hwnd = new HwndHelper())
                        {
                            // The message is sent only when a Legislator window handle is found;
                            // otherwise the list changes on disk alone.
                            IntPtr legHandle = hwnd.GetLegislatorHandle();
                            if (legHandle != IntPtr.Zero) hwnd.SendTextMessage(legHandle, "RefreshRecentlyUsed");
                        }
                    }
                }
            }
        }

        #region Zapisanie, ew odświeżenie dokumentu zipx w edytorze

        public void SaveZipxEditiorFinishAndRefreshInRedaction(string zipxPath)
        {
            // The two boolean flags are the only difference from SaveZipxEditiorOnlyClose.
            apiController.SaveZipxEditorFile(zipxPath, true, false);
        }

        public void SaveZipxEditiorOnlyClose(string zipxPath)
        {
            apiController.SaveZipxEditorFile(zipxPath, false, true);
        }

        #endregion Zapisanie, ew odświeżenie dokumentu zipx w edytorze

        /// <summary>
        /// stworzenie nowego dokumentu (szablonu) word de novo ze wskazanymi informacjami legislacyjnymi
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public Microsoft.Office.Interop.Word.Document CreateTemplate2(LegislatorInfo info)
        {
            Guid clsIdApp = new Guid("000209FF-0000-0000-C000-000000000046");
            
            Type t = Type.GetTypeFromCLSID(clsIdApp);
            
            // Starts a new Word instance. It is not quit here, and the returned document remains
            // open in it.
            Microsoft.Office.Interop.Word.Application wordApp = (Microsoft.Office.Interop.Word.Application)Activator.CreateInstance(t);
            
            // Creates the target directory so SaveAs does not fail on a missing folder.
            info.DocxFilePath.GetDirectory().DirectoryCreate();
            
            object newFileName = info.DocxFilePath;
            // A blank, invisible document is created, and the info is added before SaveAs so the
            // saved file already carries the custom XML part.
            Document doc = wordApp.Documents.Add(ref missing, ref missing, ref missing, ref no);
            SetLegislatorInfo(doc, info);
            doc.SaveAs(ref newFileName, ref missing, ref missing, ref missing, ref no, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
            
            return doc;
        }

        #region IDisposable Support

        public void Dispose()
        {
            return;
        }
        #endregion IDisposable Support
    }
}
