/*
 * Dispatches requests that arrive over a message transport to a document controller and answers
 * each with a JSON-serialized NativeMessage. The constructor stores the controller and the
 * IMessage transport and registers MethodChooser with the transport. NativeLoopStart then hands
 * control to the transport, and requests reach MethodChooser through that registration.
 * MethodChooser switches on FunctionName and passes the request plus the transport's SendMessage
 * to one handler. Handlers read FunctionArguments by position, parse them from JSON, turn Base64
 * string fields back into UTF-8 text, call the controller, and reply with the original request, a
 * result list, a label and a success flag. The create and open handlers then block their thread,
 * while the rest return.
 */
using VELVENEX.Editor.BrowserPlugin.API.Interfaces;
using VELVENEX.Editor.BrowserPlugin.API.Model;
using VELVENEX.Editor.Plugins.Core.API.Models;
using Infrastructure.Interfaces;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
namespace Infrastructure.Models
{
    /// <summary>
    /// Routes each request by FunctionName to a controller call and sends a single JSON reply.
    /// </summary>
    public class NativeMessageLoop : INativeMessageLoop
    {
        /// <summary>
        /// Transport shared by the whole class: it runs the read loop, and its SendMessage is the
        /// reply sink that MethodChooser passes to every handler.
        /// </summary>
        private IMessage message;

        /// <summary>
        /// Does the document work; every handler except GetPing calls it. Both fields are set once
        /// in the constructor and never replaced.
        /// </summary>
        private IController controller;

        /// <summary>
        /// Neither value is read in this class.
        /// </summary>
        private static int GENERAL_VERSION = 0;
        private static int UPDATE_VERSION = 1;

        public NativeMessageLoop(IController controller, IMessage message)
        {
            this.controller = controller;
            this.message = message;
            // Registers the dispatcher before the transport reads, so the first request has a
            // target.
            this.message.SetChooserFunction(MethodChooser);
        }

        /// <summary>
        /// The chooser is already registered by the constructor, so any constructed instance can
        /// start the loop.
        /// </summary>
        public void NativeLoopStart()
        {
            message.NativeLoopStart();
        }

        /// <summary>
        /// Each handler gets message.SendMessage as its sender. Example: FunctionName "foo" falls
        /// to the default case, whose reply has an empty result list, an empty info label, an error
        /// text that includes "foo", and a false flag.
        /// </summary>
        public void MethodChooser(NativeMessage nativeMessage)
        {


            // Names are case sensitive; an unknown name gets an error reply of its own.
            switch (nativeMessage.FunctionName)
            {
                case "getDocumentTypes":
                    GetDocumentTypes(nativeMessage, message.SendMessage);
                    break;
                case "getLegislativeBodies":
                    GetLegislativeBodies(nativeMessage, message.SendMessage);
                    break;
                case "createNewEmptyDocument":
                    CreateNewEmptyDocument(nativeMessage, message.SendMessage);
                    break;
                case "createNewDocument":
                    // An exception that still escapes CreateNewDocument, such as one thrown by
                    // sendMessage inside its own catch block, is swallowed here, so nothing
                    // reaches the transport. No other case has this wrapper.
                    try
                    {
                        CreateNewDocument(nativeMessage, message.SendMessage); 
                    }
                    catch(Exception)
                    {

                    }
                    break;
                case "openDocument":
                    OpenDocument(nativeMessage, message.SendMessage);
                    break;
                case "signDocument":
                    SignDocument(nativeMessage, message.SendMessage);
                    break;
                case "openDocumentWithSigning":
                    OpenDocumentWithSigning(nativeMessage, message.SendMessage);
                    break;
                case "publishDocumentsInJournal":
                    PublishDocumentsInJournal(nativeMessage, message.SendMessage);
                    break;
                case "publishInActsDatabase":
                    PublishInActsDatabase(nativeMessage, message.SendMessage);
                    break;
                case "getPing":
                    GetPing(nativeMessage, message.SendMessage);
                    break;
                default:
                    message.SendMessage(JsonConvert.SerializeObject(new NativeMessage(nativeMessage, new List<object>(), "",
                        string.Format("Nieznana nazwa funkcji: {0}", nativeMessage.FunctionName), false)));
                    break;
            }

        }

