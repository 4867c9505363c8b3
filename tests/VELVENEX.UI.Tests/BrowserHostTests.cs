/*
 * Drives the host program end to end, the way the browser does. Each test builds a message that
 * names a function and its arguments. Send starts the program through StartProgram and writes a
 * four-byte length followed by the UTF-8 JSON body. It then waits for a reply framed the same way,
 * which ReadExactly reads. AssertReplyTo checks that the reply echoes the function name and the
 * fixed response id and callback name that Send puts in every message. The tests then look for the
 * outcome in the packages, the saved configuration and the processes that the base class's
 * per-test folder holds.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace VELVENEX.UI.Tests
{
    /// <summary>
    /// The browser's native-messaging host (013) run as the browser runs it: one length-prefixed JSON message written
    /// to its standard input, its reply read from its standard output.
    /// </summary>
    [Collection("Editor")]
    public class BrowserHostTests : EditorTest
    {
        /// <summary>
        /// Null stays null, so that property serializes as JSON null. Any other text becomes the
        /// Base64 of its UTF-8 bytes: "Radca" becomes "UmFkY2E=".
        /// </summary>
        private static string B64(string text) => text == null ? null : Convert.ToBase64String(Encoding.UTF8.GetBytes(text));

        /// <summary>
        /// Shortcut for the usual host program; its standard-error text is discarded.
        /// </summary>
        private JObject Send(string functionName, params object[] arguments) => Send("VELVENEX.Editor.BrowserPlugin.API.exe", out _, functionName, arguments);

        /// <summary>
        /// Sends the message to the program and returns the reply, or null when none comes within the time; the program is
        /// ended then. What it wrote to standard error goes to errors.
        /// </summary>
        private JObject Send(string program, out string errors, string functionName, params object[] arguments)
        {
            // Each argument that is not already a string is serialized to its own JSON text, so
            // FunctionArguments is a list of strings and an object travels as a JSON string inside
            // the outer JSON. The callback name "cb" and response id "r-1" are fixed here, and
            // AssertReplyTo relies on them.
            var message = new { FunctionName = functionName, FunctionCallbackName = "cb", ResponseId = "r-1", Info = "test", FunctionArguments = arguments.Select(x => x is string ? x : JsonConvert.SerializeObject(x)).ToList() };
            byte[] body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(message));
            using (Process host = StartProgram(program))
            {
                // Standard error is read in the background from the start, so it is drained while
                // the host runs rather than after the reply.
                Task<string> error = host.StandardError.ReadToEndAsync();
                Stream input = host.StandardInput.BaseStream;
                // The prefix is the body's byte count from BitConverter, four bytes in the
                // machine's byte order. It is written to the base stream so no text encoding
                // touches it. A 300-byte body goes out as the value 300 in four bytes, followed by
                // the 300 bytes.
                input.Write(BitConverter.GetBytes(body.Length), 0, 4);
                input.Write(body, 0, body.Length);
                // The input stays open after the flush, so the prefix is the host's only way to
                // tell where the message ends.
                input.Flush();
                Stream output = host.StandardOutput.BaseStream;
                // The reply is read on a pool thread so that the wait below can give up. It uses
                // the same framing: four length bytes, then that many bytes of body, or null if
                // the output ends first.
                var read = Task.Run(() =>
                {
                    byte[] length = ReadExactly(output, 4);
                    return length == null ? null : ReadExactly(output, BitConverter.ToInt32(length, 0));
                });
                // Allows 60 seconds for a whole reply; the host is killed afterwards in either
                // case.
                bool answered = read.Wait(TimeSpan.FromSeconds(60));
                // The host may end between the look and the kill.
                try { host.Kill(); } catch (InvalidOperationException) { } catch (System.ComponentModel.Win32Exception) { }
                // The error text is used only if the stream ends within 10 seconds of the kill;
                // otherwise the caller gets an empty string.
                errors = error.Wait(TimeSpan.FromSeconds(10)) ? error.Result : string.Empty;
                // read.Result is read only when answered is true, so it does not block here. The
                // result is null both for no reply in time and for output that ended mid-message.
                return answered && read.Result != null ? JObject.Parse(Encoding.UTF8.GetString(read.Result)) : null;
            }
        }

        /// <summary>
        /// Loops because one Read may return fewer bytes than asked for. A read of 0 before count
        /// bytes have arrived gives null, which Send turns into no reply. A count of 0 returns an
        /// empty array at once.
        /// </summary>
        private static byte[] ReadExactly(Stream stream, int count)
        {
            var buffer = new byte[count];
            int done = 0;
            while (done < count)
            {
                int n = stream.Read(buffer, done, count - done);
                if (n <= 0) return null;
                done += n;
            }
            return buffer;
        }

        private static void AssertReplyTo(JObject reply, string functionName)
        {
            Assert.NotNull(reply);
            Assert.Equal(functionName, (string)reply["FunctionName"]);
            Assert.Equal("r-1", (string)reply["ResponseId"]);
            Assert.Equal("cb", (string)reply["FunctionCallbackName"]);
        }

        [Fact]
        public void PingIsAnswered()
        {
            var reply = Send("getPing");

            AssertReplyTo(reply, "getPing");
            Assert.True((bool)reply["IsSuccess"]);
            // The reply's Info carries the host's ping text, not the "test" that the request sent.
            Assert.StartsWith("Ping date:", (string)reply["Info"]);
        }

        [Fact]
        public void AnUnknownFunctionGetsAnErrorReplyNamingIt()
        {
            // An unknown name still gets a framed reply with the name echoed back; only IsSuccess
            // and ErrorText mark the failure.
            var reply = Send("getCoffee");

            AssertReplyTo(reply, "getCoffee");
            Assert.False((bool)reply["IsSuccess"]);
            Assert.Contains("getCoffee", (string)reply["ErrorText"]);
        }

        [Fact]
        public void DocumentTypesAndIssuingBodiesComeFromTheEditorsConfiguration()
        {
            var types = Send("getDocumentTypes");
            var bodies = Send("getLegislativeBodies");

            AssertReplyTo(types, "getDocumentTypes");
            // The types of both configured bodies come back in body order: uchwala and
            // obwieszczenie from the first, zarzadzenie from the second. Each body returns with
            // its genitive name under NameInGenetive.
            Assert.Equal(new[] { "uchwala", "obwieszczenie", "zarzadzenie" }, types["FunctionArguments"].Select(x => (string)x));
            Assert.Equal(new[] { "Rady Miasta Przykładowo", "Prezydenta Miasta Przykładowo" }, bodies["FunctionArguments"].Select(x => (string)x["NameInGenetive"]));
        }

        /// <summary>
        /// Metadata for createNewDocument. The texts are Base64, while TemplateID is an empty plain
        /// string and DocumentDate a plain DateTime. The body argument is the genitive name that
        /// the created act is expected to carry as its single author.
        /// </summary>
        private static object Metadata(string body) => new
        {
            DocumentNumber = B64("XII/1/2024"), DocumentTitle = B64("w sprawie budżetu"), DocumentType = B64("zarzadzenie"),
            LegislativeBody = new { NameInNominative = B64("Prezydent"), NameInGenetive = B64(body) },
            UserName = B64("Anna Nowak"), Position = B64("Radca"), OrganizationalUnit = B64("Biuro Prawne"), TemplateID = "",
            DocumentDate = new DateTime(2024, 3, 5)
        };

        /// <summary>
        /// The file path and id are Base64 along with a fixed token and the Zsi server's URL. The
        /// tests later read these values back, decoded, from the package's SaveFileInfo.json.
        /// </summary>
        private object SaveInfo(string id, string fileName = "") => new { FilePath = B64(fileName), Id = B64(id), Token = B64("zsi-token"), Url = B64(Zsi.Url) };

        [Fact]
        public void ANewDocumentIsMadeWithItsMetricAndSaveInfoAndTheEditorIsStartedOnIt()
        {
            // The file name from the save info becomes the package's name under TMPDIR/Legislator.
            var reply = Send("createNewDocument", Metadata("Prezydenta Miasta Przykładowo"), SaveInfo("", "zarzadzenie.zipx"));

            AssertReplyTo(reply, "createNewDocument");
            Assert.Equal("", (string)reply["ErrorText"]);
            // TMPDIR points into this test's own Root folder, so the path cannot collide with
            // another test's.
            string zipx = Path.Combine(Root, "TMPDIR", "Legislator", "zarzadzenie.zipx");
            var api = LegislatorApiController.Singleton;
            var metadata = api.GetLegalActMetadata(zipx);
            Assert.Equal("zarzadzenie", metadata.Type);
            Assert.Equal("XII/1/2024", metadata.Number);
            Assert.Equal("Prezydenta Miasta Przykładowo", metadata.Authors.Single().NameGenetive);
            // The save info is stored in the package as a custom file, with its values decoded
            // from Base64.
            var saveInfo = JObject.Parse(Encoding.UTF8.GetString(api.GetCustomFile(zipx, "SaveFileInfo.json")));
            Assert.Equal(Zsi.Url, (string)saveInfo["Url"]);
            Assert.Equal("zsi-token", (string)saveInfo["Token"]);
            // The user of the browser becomes the editor's user, and the editor is started on the new file.
            Assert.Contains("<UserName>Anna Nowak</UserName>", File.ReadAllText(ConfigFilePath));
            // EndProcessesOnTestFiles both returns and kills the processes whose command line
            // holds Root. The editor started by the host is found among them by program name, the
            // -updater argument and the new file's path.
            Assert.Contains(EndProcessesOnTestFiles(), x => x.Contains("VELVENEX.UI.exe") && x.Contains("-updater") && x.Contains(zipx));
        }

        [Fact]
        public void ADocumentMadeFromATemplateOfAnotherTypeTakesTheRootOfItsType()
        {
            // The template is placed in the Zsi folder under the id that TemplateID will name.
            Directory.CreateDirectory(Path.Combine(Zsi.Folder, "TPL-1"));
            File.Copy(CreateAct("szablon.zipx"), Path.Combine(Zsi.Folder, "TPL-1", "szablon.zipx"));
            var metadata = JObject.FromObject(Metadata("Prezydenta Miasta Przykładowo"));
            // CreateAct makes an uchwala act, while DocumentType asks for zarzadzenie. The new
            // package's root element must take the requested type's name.
            metadata["TemplateID"] = B64("TPL-1");

            var reply = Send("createNewDocument", metadata, SaveInfo("", "zarzadzenie.zipx"));

            Assert.Equal("", (string)reply["ErrorText"]);
            using (var zipx = Solmeren.Zipx.ZipxFileController.Open(Path.Combine(Root, "TMPDIR", "Legislator", "zarzadzenie.zipx"), forceExtractAll: true))
                Assert.Equal("zarzadzenie", zipx.GetXml().Name.LocalName);
        }

        [Fact]
        public void ADocumentWhoseDataAreNotBase64FailsWithItsErrorAndNoFile()
        {
            var metadata = JObject.FromObject(Metadata("Prezydenta Miasta Przykładowo"));
            // This one field is left as plain text instead of Base64.
            metadata["DocumentNumber"] = "XII/1/2024";

            var reply = Send("createNewDocument", metadata, SaveInfo("", "inny.zipx"));

            AssertReplyTo(reply, "createNewDocument");
            Assert.NotEqual("", (string)reply["ErrorText"]);
            Assert.False((bool)reply["IsSuccess"]);
            // Passes when the Legislator folder is missing or holds no .zipx file.
            Assert.False(Directory.Exists(Path.Combine(Root, "TMPDIR", "Legislator")) && Directory.GetFiles(Path.Combine(Root, "TMPDIR", "Legislator"), "*.zipx").Any());
        }

        [Fact]
        public void AnOpenedDocumentIsLoadedFromTheZsiServiceWithTheNumberAndDateGiven()
        {
            // A random id; the act is stored in the Zsi folder under it.
            string id = Path.GetFileNameWithoutExtension(Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(Zsi.Folder, id));
            File.Copy(CreateAct(), Path.Combine(Zsi.Folder, id, "projekt.zipx"));
            var open = new { FilePath = B64("projekt.zipx"), Id = B64(id), Token = B64("zsi-token"), Url = B64(Zsi.Url) };
            // The number and date differ from those CreateAct wrote (XII/12/2024, 5 March 2024),
            // so the test can see that they replace them; the empty user fields are plain strings.
            var basic = new { DocumentNumber = B64("XII/7/2024"), DocumentDate = new DateTime(2024, 4, 1), UserName = "", Position = "", OrganizationalUnit = "" };

            var reply = Send("openDocument", open, SaveInfo(id), basic);

            AssertReplyTo(reply, "openDocument");
            Assert.Equal("", (string)reply["ErrorText"]);
            string zipx = Path.Combine(Root, "TMPDIR", "Legislator", "projekt.zipx");
            var metadata = LegislatorApiController.Singleton.GetLegalActMetadata(zipx);
            Assert.Equal("XII/7/2024", metadata.Number);
            Assert.Equal(new DateTime(2024, 4, 1), metadata.Date);
            // The title is not passed, so it stays the one CreateAct wrote.
            Assert.Equal("w sprawie budżetu miasta", metadata.Title);
            Assert.Contains(id, Encoding.UTF8.GetString(LegislatorApiController.Singleton.GetCustomFile(zipx, "SaveFileInfo.json")));
        }

        [Fact]
        public void ADocumentToSignIsLoadedFromTheZsiServiceAndSignedWithTheSimpleSigningCertificate()
        {
            // The host reads the signing settings from the configuration file, so they are saved
            // before it starts.
            UseSimpleSigning();
            Directory.CreateDirectory(Path.Combine(Zsi.Folder, "DOC-7"));
            File.Copy(CreateAct(), Path.Combine(Zsi.Folder, "DOC-7", "do-podpisu.zipx"));
            var open = new { FilePath = B64("do-podpisu.zipx"), Id = B64("DOC-7"), Token = B64("zsi-token"), Url = B64(Zsi.Url) };
            var basic = new { DocumentNumber = B64("XII/9/2024"), DocumentDate = new DateTime(2024, 5, 6), UserName = "", Position = "", OrganizationalUnit = "" };

            var reply = Send("signDocument", open, SaveInfo("DOC-7"), basic);

            AssertReplyTo(reply, "signDocument");
            Assert.Equal("", (string)reply["ErrorText"]);
            string zipx = Path.Combine(Root, "TMPDIR", "Legislator", "do-podpisu.zipx");
            var api = LegislatorApiController.Singleton;
            Assert.True(api.IsSigned(zipx));
            // The package must count as fully signed, not only partly.
            Assert.False(api.IsSignedPartial(zipx));
            Assert.Equal("XII/9/2024", api.GetLegalActMetadata(zipx).Number);
        }

        [Fact]
        public void DocumentsToPublishInTheJournalAreLoadedFromTheZsiServiceAndTheMailboxLoginOpensForThem()
        {
            string[] names = { "uchwala-1.zipx", "uchwala-2.zipx" };
            // Each act is stored under a Zsi id equal to its file name. The Select is lazy, so the
            // folders and copies are made only when ToArray builds Send's arguments below.
            var files = names.Select(name =>
            {
                Directory.CreateDirectory(Path.Combine(Zsi.Folder, name));
                File.Copy(CreateAct(name), Path.Combine(Zsi.Folder, name, name));
                return new { FilePath = B64(name), Id = B64(name), Token = B64("zsi-token"), Url = B64(Zsi.Url) };
            });

            // The host with a user who cancels the mailbox's login.
            var reply = Send("VELVENEX.UI.Tests.exe", out string shown, "publishDocumentsInJournal", files.Concat<object>(new[] { SaveInfo("") }).ToArray());

            // Here the test assembly itself is the program run. Its Main wraps the host and writes
            // each window it cancels to standard error, which arrives in shown.
            AssertReplyTo(reply, "publishDocumentsInJournal");
            Assert.Equal("", (string)reply["ErrorText"]);
            Assert.Contains("Window: Logowanie do Urzędowej Poczty Elektronicznej", shown);
            foreach (string name in names)
            {
                // Each downloaded file must equal, byte for byte, the act that CreateAct made in
                // Root.
                Assert.Equal(File.ReadAllBytes(Path.Combine(Root, name)), File.ReadAllBytes(Path.Combine(Root, "TMPDIR", "Legislator", name)));
            }
        }

        [Fact]
        public void AnEmptyDocumentOfTheDefaultBodyIsMadeAtTheSavePathAndWithoutBodiesTheErrorIsAnswered()
        {
            // A full path under Root, not a bare name, so the file is expected at this path rather
            // than under TMPDIR/Legislator.
            string zipx = Path.Combine(Root, "pusty.zipx");

            var reply = Send("createNewEmptyDocument", SaveInfo("", zipx));

            AssertReplyTo(reply, "createNewEmptyDocument");
            Assert.Equal("", (string)reply["ErrorText"]);
            // No metadata is sent, so the act takes the body marked default in the configuration.
            Assert.Equal("Rady Miasta Przykładowo", LegislatorApiController.Singleton.GetLegalActMetadata(zipx).Authors.Single().NameGenetive);
            Assert.Contains(EndProcessesOnTestFiles(), x => x.Contains("VELVENEX.UI.exe") && x.Contains(zipx));
            // With no bodies left, the second call's new host process reads the saved
            // configuration and must answer with the error.
            ConfigFileController.ConfigFile.LegislativeBodies.Clear();
            SaveConfig();
            Assert.Equal("Nie zdefiniowano żadnego organu wydającego!", (string)Send("createNewEmptyDocument", SaveInfo("", zipx))["ErrorText"]);
        }

        [Fact]
        public void ADocumentToPublishInTheActsDatabaseIsLoadedFromTheZsiServiceAndTheEditorIsStartedOnIt()
        {
            Directory.CreateDirectory(Path.Combine(Zsi.Folder, "DOC-8"));
            File.Copy(CreateAct(), Path.Combine(Zsi.Folder, "DOC-8", "do-bazy.zipx"));
            var open = new { FilePath = B64("do-bazy.zipx"), Id = B64("DOC-8"), Token = B64("zsi-token"), Url = B64(Zsi.Url) };

            var reply = Send("publishInActsDatabase", open, SaveInfo("DOC-8"));

            AssertReplyTo(reply, "publishInActsDatabase");
            Assert.Equal("", (string)reply["ErrorText"]);
            string zipx = Path.Combine(Root, "TMPDIR", "Legislator", "do-bazy.zipx");
            // The file is taken over unchanged: its bytes equal those of the act in Root.
            Assert.Equal(File.ReadAllBytes(Path.Combine(Root, "uchwala.zipx")), File.ReadAllBytes(zipx));
            // This editor is started with the -share argument after the file's path.
            Assert.Contains(EndProcessesOnTestFiles(), x => x.Contains("VELVENEX.UI.exe") && x.Contains(zipx + " -share"));
        }

        [Fact]
        public void AnOpenedDocumentTheServiceDoesNotHaveFailsWithItsError()
        {
            // This id has no folder in the Zsi server. The basic data here are plain empty
            // strings, with no date.
            var open = new { FilePath = B64("brak.zipx"), Id = B64("nieznany"), Token = B64("zsi-token"), Url = B64(Zsi.Url) };
            var basic = new { DocumentNumber = "", UserName = "", Position = "", OrganizationalUnit = "" };

            var reply = Send("openDocument", open, SaveInfo("nieznany"), basic);

            AssertReplyTo(reply, "openDocument");
            // The error text must name the missing id.
            Assert.Contains("nieznany", (string)reply["ErrorText"]);
        }

        [Fact]
        public void AnEzdDocumentIsUploadedToTheEzdApiUnderItsTokenHeaderAndOpenedFromIt()
        {
            // A second EzdServer on its own folder, created with X-EZD, the token name that this
            // test's model sends.
            using (var ezdServer = new Solmeren.StandIns.Ezd.EzdServer(0, Path.Combine(Root, "ezd-x"), "X-EZD"))
            {
                var ezd = new { FileId = "EZD-42", Token = "ezd-token", TokenName = "X-EZD", UploadApiUrl = ezdServer.UploadUrl, DownloadApiUrl = ezdServer.DownloadUrl, PersonName = "Ewa Zych", JobTitle = "Sekretarz", DepartmentName = "Kancelaria" };

                // On this path the first argument is the plain string "ezd", and the model's
                // fields are sent as they are, not in Base64.
                var created = Send("createNewDocument", "ezd", ezd);
                var opened = Send("openDocument", "ezd", ezd);

                Assert.Equal("", (string)created["ErrorText"]);
                // The server's stored copy of the upload is read back to check that it is an
                // uchwala act.
                string stored = ezdServer.GetFilePath("EZD-42");
                Assert.Equal("uchwala", LegislatorApiController.Singleton.GetLegalActMetadata(stored).Type);
                Assert.Equal("", (string)opened["ErrorText"]);
                // Opening downloads the file into the EOD/Temp folder under this test's
                // XDG_DATA_HOME, and its custom files are read from there.
                string downloaded = Path.Combine(Root, "XDG_DATA_HOME", "EOD", "Temp", Path.GetFileName(stored));
                // A leading byte-order mark is trimmed from the text before parsing.
                var model = JObject.Parse(Encoding.UTF8.GetString(LegislatorApiController.Singleton.GetCustomFile(downloaded, "EzdModel.json")).TrimStart('\uFEFF'));
                Assert.Equal("X-EZD", (string)model["TokenName"]);
                Assert.Equal("ezd", (string)model["SystemName"]);
            }
        }

        [Fact]
        public void AnEzdDocumentWhoseModelGivesNoJobTitleIsMadeAndUploaded()
        {
            using (var ezdServer = new Solmeren.StandIns.Ezd.EzdServer(0, Path.Combine(Root, "ezd-y"), "X-EZD"))
            {
                // JobTitle is serialized as JSON null.
                var ezd = new { FileId = "EZD-44", Token = "ezd-token", TokenName = "X-EZD", UploadApiUrl = ezdServer.UploadUrl, DownloadApiUrl = ezdServer.DownloadUrl, PersonName = "Ewa Zych", JobTitle = (string)null, DepartmentName = "Kancelaria" };

                var created = Send("createNewDocument", "ezd", ezd);

                Assert.Equal("", (string)created["ErrorText"]);
                Assert.True(File.Exists(ezdServer.GetFilePath("EZD-44")));
                // PersonName becomes the editor's user in the saved configuration.
                Assert.Contains("<UserName>Ewa Zych</UserName>", File.ReadAllText(ConfigFilePath));
            }
        }

        [Fact]
        public void AnEzdDocumentTheApiRefusesIsNotOpened()
        {
            // This uses the default Ezd server with a token name other than X-EZD. The host must
            // report the refusal with 401 in its error text.
            var ezd = new { FileId = "EZD-43", Token = "ezd-token", TokenName = "X-INNY", UploadApiUrl = Ezd.UploadUrl, DownloadApiUrl = Ezd.DownloadUrl, PersonName = "Ewa Zych", JobTitle = "Sekretarz", DepartmentName = "Kancelaria" };

            var reply = Send("openDocument", "ezd", ezd);

            AssertReplyTo(reply, "openDocument");
            Assert.Contains("401", (string)reply["ErrorText"]);
        }
    }
}
