/*
 * Connects a browser plugin to the editor's API: it reads the editor's configuration to find its
 * program folder, builds the API controller from that folder, and then creates, downloads, opens,
 * signs and publishes documents. Files come either from a web API through WebClient, with a token
 * header and a JSON reply, or from a SOAP service through LegislatorWSClient. They are stored in
 * local work folders, packed with SaveToZipx or given an appended JSON model, and handed to the
 * editor executable in a new process. The config path and the program folder are cached after the
 * first read, and the constructor already needs both.
 */
using VELVENEX.Editor.BrowserPlugin.API.Interfaces;
using VELVENEX.Editor.Plugins.Core.API;
using VELVENEX.Editor.Plugins.Core.API.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using System.Xml.Linq;

namespace VELVENEX.Editor.BrowserPlugin.API.Model
{
    public class Controller : Interfaces.IController, IDisposable
    {
        #region FIELDS

        /// <summary>
        /// Cached program folder. It stays null while the config file is missing, so every later
        /// read of LegislatorPath tries again.
        /// </summary>
        private string m_LegislatorPath;

        /// <summary>
        /// Cached config file path; once it is set it is not worked out again, so a later change to
        /// the choice file is not seen by this instance.
        /// </summary>
        private string m_ConfigFilePath;

        #endregion FIELDS



        #region PROPERTIES

        /// <summary>
        /// Interfejs <see cref="VELVENEX.Editor.Plugins.Core.API.IController"/> z dostępem do metod obsługi Legislatora.
        /// </summary>
        public VELVENEX.Editor.Plugins.Core.API.IController ApiController { get; private set; }

        /// <summary>
        /// Katalog konfiguracyjny Legislatora.
        /// </summary>
        public string ConfigDir
        {
            get
            {
                // Worked out on each read; nothing here creates the folder.
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Legislator");
            }
        }

        /// <summary>
        /// Ścieżka do pliku konfiguracyjnego Legislatora.
        /// </summary>
        public string ConfigFilePath
        {
            get
            {
                if (string.IsNullOrEmpty(this.m_ConfigFilePath))
                {
                    var choosedConfigFilePath = Path.Combine(this.ConfigDir, "ChooseConfigurationFile.xml");
                    if (File.Exists(choosedConfigFilePath))
                    {
                        // The whole text content of the choice file's root is taken as the path of
                        // the real config file; without a choice file a default file name in
                        // ConfigDir is used.
                        this.m_ConfigFilePath = XElement.Load(choosedConfigFilePath).Value;
                    }
                    else
                    {
                        this.m_ConfigFilePath = Path.Combine(this.ConfigDir, "Legislator.Data.conf");
                    }
                }

                return this.m_ConfigFilePath;
            }
        }

        /// <summary>
        /// Katalog z plikami uruchomieniowymi Legislatora.
        /// </summary>
        public string LegislatorPath
        {
            get
            {
                if (string.IsNullOrEmpty(this.m_LegislatorPath) && File.Exists(this.ConfigFilePath))
                {
                    // The config root must have an ApplicationPath attribute, because its Value is
                    // read without a null check.
                    this.m_LegislatorPath = XElement.Load(this.ConfigFilePath).Attribute("ApplicationPath").Value;
                }
                return this.m_LegislatorPath;
            }
        }

        #endregion PROPERTIES



        #region CONSTRUCTORS

        public Controller()
        {
            // Reading LegislatorPath here makes construction load the config files; if the config
            // file is missing, a null path is passed on.
            this.ApiController = LegislatorController.CreateController(this.LegislatorPath);
        }

        #endregion CONSTRUCTORS



        #region METHODS

        /// <summary>
        /// Metoda zwracająca listę rodzajów dokumentów.
        /// </summary>
        /// <returns></returns>
        public List<string> GetDocumentTypes()
        {
            return ApiController.GetLegalActTypes().ToList();
        }