        /// <summary>
        /// No try block: an exception from the controller or the serializer propagates out through
        /// MethodChooser to the transport, and no reply is sent.
        /// </summary>
        public void GetDocumentTypes(NativeMessage message, Action<string> sendMessage)
        {
            // string.Format with no placeholders returns the text unchanged, so each label is just
            // the literal.
            string info = string.Format("GetDocumentTypes");

            // Boxes each string so it fits the generic argument list.
            List<object> nullableDocTypes = controller.GetDocumentTypes().ToList<object>();

            NativeMessage nativeMessage = new NativeMessage(message, nullableDocTypes, info, "", true);


            sendMessage(JsonConvert.SerializeObject(nativeMessage));
        }

        public void GetLegislativeBodies(NativeMessage message, Action<string> sendMessage)
        {
            string info = string.Format("GetLegislativeBodies");
            // The LegislativeBodyInfo objects are placed in the reply's result list and serialized
            // by Json.NET as nested JSON objects.
            List<LegislativeBodyInfo> legBodies = controller.GetLegislativeBodies();
            NativeMessage nativeMessage = new NativeMessage(message, legBodies.ToList<object>(), info, "", true);
            sendMessage(JsonConvert.SerializeObject(nativeMessage));
        }
        /// <summary>
        /// First argument either selects the ezd path by name or is itself the metadata JSON; the
        /// second is the ezd model or the save info.
        /// </summary>
        public void CreateNewDocument(NativeMessage message, Action<string> sendMessage)
        {
            try
            {
                string info = string.Format("CreateNewDocument");
                 
                // nameof(SystemType.ezd) is the literal "ezd", so only that exact first argument
                // takes the ezd path; any other value is parsed as metadata JSON. A null first
                // argument or fewer than two arguments throws here, and the catch below replies
                // with the error.
                if (message.FunctionArguments[0].ToString() == nameof(SystemType.ezd))
                {
                    EzdModelWithTokenName ezdModel = DeserializeEzdObjectWithTokenName(message.FunctionArguments[1].ToString());
                    ezdModel.SystemName = message.FunctionArguments[0].ToString();
                    // Overwrites the value just assigned; the result is always the enum name.
                    ezdModel.SystemName = nameof(SystemType.ezd);
                    // The two branches call different controller overloads: one takes the ezd
                    // model, the other the metadata with the save info.
                    controller.CreateNewDocument(ezdModel);
                }
                else
                {
                    DocumentMetadata docMetadata = DeserializeToDocumentMetadata(message.FunctionArguments[0].ToString());
                    SaveFileInfo saveFileInfo = DeserializeToSaveFileInfo(message.FunctionArguments[1].ToString());
                    controller.CreateNewDocument(docMetadata, saveFileInfo);
                }

                // The success reply is built only after the controller call returns; a throw from
                // either branch skips it and goes to the catch.
                NativeMessage nativeMessage = new NativeMessage(message, new List<object>(), info, "", true);
                sendMessage(JsonConvert.SerializeObject(nativeMessage));

                // Blocks this thread forever after replying, keeping the process alive while the
                // editor works; code placed after this never runs.
                Thread.Sleep(Timeout.Infinite);
            }
            catch (Exception e)
            {
                string info = string.Format("CreateNewDocument");
                // Error replies echo the request arguments, carry IsSuccess false and give the
                // failure in ErrorText.
                NativeMessage nativeMessage = new NativeMessage(message, message.FunctionArguments, info, "", false);
                nativeMessage.ErrorText = e.Message;
                sendMessage(JsonConvert.SerializeObject(nativeMessage));
            }
        }

        /// <summary>
        /// Non-ezd requests need three arguments: open info, save info and basic metadata, all
        /// Base64-encoded JSON.
        /// </summary>
        public void OpenDocument(NativeMessage message, Action<string> sendMessage)
        {
            try
            {
                string info = string.Format("OpenDocument");
                // Same test as CreateNewDocument: only the exact value "ezd" selects the ezd model
                // read from the second argument.
                if (message.FunctionArguments[0].ToString() == nameof(SystemType.ezd))
                {
                    EzdModelWithTokenName ezdModel = DeserializeEzdObjectWithTokenName(message.FunctionArguments[1].ToString());
                    ezdModel.SystemName = "ezd";
                    controller.OpenDocument(ezdModel);
                }
                else
                {
                    // This path needs three arguments; with fewer, the indexer throws
                    // ArgumentOutOfRangeException and the catch sends the failure reply.
                    OpenFileInfo openFileInfo = DeserializeToOpenFileInfo(message.FunctionArguments[0].ToString());
                    SaveFileInfo saveFileInfo = DeserializeToSaveFileInfo(message.FunctionArguments[1].ToString());
                    DocumentBasicMetadata docMetadata = DeserializeToDocumentBasicMetadate(message.FunctionArguments[2].ToString());
                    controller.OpenDocument(openFileInfo, saveFileInfo, docMetadata);
                }


                NativeMessage nativeMessage = new NativeMessage(message, new List<object>(), info, "", true);
                sendMessage(JsonConvert.SerializeObject(nativeMessage));


                // Same indefinite block as CreateNewDocument. If the thread is interrupted, Sleep
                // throws ThreadInterruptedException and the catch below sends a second reply, this
                // one with a false flag.
                Thread.Sleep(Timeout.Infinite);
            }
            catch (Exception e)
            {

                string info = string.Format("OpenDocument");
                NativeMessage nativeMessage = new NativeMessage(message, message.FunctionArguments, info, "", false);

                nativeMessage.ErrorText = e.Message;
                sendMessage(JsonConvert.SerializeObject(nativeMessage));
            }
        }

