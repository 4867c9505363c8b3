/*
 * Signs documents with a user-chosen certificate, in two ways: XML files get a XAdES signature or
 * counter-signature, and PDF files get a PAdES signature. For XML, SignAsync fills in the settings
 * (asking the user if none are given) and runs Sign on a BackgroundWorker. It pumps the UI message
 * loop until the worker finishes, then turns the result stored in a static field into a bool or a
 * thrown exception. For PDF, SignPades signs in place with SecureBlackbox and falls back to
 * PackageSignerManager if that fails. All state is static, so only one signing run can be in
 * progress at a time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Solmeren.Common;
using Solmeren.Common.Enumerations;
using Solmeren.Common.Interfeces;
using Solmeren.Common.Settings;
using Solmeren.Nes.ArchivalPackage.Cryptography;
using Solmeren.Nes.Xades.Exceptions;
using Solmeren.Security.Forms.VisualSettingsPades;
using Solmeren.Security.SBXML.Common;
using Solmeren.Security.SBXML.Signing;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.UserSkins;
using DevExpress.XtraEditors;
using SBCryptoProvWin32;
using SBCustomCertStorage;
using SBPAdES;
using SBPDF;
using SBPDFCore;
using SBPDFSecurity;
using SBSimpleSSL;
using SBStringList;
using SBTSPClient;
using SBUtils;
using SBWinCertStorage;
using SBX509;
using SBXAdES;
using SBXMLAdESIntf;
using SBXMLCore;
using SBXMLDefs;
using SBXMLSec;
using SBXMLSig;

namespace Solmeren.Security.Forms
{
	/// <summary>
	/// Static entry point for signing. The events declared here let the host application answer
	/// questions and show progress text during signing.
	/// </summary>
	public static class SigningFormController
	{
		#region Events

		/// <summary>
		/// Raised by ShowQuestionDialog with the question text as sender. A handler that sets
		/// Cancel to true answers "no"; with no handler the answer is "yes".
		/// </summary>
		public static event CancelEventHandler DialogMustBeShown;

		/// <summary>
		/// Sets every event declared here to null, dropping all subscribers at once. Call it
		/// between runs so that handlers from an earlier caller do not fire again.
		/// </summary>
		public static void ClearEvents()
		{
			if (DialogMustBeShown.IsNotNull())
			{
				DialogMustBeShown = null;
			}
			if (OnShowDialog.IsNotNull())
			{
				OnShowDialog = null;
			}
			if (OnCertificateSelected.IsNotNull())
			{
				OnCertificateSelected = null;
			}
			if (SignBegin.IsNotNull())
			{
				SignBegin = null;
			}
			if (SignEnd.IsNotNull())
			{
				SignEnd = null;
			}
		}

		/// <summary>
		/// obsłuzyc event w klasie wołającej w celu nadpisania komunikatów uzywanych w procesie podpisywania
		/// </summary>
		public static event EventHandler<EventArgs<bool>> OnShowDialog;
		/// <summary>
		/// Raised after a certificate choice, with the SignSettings object as sender. Any handler
		/// exception is swallowed in DoCertyficateSelected.
		/// </summary>
		public static event EventHandler<System.EventArgs> OnCertificateSelected;

		/// <summary>
		/// SignBegin is raised at the start of the final SignAsync overload. SignEnd is raised only
		/// after Sign has saved the document, so it does not fire on a cancelled or failed run.
		/// </summary>
		public static event EventHandler SignBegin;
		public static event EventHandler SignEnd; 
		#endregion

		#region EventsActivation
		/// <summary>
		/// Forwards a status text to OnShowDialog handlers, passing the text as the sender. The
		/// flag is true while a dialog is expected, for example while settings are being chosen,
		/// and false while work runs without user input.
		/// </summary>
		public static void DoShowDialog(string dialogDisplayText, bool flag)
		{
			if (OnShowDialog != null)
			{
				OnShowDialog(dialogDisplayText, new EventArgs<bool>(flag));
			}
		}

        /// <summary>
        /// Notifies OnCertificateSelected subscribers. Exceptions from handlers are ignored, so a
        /// broken subscriber cannot stop signing. It can be called with null settings when the
        /// dialog is cancelled.
        /// </summary>
        public static void DoCertyficateSelected(SignSettings settings)
        {
            try
            {
                if (OnCertificateSelected != null)
                {
                    OnCertificateSelected(settings, new System.EventArgs());
                }
            }
            catch
            {
                // ignored
            }
        }


        /// <summary>
        /// The worker for the current SignAsync run. It is replaced on every call, and its
        /// completion handler writes xmlAsyncResult.
        /// </summary>
        private static BackgroundWorker worker = null;
        /// <summary>
        /// Holds the outcome of the worker: a boxed bool on success, an Exception on failure, or
        /// null if the worker never ran or produced no result. SignAsync resets it before each run.
        /// </summary>
        private static object xmlAsyncResult = null;
        /// <summary>
        /// When true, the next duplicate-certificate check reloads the source XML from disk. When
        /// false, it reuses currentDocument. Sign sets this to false inside the re-selection loop
        /// so repeated checks read the file only once.
        /// </summary>
        private static bool reloadCurrentDocument = true;
        /// <summary>
        /// Cached parse of the source XML, used only for finding certificates in its existing
        /// signatures.
        /// </summary>
        private static XElement currentDocument = null;
        /// <summary>
        /// Compared with the XAdES processor's XAdESForm value: only a signature in this form is
        /// counter-signed. socketExceptionHandling also assigns it to the signer when the timestamp
        /// server cannot be reached.
        /// </summary>
        private const short XAdESBesForm = 2;
        #endregion

        #region Sign

		/// <summary>
		/// Returns true when no handler sets Cancel. A run with no subscriber therefore always goes
		/// ahead.
		/// </summary>
		private static bool ShowQuestionDialog(string message)
        {
			var e = new CancelEventArgs(false);
			if (DialogMustBeShown.IsNotNull())
			{
				DialogMustBeShown(message, e);
			}
            return !e.Cancel;
        }

        /// <summary>
        /// Unpacks SigningData into the positional overload. Note that qualifiedOnly is the
        /// negation of UseUnqualifiedCertificates.
        /// </summary>
        public static bool SignAsync(SigningData data,bool initialsSign = false)
        {
            var sourceFilePath = data.FileName;
            var destFilePath = data.DestFileName;
            var overwriteDestFile = data.OverwriteDestination;
			var qualifiedOnly = !data.UseUnqualifiedCertificates;
			var counterSign = data.CounterSignOption;
            // TSA fields are not set here, so any TSA URL and serial carried by this proxy object
            // stay at their defaults.
            var proxy = new TspProxySettings
                            {
                                Address = data.ProxyHost,
                                Password = data.ProxyPassword,
                                Port = data.ProxyPort,
                                UseProxy = data.Proxy,
                                UserName = data.ProxyUserName,
                            };
            return SignAsync(sourceFilePath,destFilePath,overwriteDestFile,qualifiedOnly,counterSign,proxy,data.DocumentDate,initialsSign);
        }

        /// <summary>
        /// Forwards with no include or exclude lists, so no attachment references are added even if
        /// the settings ask for them.
        /// </summary>
        public static bool SignAsync(string sourceFilePath, string destFilePath, bool overwriteDestFile, bool qualifiedOnly, CounterSignOption counterSign, TspProxySettings proxy, DateTime documentDate, bool initialsSign = false)
		{
			return SignAsync(sourceFilePath, destFilePath, overwriteDestFile, qualifiedOnly, counterSign, proxy, null, null, documentDate, initialsSign);
		}

        /// <summary>
        /// Same as above, but the caller can pass settings in and receive the chosen settings back
        /// through ref.
        /// </summary>
        public static bool SignAsync(string sourceFilePath, string destFilePath, bool overwriteDestFile, bool qualifiedOnly, CounterSignOption counterSign, TspProxySettings proxy, ref SignSettings settings, DateTime documentDate, bool initialsSign = false)
        {
            return SignAsync(sourceFilePath, destFilePath, overwriteDestFile, qualifiedOnly, counterSign, proxy, ref settings, null, null, documentDate, initialsSign);
        }


        /// <summary>
        /// Uses local null settings, so the settings dialog is always shown.
        /// </summary>
        public static bool SignAsync(string sourceFilePath, string destFilePath, bool overwriteDestFile, bool qualifiedOnly, CounterSignOption counterSign, TspProxySettings proxy, string[] startWith, string[] withoutFiles, DateTime documentDate, bool initialsSign = false, bool documentDateEnabled = true)
        {
            SignSettings settings = null;

            return SignAsync(sourceFilePath, destFilePath, overwriteDestFile, qualifiedOnly, counterSign, proxy, ref settings, startWith, withoutFiles, documentDate, initialsSign, documentDateEnabled);

        }

        /// <summary>
        /// Final overload. It runs Sign on a BackgroundWorker and blocks the calling thread while
        /// keeping the UI responsive. It returns true on success, throws OperationCanceledException
        /// when nothing was signed, and otherwise rethrows the worker's error wrapped with a
        /// user-facing message.
        /// </summary>
        public static bool SignAsync(string sourceFilePath, string destFilePath, bool overwriteDestFile, bool qualifiedOnly, CounterSignOption counterSign, TspProxySettings proxy, ref SignSettings settings, string[] startWith, string[] withoutFiles, DateTime documentDate, bool initialsSign = false, bool documentDateEnabled = true)
        {
            xmlAsyncResult = null;

            if (SignBegin.IsNotNull())
            {
                SignBegin(new object(), new System.EventArgs());
            }

            worker = new BackgroundWorker
                     {
                         WorkerReportsProgress = true,
                         WorkerSupportsCancellation = true
                     };
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
            worker.ProgressChanged += worker_ProgressChanged;

            // Jeżeli przyjdzie null to pobierz settings z okienka
            if (settings.IsNull())
            {
                // On a background thread the skin is registered again with force, so that the
                // settings dialog created on this thread uses the configured skin.
                if (Thread.CurrentThread.IsBackground)
                {
                    RegisterApplicationSkinStyles(true);
                }
                DoShowDialog("Wybieranie ustawień podpisu...", true);
                settings = SecurityFormController.GetSignSettings(qualifiedOnly, counterSign, documentDate, initialsSign, documentDateEnabled);
                DoCertyficateSelected(settings);
                DoShowDialog("Składanie podpisu...", false);
            }

            // If the dialog was cancelled, settings stay null, the worker never starts,
            // xmlAsyncResult stays null, and the method throws OperationCanceledException below.
            if (settings.IsNotNull())
            {
                DoCertyficateSelected(settings);
                // Proxy and TSA values from the caller always overwrite whatever the settings
                // already held, including settings passed in by reference.
                settings.ProxyHost = proxy.Address;
                settings.ProxyPort = proxy.Port;
                settings.ProxyUserName = proxy.UserName;
                settings.ProxyPassword = proxy.Password;
                settings.ProxyUse = proxy.UseProxy;
                settings.TsaCertificateSerial = proxy.TsaCertificateSerial;
                settings.TsaUrl = proxy.TsaUrl;
                
                BackgroundWorker backgroundWorker = worker;
                var eventArgs = new SigningWorkEventArgs
                                    {
                                        DestFilePath = destFilePath,
                                        OverwriteDestFile = overwriteDestFile,
                                        Settings = settings,
                                        SourceFilePath = sourceFilePath,
                                        Worker = worker,
                                        IncludeFilesStartWith = startWith,
                                        ExcludeFilesStartWith = withoutFiles,
                                        DocumentDate = documentDate
                                    };
                backgroundWorker.RunWorkerAsync(eventArgs);

                // Busy-wait that polls every 200 ms and pumps Windows messages. This lets
                // ProgressChanged and RunWorkerCompleted, which are marshalled to this thread, run
                // and set xmlAsyncResult before the loop ends.
                while (worker.IsBusy)
                {
                    Thread.Sleep(200);
                    Application.DoEvents();
                }
            }

            // Null means Sign never ran or the worker left no result, and it is reported as a
            // cancellation.
            if (xmlAsyncResult == null)
            {
                throw new OperationCanceledException();
            }

            // worker_DoWork already wraps this exception type in a plain Exception, so this branch
            // only applies if such an object reaches xmlAsyncResult another way.
            if (xmlAsyncResult is EElWin32CryptoProviderError)
            {
                var e = xmlAsyncResult as EElWin32CryptoProviderError;
                // Both message fragments are mapped to one explanation: the keys for the chosen
                // certificate could not be obtained, for example because the card is not in the
                // reader.
                if (e.Message.Contains("Failed to acquire key context") || e.Message.Contains("RSA key data expected"))
                {
                    throw new Exception(
                        "Nie można podpisać dokumentu.\r\nNie można pozyskać kluczy dla wybranego certyfikatu.\r\nPrawdopodobnie przyczyny:\r\n" +
                        "\t- karta nie znajduje się w czytniku,\r\n" +
                        "\t- certyfikat nie został poprawnie zainstalowany w systemie,\r\n" +
                        "\t- czytnik nie został podłączony.\r\n" +
                        "\r\nSzczegóły:\r\n" +
                        e.Message, e);
                }

                throw new Exception("Nie można podpisać dokumentu:\r\n" + (xmlAsyncResult as Exception).Message, e);
            }

            if (xmlAsyncResult is EElXMLSecurityError)
            {
                var e = xmlAsyncResult as EElXMLSecurityError;
                if (e.Message.Contains("Failed to acquire key context") || e.Message.Contains("RSA key data expected"))
                {
                    throw new Exception(
                        "Błąd w podsystemie zabezpieczeń. Nie można podpisać dokumentu.\r\nNie można pozyskać kluczy dla wybranego certyfikatu.\r\nPrawdopodobnie przyczyny:\r\n" +
                        "\t- karta nie znajduje się w czytniku,\r\n" +
                        "\t- certyfikat nie został poprawnie zainstalowany w systemie,\r\n" +
                        "\t- czytnik nie został podłączony.\r\n" +
                        "\r\nSzczegóły:\r\n" +
                        e.Message, e);
                }

                throw new Exception("Błąd w podsystemie zabezpieczeń. Nie można podpisać dokumentu:\r\n" + (xmlAsyncResult as Exception).Message, e);
            }

            // Any other exception, including OperationCanceledException raised inside Sign, is
            // wrapped in a plain Exception with a "cannot sign" prefix, keeping the original as
            // the inner exception.
            if (xmlAsyncResult is Exception)
            {
                throw new Exception("Nie można podpisać dokumentu:\r\n" + (xmlAsyncResult as Exception).Message, xmlAsyncResult as Exception);
            }

            // The only remaining case is the bool returned by Sign: false when the document or its
            // root element could not be obtained.
            return (bool)xmlAsyncResult;
        }

        /// <summary>
        /// Runs on the thread that started the worker. Progress percentage 1 stands for "dialog
        /// expected" and 0 for "working", matching the mapping in SigningWorkEventArgs_OnProgress.
        /// </summary>
        static void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            DoShowDialog(e.UserState.ToString(), e.ProgressPercentage == 1);
            Application.DoEvents();
        }

        /// <summary>
        /// Stores the result that worker_DoWork put in DoWorkEventArgs.Result. Exceptions are
        /// caught in DoWork and stored as results, so e.Error is not consulted.
        /// </summary>
        static void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            xmlAsyncResult = e.Result;
        }

        /// <summary>
        /// Runs Sign on the worker thread and never lets an exception escape. Failures become the
        /// result object that SignAsync inspects afterwards.
        /// </summary>
        static void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Application.DoEvents();
                var sigEvent = e.Argument as SigningWorkEventArgs;
                if (sigEvent != null)
                {
                    // Connects the argument's progress reports to the worker, so Sign's DoProgress
                    // calls reach ProgressChanged.
                    sigEvent.OnProgress += SigningWorkEventArgs_OnProgress;
                    e.Result = Sign(sigEvent);
                }
            }
            catch (EElWin32CryptoProviderError ex)
            {
                // A message containing this numeric code is reported as the certificate not
                // supporting the chosen algorithm. Key-context failures get the card-reader
                // explanation, and all other provider errors get a generic security-subsystem
                // message.
                if (ex.Message.Contains("-2146893816"))
                {
                    e.Result = new Exception("Błąd w module Win32CryptoProvider.\r\nWskazany certyfikat nie wspiera wybranego algorytmu.\r\n\r\nSzczegóły:\r\n" + ex.Message, ex);
                }
                else if (ex.Message.Contains("Failed to acquire key context") || ex.Message.Contains("RSA key data expected"))
                {
                    e.Result = new Exception(
                            "Błąd w podsystemie zabezpieczeń. Nie można podpisać dokumentu.\r\nNie można pozyskać kluczy dla wybranego certyfikatu.\r\nPrawdopodobnie przyczyny:\r\n\t- karta nie znajduje się w czytniku,\r\n\t- certyfikat nie został poprawnie zainstalowany w systemie,\r\n\t- czytnik nie został podłączony.\r\n\r\nSzczegóły:\r\n" +
                            ex.Message, ex);
                }
                else
                {
                    e.Result = new Exception(
                        "Błąd w podsystemie zabezpieczeń. Nie można podpisać dokumentu:\r\n" +
                        ex.Message, ex);
                }
            }
            catch (Exception ex)
            {
                e.Result = ex;
            }
        }

        /// <summary>
        /// Only a BackgroundWorker sender is forwarded. The bool becomes percentage 1 or 0, and the
        /// text travels as UserState.
        /// </summary>
        static void SigningWorkEventArgs_OnProgress(object sender, EventArgs<bool, string> e)
        {
            if (sender is BackgroundWorker)
            {
                var bw = sender as BackgroundWorker;
                bw.ReportProgress(e.Entity ? 1 : 0, e.Entity2);
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Core XML signing. It gets settings if none were given, and keeps re-asking while the
        /// chosen certificate already signed the file and the user declines to reuse it. It then
        /// loads the document, adds optional file references, and either counter-signs the last BES
        /// signature or saves a new signature. Finally it writes the destination file. It returns
        /// true after saving and false if the document or its root element is missing.
        /// </summary>
        internal static bool Sign(SigningWorkEventArgs e)
        {
            if (!SigningController.Initialized)
            {
                e.DoProgress(false, "Inicjalizacja...");
                SigningController.Initialize();
            }

            // DateTime.MinValue means "no date given"; the current time is used instead.
            if (e.DocumentDate == DateTime.MinValue)
            {
                e.DocumentDate = DateTime.Now;
            }

            if (e.Settings == null)
            {
                RegisterApplicationSkinStyles(true);
                e.DoProgress(true, "Wybierz ustawienia podpisu");
                // This fallback dialog always allows unqualified certificates and permits
                // counter-signing, whatever the caller asked for.
                e.Settings = SecurityFormController.GetSignSettings(false, CounterSignOption.Allow, e.DocumentDate);
                if (e.Settings == null)
                {
                    throw new OperationCanceledException();
                }
                DoCertyficateSelected(e.Settings);
                e.DoProgress(false, "Załadowanie dokumentu do podpisania...");
            }

            if (e.Settings.IsNotNull())
            {

                reloadCurrentDocument = true;
                DoCertyficateSelected(e.Settings);

                // Repeats until the selected certificate's serial number does not appear in the
                // existing signatures, or until the user agrees to reuse it. Cancelling the dialog
                // throws OperationCanceledException.
                while (existsingSerialIsSelected(e))
                {
                    // Keeps the cached XML for the following checks, because the source file is
                    // the same.
                    reloadCurrentDocument = false;
                    RegisterApplicationSkinStyles();
                    e.DoProgress(true, "Wybierz ustawienia podpisu");
                    if (
                        ShowQuestionDialog(
                            "Wybrano certyfikat, którego użyto do składania poprzedniego podpisu.\r\nCzy na pewno chcesz użyć tego certyfikatu?"))
                    {
                        break;
                    }
                    
                    var settings = SecurityFormController.GetSignSettings(e.Settings.QualifiedOnly, e.Settings.FirstCounterSignOption, e.DocumentDate);
                    
                    if (settings == null)
                    {
                        throw new OperationCanceledException();
                    }

                    DoCertyficateSelected(settings);
                    // A newly chosen SignSettings object does not carry proxy or TSA data, so it
                    // is copied from the previous settings before being swapped in.
                    settings.ProxyHost = e.Settings.ProxyHost;
                    settings.ProxyPort = e.Settings.ProxyPort;
                    settings.ProxyUserName = e.Settings.ProxyUserName;
                    settings.ProxyPassword = e.Settings.ProxyPassword;
                    settings.ProxyUse = e.Settings.ProxyUse;
                    settings.TsaCertificateSerial = e.Settings.TsaCertificateSerial;
                    settings.TsaUrl = e.Settings.TsaUrl;
                    e.Settings = settings;
                }


                e.DoProgress(false, "Załadowanie dokumentu do podpisania...");
                reloadCurrentDocument = true;
                e.Settings.FileName = e.SourceFilePath;
                e.DoProgress(false, "Załadowanie dokumentu do podpisania...");
                TElXMLDOMDocument document = SigningController.GetDocument(e.Settings);

                if (document.IsNotNull())
                {
                    e.DoProgress(false, "Tworzenie sygnatury podpisu...");
                    using (var signer = SigningController.GetSigner(document, e.Settings))
                    {

                        // The include list takes precedence. If it is non-null, the exclude list
                        // is ignored even when the include list is empty, and then no references
                        // are added at all.
                        if (e.Settings.AddAttachmentReferences)
                        {
                            if (e.IncludeFilesStartWith.IsNotNull())
                            {
                                if (e.IncludeFilesStartWith.Length > 0)
                                {
                                    // Searches the source file's directory and all its
                                    // subdirectories. The source file itself is a candidate and is
                                    // treated like any other file.
                                    var files = Directory.GetFiles(Path.GetDirectoryName(e.SourceFilePath), "*.*",
                                                                    SearchOption.AllDirectories);
                                    foreach (var file in files)
                                    {
                                        if (Path.GetFileName(file).ContainsInTable(true, e.IncludeFilesStartWith))
                                        {
                                            e.DoProgress(false, "Dodanie referencji do pliku " + Path.GetFileName(file) + "...");
                                            SigningController.AddReferenceToFile(file, signer, e.Settings);
                                        }
                                    }
                                    // Applied once, after all references are added, rather than
                                    // after each one.
                                    SigningController.UpdateSigner(e.Settings, signer);
                                }
                            }
                            else if (e.ExcludeFilesStartWith.IsNotNull() && e.ExcludeFilesStartWith.Length > 0)
                            {
                                var files = Directory.GetFiles(Path.GetDirectoryName(e.SourceFilePath), "*.*",
                                                                SearchOption.AllDirectories);
                                foreach (var file in files)
                                {
                                    if (!Path.GetFileName(file).ContainsInTable(true, e.ExcludeFilesStartWith))
                                    {
                                        e.DoProgress(false, "Dodanie referencji do pliku " + Path.GetFileName(file) + "...");
                                        SigningController.AddReferenceToFile(file, signer, e.Settings);
                                    }
                                }
                                SigningController.UpdateSigner(e.Settings, signer);
                            }
                        }

                        // The library DOM is serialized to an XElement so that existing signatures
                        // can be examined with LINQ to XML.
                        var documentElement = document.OuterXML.ToXElement();
                        XElement rootSignature = null;
                        var existsingSignature = false;

                        try
                        {
                            if (documentElement.IsNotNull())
                            {
                                // Takes the last top-level Signature element, meaning the most
                                // recently appended signature directly under the root.
                                rootSignature = documentElement.Elements().Where(x => x.Name.LocalName == "Signature").LastOrDefault();
                                existsingSignature = rootSignature.IsNotNull();
                            }
                            else
                            {
                                // Used when the serialized XML could not be turned into an
                                // XElement. Any failure here is swallowed, which leaves the file
                                // treated as unsigned.
                                rootSignature = document.DocumentElement.FindNode("ds:Signature").OuterXML.ToXElement();
                                existsingSignature = rootSignature.IsNotNull();
                            }
                        }
                        catch
                        { }

                        TElXMLDOMNode node = document.DocumentElement;

                        if (node.IsNotNull())
                        {
                            e.DoProgress(true, "Składanie podpisu...");
                            try
                            {
                                var saveSignature = true;
                                // Runs at most once in practice: each branch either continues with
                                // existingSignature set to false, which ends the loop, or breaks.
                                // When it ends with false, saveSignature stays true and a new
                                // signature is saved.
                                while (existsingSignature)
                                {
                                    // If the last signature carries one of these XPath transforms,
                                    // and counter-signing was not requested, it is treated as an
                                    // independent signature. The new signature is then added
                                    // alongside it instead of counter-signing it.
                                    if (rootSignature.IsNotNull() && !e.Settings.CounterSignedOption)
                                    {
                                        if (rootSignature.Descendants().Where(x => x.Name.LocalName == "XPath" && (x.Value == "not(ancestor-or-self::a:metryka)" || x.Value == "not(ancestor-or-self::*[local-name() = 'Signature']) and not(ancestor-or-self::*[local-name() = 'metryka']) and not(ancestor-or-self::*[local-name() = 'do-aktu'])")).Count() > 0)
                                        {
                                            existsingSignature = false;
                                            continue;
                                        }
                                    }
                                    var sp = new TElXMLVerifier();
                                    var processor = new TElXAdESVerifier();
                                    sp.XAdESProcessor = processor;

                                    // The library DOM is searched again because the verifier needs
                                    // the native node, not the XElement copy.
                                    var sigNode = document.DocumentElement.ChildNodes.AsEnumerable<TElXMLDOMNode>().Where(x => x.LocalName == "Signature").LastOrDefault() as TElXMLDOMElement;
                                    if (sigNode.IsNotNull())
                                    {
                                        sp.Load(sigNode);

                                        // A counter-signature references the target's
                                        // SignatureValue by ID, so a signature without that ID
                                        // cannot be counter-signed and a new signature is saved
                                        // instead.
                                        if (sp.Signature.SignatureValue.ID.IsNullOrEmpty())
                                        {
                                            existsingSignature = false;
                                            continue;
                                        }

                                        if (sp.XAdESProcessor.XAdESForm != XAdESBesForm)
                                        {
                                            existsingSignature = false;
                                            continue;
                                        }
                                        // The signer's document references are replaced by a
                                        // single CountersignedSignature reference to the target's
                                        // SignatureValue. Any attachment references added earlier
                                        // are therefore dropped in this case.
                                        signer.References.Clear();
                                        var reference = new TElXMLReference
                                        {
                                            ID = "ID-" + string.Empty.GenerateId(),
                                            RefType = "http://uri.etsi.org/01903#CountersignedSignature",
                                            URI = "#" + sp.Signature.SignatureValue.ID,
                                            DigestMethod = e.Settings.GetDigestMethod()
                                        };
                                        signer.References.Add(reference);

                                        processor.AddCounterSignature(signer);
                                    }
                                    // Also reached when no Signature node is found in the DOM.
                                    saveSignature = false;
                                    break;
                                }
                                if (saveSignature)
                                {
                                    try
                                    {
                                        // On a TSA connection failure the signer is downgraded to
                                        // BES without a timestamp and Save is retried once. A
                                        // second failure propagates to the outer catch or out of
                                        // Sign.
                                        signer.Save(ref node);
                                    }
                                    catch (EElSimpleSSLClientError)
                                    {
                                        socketExceptionHandling(signer);
                                        signer.Save(ref node);
                                    }
                                    catch (System.Net.Sockets.SocketException)
                                    {
                                        socketExceptionHandling(signer);
                                        signer.Save(ref node);
                                    }
                                }

                            }

                            catch (EElSimpleSSLClientError)
                            {
                                // Connection errors from the counter-sign path are handled without
                                // a retry.
                                socketExceptionHandling(signer);
                            }
                            catch (System.Net.Sockets.SocketException)
                            {
                                socketExceptionHandling(signer);
                            }

                            e.DoProgress(false, "Zapisywanie podpisanego pliku...");

                            //usuniecie starego pliku
                            if (e.OverwriteDestFile)
                            {
                                // The old destination file is removed first so that SaveDocument
                                // creates it fresh.
                                e.DestFilePath.FileDelete();
                            }

                            //stworzenie nowego
                            SigningController.SaveDocument(document, e.DestFilePath);

                            if (SignEnd.IsNotNull())
                            {
                                SignEnd(new object(), new System.EventArgs());
                            }

                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Warns the user that the timestamp server is unreachable. It then sets the signer to the
        /// BES form and removes its TSP client, so the next Save needs no network.
        /// </summary>
        private static void socketExceptionHandling(TElXMLSigner signer)
        {
            RegisterApplicationSkinStyles();
            XtraMessageBox.Show("Nie można uzyskać połączenia z serwerem znacznika czasu!\r\nPrawdopodobnie aplikacja nie posiada dostępu do internetu lub nie ustawiono serwera Proxy.\r\nZostanie utworzona sygnatura XAdES-BES.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            signer.XAdESProcessor.XAdESForm = XAdESBesForm;
            signer.XAdESProcessor.TSPClient = null;
        }


        #endregion

        #region Checking signatureForm

        /// <summary>
        /// Despite its name, returns the text content (the encoded certificates) of every
        /// X509Certificate element found anywhere inside each top-level Signature of the source
        /// file. The result is empty when the file has no signatures.
        /// </summary>
        private static string[] getExistsingSignaturesSubjectNames(SigningWorkEventArgs e)
        {
            var signaturesSubjectNames = new List<string>();
            if (currentDocument == null || reloadCurrentDocument)
            {
                currentDocument = XElement.Load(e.SourceFilePath);
            }
            var signatureElements = currentDocument.Elements().Where(xe => xe.Name.LocalName == "Signature");
            if (signatureElements.Count() > 0)
            {
                foreach (var signature in signatureElements)
                {
                    var x509Certificates = signature.Descendants().Where(xe => xe.Name.LocalName == "X509Certificate");
                    foreach (var x509Certificate in x509Certificates)
                    {
                        signaturesSubjectNames.Add(x509Certificate.Value);
                    }
                }
            }
            return signaturesSubjectNames.ToArray();
        }


        /// <summary>
        /// Formats bytes as spaced hex for comparison; for example {0x0A, 0x1B} gives "0A 1B".
        /// </summary>
        private static string getByteString(byte[] b)
        {
            return BitConverter.ToString(b).Replace("-", " ");
        }

        /// <summary>
        /// True when any certificate embedded in the existing signatures has the same serial number
        /// as the selected certificate. Only serials are compared, not issuers.
        /// </summary>
        private static bool existsingSerialIsSelected(SigningWorkEventArgs e)
        {
            foreach (var item in getExistsingSignaturesSubjectNames(e))
            {
                var x509 = new TElX509Certificate();
                // The element text is trimmed and converted to bytes with the system default
                // encoding before being parsed as a certificate.
                x509.LoadFromBuffer(System.Text.Encoding.Default.GetBytes(item.Trim()));
                if (getByteString(x509.SerialNumber) == getByteString(e.Settings.Certificate.SerialNumber))
                {
                    return true;
                }
            }
            return false;
        }

        #endregion


        /// <summary>
        /// Registers skins only on the first call; later calls do nothing.
        /// </summary>
        internal static void RegisterApplicationSkinStyles()
        {
            RegisterApplicationSkinStyles(false);
        }

        static bool skinInitialized = false;
        /// <summary>
        /// With force it registers skins on every call without marking initialization as done, so a
        /// later non-forced call still registers once. The "Skin" attribute from the configuration
        /// is applied only when it is not empty.
        /// </summary>
        internal static void RegisterApplicationSkinStyles(bool forceInitialize)
        {
            if (!skinInitialized || forceInitialize)
            {
                SkinManager.EnableFormSkins();
                BonusSkins.Register();
                var config = Utils.GetConfig();
                if (config != null)
                {
                    string skinValue = CommonSharedXAttributeExtensions.Value(config.Attribute("Skin"));
                    if (skinValue != string.Empty)
                    {
                        var defaultLookAndFeel = UserLookAndFeel.Default;
                        defaultLookAndFeel.SetSkinStyle(skinValue);
                    }

                }
                if (!forceInitialize)
                    skinInitialized = true;
            }
        }




		#region PAdES sign

        /// <summary>
        /// Podpisuje plik pdf zgodnie ze standardem PAdES.
        /// Można zdefiniować położenie podpisu na dokumencie. Domyślnie podpis składany jest na końcu zawartości.
        /// </summary>
        public static bool SignPades(string filename, SignSettings settings, System.DateTime signDate, bool doNotShowPadesInPdf)
        {
            // Signs with a fixed reason text, no journal symbol, location or author, and no
            // verification afterwards.
            var verifyAfterSign = false;
            return SignPades(filename, settings, null, signDate, "Podpis organu wydającego akt prawny.", null, null, verifyAfterSign, doNotShowPadesInPdf);
        }

        /// <summary>
        /// Podpisuje plik pdf zgodnie ze standardem PAdES.
        /// Można zdefiniować położenie podpisu na dokumencie. Domyślnie podpis składany jest na końcu zawartości.
        /// </summary>
        public static bool SignPades(string filename, SignSettings settings, string journalSymbol, System.DateTime signDate, string reason, string location, string author, bool verifyAfterSign, bool doNotShowPadesInPdf)
        {
            // The journal symbol chooses the widget layout: positions, size, date format and logo.
            IPadesVisualSetting visualiAttrs = PadesVisualSettingFactory.GetPadesVisualSetting(journalSymbol);
            if (!filename.FileExists())
            {
                throw new FileNotFoundException("Nie znaleziono pliku.", filename);
            }

            if (signDate == System.DateTime.MinValue)
            {
                signDate = System.DateTime.Now;
            }

            // A missing settings object opens the dialog in counter-sign-only mode, and a
            // cancelled dialog returns false below.
            if (settings.IsNull())
            {
                if (Thread.CurrentThread.IsBackground)
                {
                    RegisterApplicationSkinStyles(true);
                }
                DoShowDialog("Wybieranie ustawień podpisu...", true);
                settings = SecurityFormController.GetSignSettings(false, CounterSignOption.CounterSignOnly, signDate);
                DoCertyficateSelected(settings);
                DoShowDialog("Składanie podpisu...", false);
            }

            if (settings.IsNull() || settings.Certificate.IsNull())
            {
                return false;
            }
            bool result;
            try
            {
                // The PDF is opened read-write and signed in place. Close(true) below writes the
                // signature into the same file.
                using (FileStream myFileStream = new FileStream(filename, FileMode.Open, FileAccess.ReadWrite))
                {
                    using (TElPDFDocument document = new TElPDFDocument())
                    {
                        // The tag is a fresh key in _tempFiles, used by OnCreateTemporaryStream to
                        // name temporary files for this document.
                        document.Tag = GetTmpSignId();
                        document.OnCreateTemporaryStream += OnCreateTemporaryStream;
                        document.PDFFile.OnCreateTemporaryStream += OnCreateTemporaryStream;
                        
                        document.Open(myFileStream);
                        // The number of signatures before this one is added; it is used to stack
                        // widgets so they do not overlap.
                        int signCount = document.SignatureCount;
                        int j = document.AddSignature();
                        TElPDFSignature signature = document.Signatures[j];
                        // The author defaults to the certificate's common name, and the location
                        // defaults to the settings' location.
                        signature.AuthorName = String.IsNullOrEmpty(author) ? settings.Certificate.SubjectName.CommonName : author;
                        signature.SigningTime = signDate.ToUniversalTime();
                        signature.Invisible = false;
                        signature.Reason = reason;
                        signature.Location = String.IsNullOrEmpty(location) ? settings.Location : location;
                        // Chain validation and timestamp failures are ignored here, so signing
                        // does not stop on them.
                        TElPDFAdvancedPublicKeySecurityHandler handler = new TElPDFAdvancedPublicKeySecurityHandler { IgnoreChainValidationErrors = true, IgnoreTimestampFailure = true };
                        signature.Handler = handler;

                        TElWinCertStorage systemStorage = new TElWinCertStorage { StorageType = TSBStorageType.stSystem, AccessType = TSBStorageAccessType.atCurrentUser };
                        // Provides the signing certificate plus whatever issuer certificates could
                        // be found in the current user's stores.
                        TElMemoryCertStorage storage = GetStorage(settings.Certificate, systemStorage);

                        signature.WidgetProps.AutoText = false;
                        signature.WidgetProps.HideDefaultText = true;
                        signature.WidgetProps.CustomText.Clear();
                        if (!doNotShowPadesInPdf)
                        {
                            int fontSize = 6;
                            Point text1Start = visualiAttrs.pointText1Start();
                            Point text2Start = visualiAttrs.pointText2Start();
                            Point text3Start = visualiAttrs.pointText3Start();

                            signature.WidgetProps.CustomText.Add("Podpisany przez:", text1Start.X, text1Start.Y, fontSize);
                            var cn = settings.Certificate.SubjectName.CommonName.Trim();

                            // Falls back to the organization when the common name is blank.
                            if (cn.IsNullOrEmpty())
                                cn = settings.Certificate.SubjectName.Organization;
                            signature.WidgetProps.CustomText.Add(cn, text2Start.X, text2Start.Y, fontSize);
                            var dateFormated = visualiAttrs.GetFormatedSigningDate(signDate);
                            signature.WidgetProps.CustomText.Add(dateFormated, text3Start.X, text3Start.Y, fontSize);

                            int visual_Height = visualiAttrs.Widged_Height();
                            signature.WidgetProps.Width = visualiAttrs.Widged_Width();
                            signature.WidgetProps.Height = visual_Height;

                            signature.WidgetProps.AutoSize = false;
                            signature.WidgetProps.AutoText = false;
                            signature.WidgetProps.AutoStretchBackground = false;
                            signature.WidgetProps.StretchX = visualiAttrs.StretchX();
                            signature.WidgetProps.StretchY = visualiAttrs.StretchY();
                            signature.WidgetProps.OffsetX = visualiAttrs.WidgetOffsetX();
                            signature.WidgetProps.OffsetY = visualiAttrs.WidgetOffsetY();
                            // Each earlier signature moves the widget down by one widget height.
                            // For example, an offset of 700 and a height of 50 with 2 existing
                            // signatures give 600. The result is clamped to at least one height,
                            // so the widget is never placed below that.
                            if (signCount > 0)
                            {
                                signature.WidgetProps.OffsetY = signature.WidgetProps.OffsetY - visual_Height * signCount;
                                if (signature.WidgetProps.OffsetY < visual_Height) {
                                    signature.WidgetProps.OffsetY = visual_Height; 
                                }
                            }
                               
                            signature.WidgetProps.AutoPos = false;
                            signature.WidgetProps.AutoFontSize = false;
                            signature.WidgetProps.SectionTextFontSize = 10;
                            signature.WidgetProps.ShowTimestamp = true;

                            visualiAttrs.AddLogoToPades(signature);
                        }
                        else
                        {
                            // The signature is still added, but without a visible widget or
                            // background.
                            signature.WidgetProps.NoView = true;
                            signature.WidgetProps.BackgroundStyle = TSBPDFWidgetBackgroundStyle.pbsNoBackground;

                        }

                        handler.PAdESSignatureType = TSBPAdESSignatureType.pastEnhanced;
                        handler.CertStorage = storage;
                        handler.AutoCollectRevocationInfo = true;
                        handler.ForceCompleteChainValidation = true;
                        handler.IncludeRevocationInfoToAdbeAttribute = true;
                        handler.CustomName = "Adobe.PPKLite";
                        document.Close(true);
                    }
                }

                
            }
            catch
            {
                // Any failure in the SecureBlackbox path, including one after the file was partly
                // written, falls back to PackageSignerManager. That manager writes to a uniquely
                // named temporary PDF, which is then copied over the original.
                string signedPdfPath= Path.Combine(Path.GetTempPath(),"Legislator", string.Concat(string.Empty.GenerateId(), ".pdf"));
                PdfSignatureLocation loc = PdfSignatureLocation.BottomRight;

                byte[] logo = Properties.Resources.legislator.ToByteArray(System.Drawing.Imaging.ImageFormat.Png);
                // Default logo position. A non-empty journal symbol lowers Y to 620 and chooses a
                // logo by journal.
                float logoX = 360;
                float logoY = 790;

                if (journalSymbol.IsNotNullOrEmpty())
                {
                    logoY = 620;
                    if (journalSymbol == OfficialJournal.NARODOWY_BANK_POLSKI.GetSymbolValue())
                    {
                        logo = Properties.Resources.nes_nbp.ToByteArray(System.Drawing.Imaging.ImageFormat.Png);

                    }
                    else if (journalSymbol == OfficialJournal.KOMISJA_NADZORU_FINANSOWEGO.GetSymbolValue())
                    {
                        logo = Properties.Resources.nes_knf.ToByteArray(System.Drawing.Imaging.ImageFormat.Png);
                    }
                    else
                    {
                        logo = Properties.Resources.nes_other.ToByteArray(System.Drawing.Imaging.ImageFormat.Png);
                    }
                }

                using (PackageSignerManager pdfSigner = new PackageSignerManager())
                {
                   
                    // Uses the settings' TSA URL or, if it is empty, the default URL. The widget
                    // is shown unless doNotShowPadesInPdf is set.
                    pdfSigner.SignPdfFile(filename, settings.Certificate.ToX509Certificate2(false),
                                          Solmeren.Nes.Xades.Signature.Parameters.
                                              CommitmentTypeId.ProofOfIntegrity, String.IsNullOrEmpty( location)?settings.Location:location, true,
                                          string.IsNullOrEmpty(settings.TsaUrl) ? SigningController.DefaultTsaUrl : settings.TsaUrl, logo, loc, logoX, logoY, 220, 50, 10,signedPdfPath, !doNotShowPadesInPdf);
                    // If no signed file appears, the original is left unchanged, and the method
                    // still returns true unless verification is requested.
                    if (signedPdfPath.FileExists())
                    {
                        signedPdfPath.FileCopy(filename);
                    }
                }
            }

            if (verifyAfterSign)
            {
                result = VerifyPadesSignature(filename);
            }
            else
            {
                result = true;
            }
         
            return result;
        }

        /// <summary>
        /// Creates a new key with an empty list of temporary file names. Each PDF signing call gets
        /// its own key.
        /// </summary>
        private static string GetTmpSignId()
        {

            var id = Guid.NewGuid().ToString();
            _tempFiles.Add(id, new List<string>());
            return id;
        }

        /// <summary>
        /// The key must already exist from GetTmpSignId; otherwise the dictionary lookup throws.
        /// </summary>
        private static string GetTmpSignFileName(string tmpSignId)
        {
            var fileName = Path.GetTempFileName();
            _tempFiles[tmpSignId].Add(fileName);
            return fileName;
        }

        

        /// <summary>
        /// Builds a sibling path with "_f" before the extension; for example "docs/a.pdf" gives
        /// "docs/a_f.pdf".
        /// </summary>
        private static string GetTmpfSignFileName(string filePath)
        {
            string dir = Path.GetDirectoryName(filePath);
            string ext = Path.GetExtension(filePath);
            string name = Path.GetFileNameWithoutExtension(filePath);

            return Path.Combine(dir, name + "_f" + ext);
        }


        /// <summary>
        /// Maps each signing id to the temporary file paths created for that document.
        /// </summary>
        private static readonly Dictionary<string, List<string>> _tempFiles = new Dictionary<string, List<string>>();

        /// <summary>
        /// Supplies temporary streams requested by the PDF library. A document gets a new system
        /// temp file recorded under its tag, and a PDF file backed by a FileStream gets an "_f"
        /// sibling file. Any other sender, or a failure to open the file, leaves the stream
        /// argument unchanged.
        /// </summary>
        private static void OnCreateTemporaryStream(object sender, ref System.IO.Stream stream, ref bool freeOnClose)
        {
            string tmpFileName;
            var docSign = sender as TElPDFDocument;
            if (docSign == null)
            {
                var pdfFile = sender as TElPDFFile;
                if (pdfFile==null )
                {
                    return;
                }

                if (pdfFile.Stream.IsNotNull())
                {
                    var tmpStream = pdfFile.Stream as FileStream;
                    if (tmpStream.IsNotNull())
                    {
                        tmpFileName = GetTmpfSignFileName(tmpStream.Name);
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
            else
            {
                tmpFileName = GetTmpSignFileName(docSign.Tag as string);
            }

            try
            {
                
                stream = new FileStream(tmpFileName, FileMode.OpenOrCreate);
                // Hands ownership of the stream to the library, which closes it when done.
                freeOnClose = true;
            }
            catch
            {
            }
            
        }

		/// <summary>
		/// Builds an in-memory store holding the certificate, adds all current-user system stores
		/// to systemStorage, then walks up the issuer chain.
		/// </summary>
		private static TElMemoryCertStorage GetStorage(TElX509Certificate cert, TElWinCertStorage systemStorage)
		{
			var resultStorage = new TElMemoryCertStorage();
			resultStorage.Add(cert, true);
			var tStorage = new TElStringList();
			TElWinCertStorage.GetAvailableStores(tStorage, TSBStorageAccessType.atCurrentUser);
			if (tStorage.IsNotNull())
			{
				systemStorage.SystemStores.AddRange(tStorage);
			}
			if (cert.IssuerName.IsNotNull())
			{
				GetStorage(cert.IssuerName, ref resultStorage, systemStorage);
			}
			return resultStorage;
		}

        /// <summary>
        /// Adds the first system certificate whose common name equals the issuer's and whose common
        /// name is not already in the store. It recurses into that certificate's issuer unless the
        /// issuer has the same common name, which stops on self-issued roots. Matching uses common
        /// names only.
        /// </summary>
        private static void GetStorage(TName issuerName, ref TElMemoryCertStorage storage, TElWinCertStorage systemStorage)
		{
			for (int i = 0; i < systemStorage.Count; i++)
			{
				TElX509Certificate cert = systemStorage.Certificates[i];
				if (cert.IsNotNull() && cert.SubjectName.CommonName.Equals(issuerName.CommonName) && 
                    storage.CertificateList.Cast<TElX509Certificate>().Where(x => x.SubjectName.CommonName.Equals(cert.SubjectName.CommonName)).Count() == 0)
				{
					storage.Add(cert, false);
					if (cert.IssuerName.IsNotNull() && cert.IssuerName.CommonName != issuerName.CommonName)
					{
						GetStorage(cert.IssuerName, ref storage, systemStorage);
						// Once the chain continues from one match, the rest of this level is
						// skipped.
						break;
					}
				}
			}
		}


		/// <summary>
		/// Delegates verification of the PDF file to SignPadesController.
		/// </summary>
		public static bool VerifyPadesSignature(string filename)
		{
			ISignPadesController signPadesController = new SignPadesController();
			return signPadesController.VerifyPadesSignature(filename);
		}

        /// <summary>
        /// Removes signatures from the PDF through SignPadesController, disposing the controller
        /// afterwards.
        /// </summary>
        public static void RemoveSignPades(string filename)
        {
            using (var signPadesController = new SignPadesController())
            {
                signPadesController.RemoveSignaturesFromPdf(filename);
            }
        }
		#endregion

    }
}