        public List<LegislativeBodyInfo> GetLegislativeBodies()
        {
            // Each author becomes a pair of nominative and genitive names; other author data are
            // dropped.
            return ApiController.GetAuthors().Select(x => new LegislativeBodyInfo()
            {
                NameInNominative = x.NameNominative,
                NameInGenetive = x.NameGenetive
            }).ToList();
        }


        public void CreateNewEmptyDocument(ISaveFileInfo saveFileInfo)
        {
            // The default author is preferred, then the first author. With no authors at all the
            // method throws before it touches any file.
            var authorInfo = ApiController.GetAuthors().Where(x => x.IsDefault).FirstOrDefault();
            if (authorInfo == null)
                authorInfo = ApiController.GetAuthors().FirstOrDefault();

            if (authorInfo == null)
                throw new Exception("Nie zdefiniowano żadnego organu wydającego!");

            // An old file at the path is deleted so that CreateDocument writes a new one there.
            if (File.Exists(saveFileInfo.FilePath))
            {
                File.Delete(saveFileInfo.FilePath);
            }

            // The type and the start of the title are fixed; the number is empty and the date is
            // the current time.
            ApiController.CreateDocument(saveFileInfo.FilePath, "uchwala", 
                authorInfo, string.Empty, DateTime.Now, "w sprawie ");

            // Packing and starting the editor happen only if CreateDocument actually produced the
            // file.
            if (File.Exists(saveFileInfo.FilePath))
            {
                saveFileInfo.SaveToZipx(saveFileInfo.FilePath);
                this.RunLegislator(saveFileInfo.FilePath);
            }
        }

        public void CreateNewDocument(EzdModelWithTokenName model)
        {

            // Copies the user's name, job title and department into the editor's config before the
            // document is built.
            this.UpdateUserData(model);

            var authorInfo = ApiController.GetAuthors().Where(x => x.IsDefault).FirstOrDefault();
            if (authorInfo == null)
                authorInfo = ApiController.GetAuthors().FirstOrDefault();

            if (authorInfo == null)
                throw new Exception("Nie zdefiniowano żadnego organu wydającego!");


            // A GUID name in the folder under LocalApplicationData (GetFolderPath(false)), not in
            // the temp folder.
            var zipxFileName = this.GenerateId() + ".zipx";
            var zipxFilePath = Path.Combine(GetFolderPath(false), zipxFileName);

            ApiController.CreateDocument(zipxFilePath, "uchwala",
                authorInfo, string.Empty, DateTime.Now, "w sprawie ");


            //dodaje do plików w zipx model EZD
            var ezdModelFilePath = Path.Combine(GetFolderPath(true), "EzdModel.json");
            // The JSON goes to a fixed name in the temp folder, so each call overwrites the last
            // one before AppendCustomFile adds it to the archive.
            File.WriteAllText(ezdModelFilePath, Newtonsoft.Json.JsonConvert.SerializeObject(model), Encoding.UTF8);
            ApiController.AppendCustomFile(zipxFilePath, ezdModelFilePath);

            //wysyłam na serwer
            var fileBinaryContent = File.ReadAllBytes(zipxFilePath);
            // The branches differ only in the header name: with no TokenName the header is
            // "EZDTOKEN". The field names passed are the same as UploadFile's defaults.
            if (model.TokenName == null)
            {
                // UploadFile catches every exception, so the editor is started even when the
                // upload did not succeed.
                this.UploadFile(model,
                    new EzdResponseDataModel()
                    {
                        file_content = Convert.ToBase64String(fileBinaryContent),
                        file_hash = this.GetHash(fileBinaryContent),
                        file_mime = "application/zip",
                        file_name = zipxFileName,
                        file_size = fileBinaryContent.Length
                    }, "EZDTOKEN", "POST", "file_id", "file_mime", "file_name", "file_content", "file_hash");
            }
            else
            {
                this.UploadFile(model,
                    new EzdResponseDataModel()
                    {
                        file_content = Convert.ToBase64String(fileBinaryContent),
                        file_hash = this.GetHash(fileBinaryContent),
                        file_mime = "application/zip",
                        file_name = zipxFileName,
                        file_size = fileBinaryContent.Length
                    }, model.TokenName, "POST", "file_id", "file_mime", "file_name", "file_content", "file_hash");
            }

            //otwieram plik w Legislatorze
            this.RunLegislator(zipxFilePath);
        }