        /// <summary>
        /// Reads only the second argument; the first is not checked, and the reply reuses the
        /// OpenDocument info text.
        /// </summary>
        public void OpenDocumentWithSigning(NativeMessage message, Action<string> sendMessage)
        {
            try
            {
                string info = string.Format("OpenDocument");
                // The request still needs at least two arguments, because index 1 is read even
                // though index 0 is ignored.
                EzdModelWithTokenName ezdModel = DeserializeEzdObjectWithTokenName(message.FunctionArguments[1].ToString());
                ezdModel.SystemName = "ezd";
                controller.OpenDocumentWithSigning(ezdModel);

                NativeMessage nativeMessage = new NativeMessage(message, new List<object>(), info, "", true);
                sendMessage(JsonConvert.SerializeObject(nativeMessage));

                Thread.Sleep(Timeout.Infinite);
            }
            catch (Exception e)
            {
                string info = string.Format("OpenDocument");
                NativeMessage nativeMessage = new NativeMessage(message, message.FunctionArguments, info, "", false);
                nativeMessage.ErrorText = e.Message;
                sendMessage(JsonConvert.SerializeObject(nativeMessage));
            }

        }

        /// <summary>
        /// Unlike the open calls this returns after replying, so the process can exit when signing
        /// finishes.
        /// </summary>
        public void SignDocument(NativeMessage message, Action<string> sendMessage)
        {
            try
            {
                string info = string.Format("SignDocument");
                // Open info, save info and basic metadata are read by position 0, 1 and 2, all
                // required.
                OpenFileInfo openFileInfo = DeserializeToOpenFileInfo(message.FunctionArguments[0].ToString());
                SaveFileInfo saveFileInfo = DeserializeToSaveFileInfo(message.FunctionArguments[1].ToString());
                DocumentBasicMetadata docMetadata = DeserializeToDocumentBasicMetadate(message.FunctionArguments[2].ToString());

                controller.SignDocument(openFileInfo, saveFileInfo, docMetadata);

                NativeMessage nativeMessage = new NativeMessage(message, new List<object>(), info, "", true);
                sendMessage(JsonConvert.SerializeObject(nativeMessage));
            }
            catch (Exception e)
            {
                string info = string.Format("SignDocument");
                // Unlike the open and create handlers, the failure reply here carries an empty
                // list instead of echoing the arguments.
                NativeMessage nativeMessage = new NativeMessage(message, new List<object>(), info, "", false);
                nativeMessage.ErrorText = e.Message;
                sendMessage(JsonConvert.SerializeObject(nativeMessage));
            }
        }
        /// <summary>
        /// Arguments are file descriptors followed by the save info as the last item; with no
        /// arguments the index here is -1 and throws, and nothing catches it in this method.
        /// </summary>
        public void PublishDocumentsInJournal(NativeMessage message, Action<string> sendMessage)
        {
            string info = string.Format("PublishDocumentsInJournal");

            // Example: arguments [a, b, s] give open files from a and b, and save info from s.
            List<IOpenFileInfo> openFiles = DeserializeToOpenFileInfoList(message.FunctionArguments);

            SaveFileInfo saveFileInfo = DeserializeToSaveFileInfo(message.FunctionArguments[message.FunctionArguments.Count - 1].ToString());


            // A throw from parsing or from the controller leaves this method uncaught and reaches
            // MethodChooser.
            controller.PublishDocumentsInJournal(openFiles, saveFileInfo);
            NativeMessage nativeMessage = new NativeMessage(message, new List<object>(), info, "", true);
            sendMessage(JsonConvert.SerializeObject(nativeMessage));
        }