        public void CreateNewDocument(IDocumentMetadata metadata, ISaveFileInfo saveFileInfo)
        {

            this.UpdateUserData(metadata);

            var authorInfo = ApiController.GetAuthors().Where(x => x.IsDefault).FirstOrDefault();
        
            if (authorInfo == null)
                authorInfo = ApiController.GetAuthors().FirstOrDefault();

            if (authorInfo == null)
                throw new Exception("Nie zdefiniowano żadnego organu wydającego!");

            // Only the file name of a given FilePath is kept. Example: a path ending in "x.zipx"
            // becomes "x.zipx" in the temp work folder, and an empty path gets a GUID name.
            var fileName = string.IsNullOrEmpty(saveFileInfo.FilePath) ? this.GenerateId() + ".zipx" : Path.GetFileName(saveFileInfo.FilePath);
            // The caller's FilePath is overwritten here, so after the call it points to the local
            // copy.
            saveFileInfo.FilePath = Path.Combine(this.GetFolderPath(), fileName);
            if (File.Exists(saveFileInfo.FilePath))
            {
                File.Delete(saveFileInfo.FilePath);
            }

            // With a TemplateID the template is downloaded to that path and its metadata are then
            // rewritten; without one a new document is created from the metadata.
            if (!string.IsNullOrEmpty(metadata.TemplateID))
            {
                // FilePath is already absolute, so Path.Combine inside DownloadFile returns it
                // unchanged and the template lands at the path chosen above.
                DownloadFile(new OpenFileInfo()
                {
                    Id = metadata.TemplateID,
                    Url = saveFileInfo.Url,
                    FilePath = saveFileInfo.FilePath,
                    Token = saveFileInfo.Token
                }, saveFileInfo);
                if (File.Exists(saveFileInfo.FilePath))
                {
                    // The author is found by comparing genitive names after ToLower; if none
                    // matches, null is passed. A missing date becomes DateTime.MinValue.
                    ApiController.ChangeDocumentMetadata(saveFileInfo.FilePath,
                        metadata.DocumentType,
                        ApiController.GetAuthors().Where(x => x.NameGenetive.ToLower().Equals(metadata.LegislativeBody.NameInGenetive.ToLower())).FirstOrDefault(),
                        metadata.DocumentNumber,
                        metadata.DocumentDate.HasValue ? metadata.DocumentDate.Value : DateTime.MinValue,
                        metadata.DocumentTitle);
                }
            }
            else
            {
                var author = ApiController.GetAuthors().Where(x => x.NameGenetive.ToLower().Equals(metadata.LegislativeBody.NameInGenetive.ToLower())).FirstOrDefault();
                var date = metadata.DocumentDate.HasValue ? metadata.DocumentDate.Value : DateTime.MinValue;
                ApiController.CreateDocument(saveFileInfo.FilePath,
                    metadata.DocumentType,
                    author,
                    metadata.DocumentNumber,
                    date,
                    metadata.DocumentTitle);
            }

            // Packing and starting the editor are each skipped when the file is not there.
            if (File.Exists(saveFileInfo.FilePath))
            {
                saveFileInfo.SaveToZipx(saveFileInfo.FilePath);
            }

            if (File.Exists(saveFileInfo.FilePath))
            {
                this.RunLegislator(saveFileInfo.FilePath);
            }
        }

        public void OpenDocument(EzdModelWithTokenName model)
        {
            this.UpdateUserData(model);
            // DownloadFileDependsOnToken calls UpdateUserData again. By then the stored values
            // already match, so that second call changes nothing and does not save.
            var filePath = DownloadFileDependsOnToken(model);
            // Uses the same fixed JSON path as CreateNewDocument, and the JSON is appended to the
            // downloaded archive before the editor opens it.
            var ezdModelFilePath = Path.Combine(GetFolderPath(true), "EzdModel.json");
            File.WriteAllText(ezdModelFilePath, Newtonsoft.Json.JsonConvert.SerializeObject(model), Encoding.UTF8);
            this.ApiController.AppendCustomFile(filePath, ezdModelFilePath);

            try
            {
                // Errors when starting the process are caught both here and inside RunLegislator.
                this.RunLegislator(filePath);
            }
            catch { }
        }

        public void OpenDocumentWithSigning(EzdModelWithTokenName model)
        {
            // This method does not call UpdateUserData directly, but DownloadFileDependsOnToken
            // does, so the user data are still written.
            var filePath = DownloadFileDependsOnToken(model);
            var ezdModelFilePath = Path.Combine(GetFolderPath(true), "EzdModel.json");
            File.WriteAllText(ezdModelFilePath, Newtonsoft.Json.JsonConvert.SerializeObject(model), Encoding.UTF8);
            this.ApiController.AppendCustomFile(filePath, ezdModelFilePath);
           
            try
            {
                // "-sign" and the path are passed as separate values. Only the path names an
                // existing file, so only it is quoted, giving: -updater -sign "path".
                this.RunLegislator(new string[] { "-sign", filePath });
            }
            catch { }
        }

        public void OpenDocument(IOpenFileInfo openFileInfo, ISaveFileInfo saveFileInfo, IDocumentBasicMetadata documentBasicMetadata)
        {
            DownloadFile(openFileInfo, saveFileInfo);
            // The metadata count as empty only when the date is missing and the number is exactly
            // ""; a null number takes the metadata branch.
            if (!documentBasicMetadata.DocumentDate.HasValue && documentBasicMetadata.DocumentNumber == "")
            {
                this.OpenDocument(saveFileInfo);
            }
            else
            {
                this.OpenDocument(saveFileInfo, documentBasicMetadata);
            }


        }

        public void OpenDocument(ISaveFileInfo saveFileInfo)
        {
            this.OpenDocument(saveFileInfo, null);
        }

        public void OpenDocument(ISaveFileInfo saveFileInfo, IDocumentBasicMetadata documentBasicMetadata)
        {
            if (documentBasicMetadata != null)
            {
                // Only the number and the date come from the metadata. The type is passed as
                // "none", and the author and title are passed as null.
                ApiController.ChangeDocumentMetadata(saveFileInfo.FilePath, "none", null, documentBasicMetadata.DocumentNumber, documentBasicMetadata.DocumentDate.HasValue ? documentBasicMetadata.DocumentDate.Value : DateTime.MinValue, null);
            }
            if (File.Exists(saveFileInfo.FilePath))
            {
                saveFileInfo.SaveToZipx(saveFileInfo.FilePath);
            }
            if (File.Exists(saveFileInfo.FilePath))
            {
                this.RunLegislator(saveFileInfo.FilePath);
            }
        }

        public void SignDocument(IOpenFileInfo openFileInfo, ISaveFileInfo saveFileInfo, IDocumentBasicMetadata documentBasicMetadata)
        {
            DownloadFile(openFileInfo, saveFileInfo);

            // Uses the same emptiness rule as OpenDocument: no date and a number equal to "".
            if (!documentBasicMetadata.DocumentDate.HasValue && documentBasicMetadata.DocumentNumber == "")
            {
                this.SignDocument(saveFileInfo);
            }
            else
            {
                this.SignDocument(saveFileInfo, documentBasicMetadata);
            }
        }

        public void SignDocument(ISaveFileInfo saveFileInfo)
        {
            this.SignDocument(saveFileInfo, null);
        }

        public void SignDocument(ISaveFileInfo saveFileInfo, IDocumentBasicMetadata documentBasicMetadata)
        {
            if (documentBasicMetadata != null)
            {
                ApiController.ChangeDateAndNumber(saveFileInfo.FilePath, documentBasicMetadata);
            }

            if (File.Exists(saveFileInfo.FilePath))
            {
                saveFileInfo.SaveToZipx(saveFileInfo.FilePath);
            }

            // Signing is done through the API call, not by starting the editor process.
            ApiController.SignDocument(saveFileInfo.FilePath, false);
        }