        public void CreateNewEmptyDocument(NativeMessage message, Action<string> sendMessage)
        {
            try
            {
                string info = string.Format("CreateNewEmptyDocument");
                // Only the first argument is read, as the save info; the method returns after
                // replying and does not block.
                SaveFileInfo saveFileInfo = DeserializeToSaveFileInfo(message.FunctionArguments[0].ToString());

                controller.CreateNewEmptyDocument(saveFileInfo);

                NativeMessage nativeMessage = new NativeMessage(message, new List<object>(), info, "", true);
                sendMessage(JsonConvert.SerializeObject(nativeMessage));
            }
            catch (Exception e)
            {
                string info = string.Format("CreateNewEmptyDocument");
                NativeMessage nativeMessage = new NativeMessage(message, new List<object>(), info, "", false);
                nativeMessage.ErrorText = e.Message;
                sendMessage(JsonConvert.SerializeObject(nativeMessage));
            }
        }

        public void PublishInActsDatabase(NativeMessage message, Action<string> sendMessage)
        {
            try
            {
                string info = string.Format("PublishInActsDatabase");
                // Position 0 is the open info and position 1 the save info; a missing one throws
                // and gets a failure reply.
                OpenFileInfo openFileInfo = DeserializeToOpenFileInfo(message.FunctionArguments[0].ToString());
                SaveFileInfo saveFileInfo = DeserializeToSaveFileInfo(message.FunctionArguments[1].ToString());

                controller.PublishInActsDatabase(openFileInfo, saveFileInfo);

                NativeMessage nativeMessage = new NativeMessage(message, new List<object>(), info, "", true);
                sendMessage(JsonConvert.SerializeObject(nativeMessage));
            }
            catch (Exception e)
            {
                string info = string.Format("PublishInActsDatabase");
                NativeMessage nativeMessage = new NativeMessage(message, new List<object>(), info, "", false);
                nativeMessage.ErrorText = e.Message;
                sendMessage(JsonConvert.SerializeObject(nativeMessage));
            }
        }

        /// <summary>
        /// Touches neither the controller nor the arguments, so any request with this name gets a
        /// reply.
        /// </summary>
        public void GetPing(NativeMessage message, Action<string> sendMessage)
        {
            try
            {
                // Local time in the current culture format, so the text varies by machine.
                string info = string.Format("Ping date:{0}.", DateTime.Now.ToString());
                NativeMessage nativeMessage = new NativeMessage(message, new List<object>(), info, "", true);
                sendMessage(JsonConvert.SerializeObject(nativeMessage));
            }
            catch (Exception e)
            {
                // The failure label is "Ping", while the success label carries the timestamp.
                string info = string.Format("Ping");
                NativeMessage nativeMessage = new NativeMessage(message, new List<object>(), info, "", false);
                nativeMessage.ErrorText = e.Message;
                sendMessage(JsonConvert.SerializeObject(nativeMessage));
            }
        }

        /// <summary>
        /// Throws on a null LegislativeBody or on any field that is not valid Base64.
        /// </summary>
        private DocumentMetadata DeserializeToDocumentMetadata(string value)
        {
            // JSON text "null" yields a null result, and the next line then throws
            // NullReferenceException. Each listed string field is decoded in place; any other
            // field keeps its parsed value.
            DocumentMetadata result = JsonConvert.DeserializeObject<DocumentMetadata>(value);
            result.DocumentNumber = Base64Decode(result.DocumentNumber);
            result.DocumentTitle = Base64Decode(result.DocumentTitle);
            result.DocumentType = Base64Decode(result.DocumentType);
            result.LegislativeBody.NameInGenetive = Base64Decode(result.LegislativeBody.NameInGenetive);
            result.LegislativeBody.NameInNominative = Base64Decode(result.LegislativeBody.NameInNominative);
            result.UserName = Base64Decode(result.UserName);
            result.Position = Base64Decode(result.Position);
            result.OrganizationalUnit = Base64Decode(result.OrganizationalUnit);
            result.TemplateID = Base64Decode(result.TemplateID);

            return result;
        }