        public void PublishDocumentsInJournal(ICollection<IOpenFileInfo> files, ISaveFileInfo saveFileInfo)
        {
            // Each entry is downloaded into itself, so FilePath on every item is replaced by its
            // local path before the list is passed on.
            DownloadFiles(files);

            this.PublishDocumentsInJournal(files.ToList<IFilePathInfo>(), saveFileInfo);
        }
        public void PublishDocumentsInJournal(ICollection<IFilePathInfo> files, ISaveFileInfo saveFileInfo)
        {
            // All local paths are sent together in one CreateRequest call.
            this.ApiController.CreateRequest(files.Select(x => x.FilePath).ToArray());
        }

        public void PublishInActsDatabase(IOpenFileInfo openFileInfo, ISaveFileInfo saveFileInfo)
        {
            // After the download, saveFileInfo.FilePath points to the local copy that is then
            // published.
            DownloadFile(openFileInfo, saveFileInfo);
            this.PublishInActsDatabase(saveFileInfo);
        }

        public void PublishInActsDatabase(ISaveFileInfo saveFileInfo)
        {
            this.ApiController.PublishInSOLLALOR(saveFileInfo.FilePath);
        }

        /// <summary>
        /// Only values that are not null and differ from the stored text are written, and the file
        /// is saved only if something changed. The config must contain EditorSettings. Casting a
        /// missing child to string gives null, so that child counts as different and
        /// SetElementValue creates it.
        /// </summary>
        private void UpdateUserData(EzdModel model)
        {
            if (model != null && File.Exists(this.ConfigFilePath))
            {
                var xSettings = XElement.Load(this.ConfigFilePath);
                var xEditorSettings = xSettings.Element("EditorSettings");
                var updateFlag = false;


                if (model.PersonName != null && (string)xEditorSettings.Element("UserName") != model.PersonName)
                {
                    xEditorSettings.SetElementValue("UserName", model.PersonName);
                    updateFlag = true;
                }
                if (model.JobTitle != null && (string)xEditorSettings.Element("UserFunction") != model.JobTitle)
                {
                    xEditorSettings.SetElementValue("UserFunction", model.JobTitle);
                    updateFlag = true;
                }
                if (model.DepartmentName != null && (string)xEditorSettings.Element("UserOrganizationalUnit") != model.DepartmentName)
                {
                    xEditorSettings.SetElementValue("UserOrganizationalUnit", model.DepartmentName);
                    updateFlag = true;
                }

                if (updateFlag)
                { 
                    xSettings.Save(this.ConfigFilePath);
                }
            }
        }

        private void UpdateUserData(IDocumentMetadata metadata)
        {
            if (metadata != null && File.Exists(this.ConfigFilePath))
            {
                // metadata must also implement IUserMetdata, or this cast throws
                // InvalidCastException.
                var userData = (IUserMetdata)metadata;
                var xSettings = XElement.Load(this.ConfigFilePath);
                var xEditorSettings = xSettings.Element("EditorSettings");
                var updateFlag = false;

                var namesAndValues = new Dictionary<string, string>();
                namesAndValues["UserName"] = userData.UserName;
                namesAndValues["UserFunction"] = userData.Position;
                namesAndValues["UserOrganizationalUnit"] = userData.OrganizationalUnit;

                foreach (KeyValuePair<string, string> pair in namesAndValues)
                {
                    // A missing element is added even for a null value, with empty text. An
                    // existing element changes only when the new value is not null and differs.
                    if (xEditorSettings.Element(pair.Key) == null)
                    {
                        XElement UserName = new XElement(pair.Key);
                        UserName.Value = pair.Value ?? string.Empty;
                        xEditorSettings.Add(UserName);
                        updateFlag = true;
                    }
                    else if (pair.Value != null && xEditorSettings.Element(pair.Key).Value != pair.Value)
                    {
                        xEditorSettings.Element(pair.Key).Value = pair.Value;
                        updateFlag = true;
                    }
                }

                if (updateFlag)
                {
                    xSettings.Save(this.ConfigFilePath);
                }
            }
        }

        private void UploadFile(EzdModel model, EzdResponseDataModel fileDataModel
            , string headerTokenName = "EZDTOKEN", string method = "POST", string fileIdFieldName = "file_id"
            , string mimeFieldName = "file_mime", string fileNameFieldName = "file_name", string contentFieldName = "file_content"
            , string hashFieldName = "file_hash")
        {
            // OR-ing adds TLS 1.2 and 1.1 to the protocols already enabled. The setting is
            // process-wide, so it also applies to every later connection.
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12 | SecurityProtocolType.Tls11;


            using (WebClient client = new WebClient())
            {
                // The token is sent in a header whose name the caller chooses.
                client.Headers.Add(headerTokenName, model.Token);

                System.Collections.Specialized.NameValueCollection data = new System.Collections.Specialized.NameValueCollection();
                data.Add(fileIdFieldName, model.FileId);
                data.Add(mimeFieldName, fileDataModel.file_mime);
                data.Add(fileNameFieldName, fileDataModel.file_name);
                data.Add(contentFieldName, fileDataModel.file_content);
                data.Add(hashFieldName, fileDataModel.file_hash);
                try
                {
                    // UploadValues sends the fields as a form. Any exception, HTTP errors
                    // included, is caught below, so the caller cannot tell whether the upload
                    // worked.
                    client.UploadValues(model.UploadApiUrl, method, data);
                    return;
                }
                catch (Exception) { }
            }
        }

        private string DownloadFileDependsOnToken(EzdModelWithTokenName model)
        {
            string outputFile = "";

            UpdateUserData(model);
            // As in CreateNewDocument, a null TokenName falls back to the "EZDTOKEN" header.
            if (model.TokenName == null)
            {
                outputFile = DownloadFile(model, "EZDTOKEN", "POST", "file_id");
            }
            else
            {
                outputFile = DownloadFile(model, model.TokenName, "POST", "file_id");
            }

            return outputFile;
        }

        private string DownloadFile(EzdModel model, string headerTokenName = "EZDTOKEN", string method = "POST", string fileIdFieldName = "file_id")
        {
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12 | SecurityProtocolType.Tls11;


            using (WebClient client = new WebClient())
            {
                client.Encoding = System.Text.Encoding.UTF8;
                client.Headers.Add(headerTokenName, model.Token);

                System.Collections.Specialized.NameValueCollection data = new System.Collections.Specialized.NameValueCollection();
                data.Add(fileIdFieldName, model.FileId);
                
                // The reply must be UTF-8 JSON that maps onto EzdResponseModel. Its data holds
                // file_name and file_content in Base64. An empty reply, an empty string, a failed
                // mapping or empty content each throws with its own message.
                byte[] responseArray = client.UploadValues(model.DownloadApiUrl, method, data);
                if (responseArray != null && responseArray.Length > 0)
                {
                    string result = System.Text.Encoding.UTF8.GetString(responseArray);
                    if (!string.IsNullOrEmpty(result))
                    {
                        EzdResponseModel ezdResponseModel = JsonConvert.DeserializeObject<EzdResponseModel>(result);
                        if (ezdResponseModel != null)
                        {
                            if (!string.IsNullOrEmpty(ezdResponseModel.data.file_content))
                            {
                                // The folder is made absolute and given exactly one trailing
                                // separator. This keeps the prefix check below from matching a
                                // sibling folder: "...\Temp\" is not a prefix of "...\Temp2\x".
                                var folderPath = Path.GetFullPath(GetFolderPath(false)).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                                var filePath = Path.GetFullPath(Path.Combine(folderPath, ezdResponseModel.data.file_name));
                                // A name that resolves outside the folder, for example one
                                // containing ".." or a rooted path, is refused before anything is
                                // written.
                                if (!filePath.StartsWith(folderPath, StringComparison.OrdinalIgnoreCase))
                                {
                                    throw new Exception("WebAPI zwróciło nieprawidłową nazwę pliku!");
                                }

                                // An existing file with the same name is replaced.
                                if (System.IO.File.Exists(filePath))
                                {
                                    System.IO.File.Delete(filePath);
                                }
                                File.WriteAllBytes(filePath, Convert.FromBase64String(ezdResponseModel.data.file_content));
                                return filePath;
                            }
                            else
                            {
                                throw new Exception("WebAPI zwróciło puste dane pliku!");
                            }
                        }
                        else
                        {
                            throw new Exception("Nie udało się zmapować zwróconych danych na model EzdResponseModel!");
                        }
                    }
                    else
                    {
                        throw new Exception("WebAPI zwróciło puste dane!");
                    }
                }
                else
                {
                    throw new Exception("WebAPI nie zwróciło danych!");
                }
            }

        }