        /// <summary>
        /// The initial instance is always replaced, either by the parse result or by null, so the
        /// caller gets null on malformed JSON and also for the JSON text "null".
        /// </summary>
        private EzdModel DeserializeEzdObject(string value)
        {
            EzdModel result = new EzdModel();
            try
            {
                result = JsonConvert.DeserializeObject<EzdModel>(value);
            }
            catch (Exception)
            {

                result = null;
            }

            return result;
            

        }
        /// <summary>
        /// Returns null on malformed JSON, so callers setting SystemName then throw a
        /// NullReferenceException, caught by their handlers.
        /// </summary>
        private EzdModelWithTokenName DeserializeEzdObjectWithTokenName(string value)
        {
            EzdModelWithTokenName result = new EzdModelWithTokenName();
            try
            {
                result = JsonConvert.DeserializeObject<EzdModelWithTokenName>(value);
            }
            catch (Exception)
            {

                result = null;
            }

            return result;


        }
        /// <summary>
        /// With no parsed ezdData it re-reads the second request argument as a token-name model,
        /// which can itself be null. Otherwise it copies each ezd field across and leaves TokenName
        /// null.
        /// </summary>
        private EzdModelWithTokenName MapEzdModel(EzdModel ezdData, NativeMessage message)
        {
            EzdModelWithTokenName result;
            if (ezdData == null)
            {
                result = DeserializeEzdObjectWithTokenName(message.FunctionArguments[1].ToString());
               

            }
            else
            {
                result = new EzdModelWithTokenName()
                {
                    DepartmentName = ezdData.DepartmentName,
                    DownloadApiUrl = ezdData.DownloadApiUrl
                    ,
                    UploadApiUrl = ezdData.UploadApiUrl,
                    FileId = ezdData.FileId,
                    JobTitle = ezdData.JobTitle,
                    PersonName = ezdData.PersonName,
                    SystemName = ezdData.SystemName,
                    Token = ezdData.Token,
                    TokenName = null
                };
            }
            return result;
        }
        /// <summary>
        /// Deserializing runs the SaveFileInfo constructor, so this reads configuration and creates
        /// a controller each call.
        /// </summary>
        private SaveFileInfo DeserializeToSaveFileInfo(string value)
        {
            // Decodes the same four fields as DeserializeToOpenFileInfo; for example, a FilePath
            // of "YWJj" becomes "abc".
            SaveFileInfo result = JsonConvert.DeserializeObject<SaveFileInfo>(value);
            result.FilePath = Base64Decode(result.FilePath);
            result.Id = Base64Decode(result.Id);
            result.Token = Base64Decode(result.Token);
            result.Url = Base64Decode(result.Url);

            return result;
        }
        private OpenFileInfo DeserializeToOpenFileInfo(string value)
        {
            // A null parse result, from the JSON text "null", throws NullReferenceException on the
            // next line.
            OpenFileInfo result = JsonConvert.DeserializeObject<OpenFileInfo>(value);
            result.FilePath = Base64Decode(result.FilePath);
            result.Id = Base64Decode(result.Id);
            result.Token = Base64Decode(result.Token);
            result.Url = Base64Decode(result.Url);

            return result;
        }
        private DocumentBasicMetadata DeserializeToDocumentBasicMetadate(string value)
        {
            // Only these four fields are decoded, a subset of the fields that
            // DeserializeToDocumentMetadata decodes.
            DocumentBasicMetadata result = JsonConvert.DeserializeObject<DocumentBasicMetadata>(value);
            result.DocumentNumber = Base64Decode(result.DocumentNumber);
            result.UserName = Base64Decode(result.UserName);
            result.Position = Base64Decode(result.Position);
            result.OrganizationalUnit = Base64Decode(result.OrganizationalUnit);

            return result;
        }
        /// <summary>
        /// Skips the final item, which is the save info; a single-item list gives an empty result.
        /// </summary>
        private List<IOpenFileInfo> DeserializeToOpenFileInfoList(List<object> objList)
        {
            List<IOpenFileInfo> resultFiles = new List<IOpenFileInfo>();
            // With three items, i takes 0 and 1 and item 2 is left for the save info. With an
            // empty list the bound is -1, so the loop never runs.
            for (int i = 0; i < objList.Count - 1; i++) // так как последний объект - saveFileInfo
            {
                var openFile = DeserializeToOpenFileInfo(objList[i].ToString());
                resultFiles.Add(openFile);
            }
            return resultFiles;
        }
        /// <summary>
        /// Null and empty pass through unchanged; any other input must be valid Base64 or
        /// FormatException is thrown. "0J8=" decodes to "П".
        /// </summary>
        private static string Base64Decode(string base64EncodedData)
        {

            if (!string.IsNullOrEmpty(base64EncodedData))
            {
                // The input must be well-formed Base64 with its padding; for example, "YWJj" gives
                // the three bytes of "abc".
                byte[] decodedbytes = Convert.FromBase64String(base64EncodedData);
                // Bytes that are not valid UTF-8 do not throw; Encoding.UTF8 replaces them with
                // U+FFFD.
                return System.Text.Encoding.UTF8.GetString(decodedbytes);
            }
            else
            {
                return base64EncodedData;
            }

        }
    }
}