        private void DownloadFile(IOpenFileInfo openFileInfo, IFilePathInfo saveFileInfo)
        {
            var binding = new BasicHttpBinding();
            // Raises the reply size limit above the binding's default of 65536 bytes, so a whole
            // document fits in one message.
            binding.MaxReceivedMessageSize = 600000000;
            var address = new EndpointAddress(openFileInfo.Url);

           

            // A given FilePath is used as it stands. If it is absolute, Path.Combine returns it
            // unchanged; if it is relative, it goes under the temp work folder.
            var exampleFileName = string.IsNullOrEmpty(openFileInfo.FilePath) ? this.GenerateId() + ".zipx" : openFileInfo.FilePath;
            var filePath = Path.Combine(this.GetFolderPath(), exampleFileName);

            using (var client = new ZsiServices.LegislatorWSClient(binding, address))
            {
                // load returns the whole document as one byte array, and it is written in a single
                // step.
                File.WriteAllBytes(filePath, client.load(openFileInfo.Id));
            }
            if (saveFileInfo != null)
            {
                // Reports the local path back. DownloadFiles passes the same object as both
                // arguments, so each item's FilePath is updated in place.
                saveFileInfo.FilePath = filePath;
            }
        }

        /// <summary>
        /// Metoda tworząca tymczasowy katalog.
        /// </summary>
        /// <param name="useLegislatorTempDirectory">Wartość wskazująca, czy tworzony tymczasowy katalog powinien być używany jako katalog podany 
        /// przez użytkownika z pliku konfiguracyjnego.</param>
        /// <returns>Ścieżka do tymczasowego katalogu</returns>
        private string GetFolderPath(bool useLegislatorTempDirectory = true)
        {
            string wrkFolder = string.Empty;
            // true gives a "Legislator" folder under the user's temp path; false gives "EOD\Temp"
            // under LocalApplicationData.
            if (useLegislatorTempDirectory)
            {
                wrkFolder = Path.Combine(Path.GetTempPath(),"Legislator");
            }
            else
	        {
                wrkFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "EOD\\Temp");
            }

            // The folder is created when it is missing, so callers can write into the returned
            // path right away.
            if (!Directory.Exists(wrkFolder))
	        {
                Directory.CreateDirectory(wrkFolder);
	        }
            return wrkFolder;
        }


        private void DownloadFiles(ICollection<IOpenFileInfo> files)
        {
            files.ToList().ForEach(x => DownloadFile(x, x));
        }

        /// <summary>
        /// Metoda zwracjąca domyślny organ wydający w oparciu o konfigurację Legislatora.
        /// </summary>
        /// <returns>W przypadku braku dowolnego organu wydającego zwraca wartość <c>null</c></returns>
        private ILegislativeBodyInfo GetDefaultLegislativeBody()
        {
            // Without a config file the result is null. The config must contain LegislativeBodies,
            // and the chosen element needs both NameGenetive and Name attributes.
            if (File.Exists(this.ConfigFilePath))
            {
                var xBodies = XElement.Load(this.ConfigFilePath).Element("LegislativeBodies");
                // Choice order: first an element whose IsDefault is exactly "true", then one whose
                // IsBelongToUs is exactly "true", then the first element.
                var xBody = xBodies.Elements().Where(e => e.Attribute("IsDefault") != null && e.Attribute("IsDefault").Value == "true").FirstOrDefault();

                if (xBody == null)
                {
                    xBody = xBodies.Elements().Where(e => e.Attribute("IsBelongToUs") != null && e.Attribute("IsBelongToUs").Value == "true").FirstOrDefault();
                }

                if (xBody == null)
                {
                    xBody = xBodies.Elements().FirstOrDefault();
                }

                if (xBody != null)
                {
                    return new LegislativeBodyInfo()
                    {
                        NameInGenetive = xBody.Attribute("NameGenetive").Value,
                        NameInNominative = xBody.Attribute("Name").Value
                    };
                }
            }

            return null;
        }

        /// <summary>
        /// Metoda uruchamiająca Legistalator.
        /// </summary>
        /// <param name="parameters"></param>
        private void RunLegislator(params string[] parameters)
        {
            // If the executable is missing in the program folder, nothing is started and no error
            // is raised.
            var file = Path.Combine(this.LegislatorPath, "VELVENEX.UI.exe");

            if (File.Exists(file))
            {
                // Every call starts with "-updater". Values that name existing files are quoted so
                // spaces survive, and other values are added as they are. Example: ("-sign", path)
                // gives -updater -sign "path".
                var parameterString = "-updater ";
                if (parameters != null && parameters.Length > 0)
                {
                    foreach (var p in parameters)
                    {
                        if (File.Exists(p))
                        {
                            parameterString += "\"" + p + "\" ";
                        }
                        else
                        {
                            parameterString += p + " ";
                        }
                    }
                }
                try
                {
                    new Process()
                    {
                        // Without the shell the executable is started directly, and CreateNoWindow
                        // takes effect.
                        StartInfo = {
                            UseShellExecute = false,
                            Arguments = parameterString,
                            FileName = file,
                            CreateNoWindow = true
                        }
                    }.Start();
                }
                catch (Exception) 
                { 
                }
            }
        }
        #endregion METHODS

        #region IDisposable Membersss

        public void Dispose()
        {
        }

        #endregion IDisposable Members

        #region Helpers


        private string GenerateId()
        {
            return GenerateId(0, false);
        }

        /// <summary>
        /// Generuje Id przy użyciu typu guid
        /// </summary>
        /// <param name="length">Ilość pierwszych znaków zwracanego ciągu. Gdy podana wartość jest mniejsza lub równa 1 lub większa niż 32,
        /// to zwraca cały ciąg guid, bez myślników</param>
        /// <param name="tolower">Flaga wskazująca czy wygenerowany string ma być zwrócony z małymi czy wielkimi literami.
        /// Za domyślne przyjmowane jest użycie wielkich liter.</param>
        /// <returns></returns>
        private string GenerateId(int length, bool toLower)
        {
            // Guid.ToString() gives 36 characters with hyphens and no braces, so the brace removal
            // has nothing to do; the result is in upper case.
            var newId = Guid.NewGuid().ToString().Replace("{", string.Empty).Replace("}", string.Empty).ToUpper().Trim();

            // length 0, as passed by GenerateId(), returns the full hyphenated GUID. A length from
            // 1 to 32 returns that many hex characters from the GUID without hyphens; for example,
            // 8 returns the first 8.
            if (length < 1 || length > newId.Replace("-", "").Length)
            {
                if (!toLower)
                    return newId;
                return newId.ToLower();
            }

            var cut = newId.Replace("-", "").Substring(0, length);
            if (!toLower)
                return cut;
            return cut.ToLower();
        }

        /// <summary>
        /// Returns the SHA-256 digest of the bytes as Base64, which is 44 characters; null input
        /// returns an empty string.
        /// </summary>
        private string GetHash(byte[] fileBytes)
        {
            var sha2 = "";
            if (fileBytes == null)
            {
                return sha2;
            }

            using (var sha256 = new SHA256CryptoServiceProvider())
            {
                sha2 = Convert.ToBase64String(sha256.ComputeHash(fileBytes));
            }
            return sha2;
        }
        #endregion
    }
}
