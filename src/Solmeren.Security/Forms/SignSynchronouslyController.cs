/*
 * Signs an XML file with a XAdES signature or countersigns its last signature, all driven from
 * Sign. Sign settles the document date, signature settings and proxy, lets the user reconsider a
 * certificate that already signed the file, loads the document through SigningController,
 * optionally references neighbouring files, and then either appends a new signature or
 * countersigns the last one. SignSettings, ProxySettings and DocumentDate stay on the instance
 * between calls, so a repeat call after a false result can omit settings and reuse the earlier
 * ones. Progress, certificate choice, start and end are reported only through the events, each
 * raised only when a handler is attached.
 */
using Solmeren.Common.Interfeces.Networking;
using Solmeren.Common.Networking;
using Solmeren.CommonClasses;
using Solmeren.Security.SBXML.Common;
using Solmeren.Security.SBXML.Signing;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.Net.Sockets;
using System.Windows.Forms;
using CommonShared;

namespace Solmeren.Security.Forms
{
    /// <summary>
    /// Kontroller odpowiedzialny za podpisywanie wybranego dokumentu lub zestawu dokumentów.
    /// </summary>
    public class SignSynchronouslyController : IDisposable
    {
        #region Events

        /// <summary>
        /// Wywoływanie przed rozpoczęciem podpisywania.
        /// </summary>
        public event EventHandler BeginSign;

        /// <summary>
        /// Wywoływane po podpisaniu dokumentu.
        /// </summary>
        public event EventHandler AfterSign;

        /// <summary>
        /// Wywoływane przy wybraniu certyfikatu.
        /// </summary>
        public event OnCertyficateSelectedHandler OnCertyficateSelected;

        /// <summary>
        /// Wywoływane podczas pokazywania formularza z komunikatem.
        /// </summary>
        public event OnShowDialogHandler OnShowDialog;

        #endregion Events

        #region Properties

        /// <summary>
        /// Ustawienia podpisu.
        /// </summary>
        public SignSettings SignSettings { get; private set; }

        /// <summary>
        /// Data utworzenia dokumentu.
        /// </summary>
        public DateTime DocumentDate { get; private set; }

        /// <summary>
        /// Ustawienia serwera Proxy;
        /// </summary>
        public TspProxySettings ProxySettings { get; private set; }

        #endregion Properties

        /// <summary>
        /// Parsed copy of the source file, used only to read certificates from existing signatures.
        /// It is loaded on the first lookup and kept for the life of the instance, so later lookups
        /// on this instance read this first file whatever path they are given.
        /// </summary>
        private System.Xml.Linq.XElement currentDocument;

        #region CunstructionsAndDestructions

        /// <summary>
        /// Konstruktor.
        /// </summary>
        public SignSynchronouslyController()
        {
        }

        #endregion CunstructionsAndDestructions

        /// <summary>
        /// Metoda składa podpis XAdES lub tworzy podpis kontrasygnowany.
        /// Jeżeli metoda zwróci status false oznacza, że podpisywanie dokumentów jeszcze nie zostało zakończone i nalezy wywołać metodę ponownie(dla tych samych parametrów SignSettings, sourcesFilesPath, destFilePath...).
        /// </summary>
        /// <param name="sourceFilePath">Ścieżka pliku źródłowego.</param>
        /// <param name="destFilePath">Ścieżka docelowa pliku z podpisami.</param>
        /// <param name="overwriteDestFile">Field mówiący czy nadpisać plik przeznaczenia?</param>
        /// <param name="qualifiedOnly">Pole określające, czy filtrować certyfikaty po kluczu UC w przypadku podpisu kwalifikowanego.</param>
        /// <param name="couterSign">Pole określające, czy to jest kontrasygnowanie lub początek sygnatury.</param>
        /// <param name="proxy">Pole opisujące ustawienia proxy.</param>
        /// <param name="settings">Ustawienia podpisu.</param>
        /// <returns></returns>
        public bool Sign(string sourceFilePath, string destFilePath, bool overwriteDestFile = true, bool qualifiedOnly = true,
            CounterSignOption couterSign = CounterSignOption.First, TspProxySettings proxy = null, SignSettings settings = null, string[] startWith = null, string[] withoutFiles = null, DateTime? documentDate = null, bool initialsSign = false)
        {
            // A null date and DateTime.MinValue are both treated as "not given" and replaced by
            // the current time. Example: passing default(DateTime) gives DateTime.Now.
            if (documentDate == null || documentDate == DateTime.MinValue)
            {
                this.DocumentDate = DateTime.Now;
            }
            else
            {
                this.DocumentDate = documentDate.Value;
            }
            // A null argument leaves the previous value in place. This lets a repeat call after a
            // false result reuse the settings chosen in the first call.
            if (settings.IsNotNull())
            {
                this.SignSettings = settings;
            }

            // Same rule as for settings: a null proxy keeps any proxy stored by an earlier call,
            // and ApplyProxySettings later copies it into the settings.
            if (proxy.IsNotNull())
            {
                this.ProxySettings = proxy;
            }

            if (this.BeginSign.IsNotNull())
            {
                this.BeginSign(this, EventArgs.Empty);
            }

            // Settings are asked for only when none were passed and none remain from an earlier
            // call. The call opens the certificate and settings dialog, with the date field
            // enabled and the document date as its default.
            if (SignSettings.IsNull())
            {
                DoProgress("Wybieranie ustawień podpisu...", true);
                this.SignSettings = SecurityFormController.GetSignSettings(qualifiedOnly, couterSign, this.DocumentDate, initialsSign, true);
            }

            // A null result means the dialog produced no settings. This exception is thrown before
            // the try block, so it is not wrapped like the errors below.
            if (SignSettings.IsNull())
            {
                throw new Exception("Brak ustawień podpisywania!");
            }

            // Needs SignSettings.Certificate to be set, because its subject common name is passed
            // to the handler.
            this.DoCertyficateSelected();

            // Proxy values are copied into the settings before any network use, so a later
            // timestamp request can use them.
            this.ApplyProxySettings();

            try
            {
                this.InitializeSigningController();

                // If the chosen certificate's serial number matches one already embedded in the
                // file, the user is asked to confirm it. A refusal can replace SignSettings
                // entirely or cancel the whole operation.
                if (ExistsingSerialIsSelected(sourceFilePath))
                {
                    ChangeCertificate(sourceFilePath);
                }

                DoProgress("Załadowanie dokumentu do podpisania...");

                // SigningController.GetDocument reads the file named in the settings, so the path
                // must be stored before the call.
                SignSettings.FileName = sourceFilePath;

                var document = SigningController.GetDocument(SignSettings);

                // When no document is loaded, nothing is signed or saved and the method still
                // returns true.
                if (document.IsNotNull())
                {
                    using (var signer = SigningController.GetSigner(document, SignSettings))
                    {
                        // Runs before the existing signature is located, so any file references
                        // are in the signer before SignDocument uses it.
                        this.AddAttachmentReferences(sourceFilePath, startWith, withoutFiles, signer);

                        XElement currentDoc = document.OuterXML.ToXElement();

                        XElement lastSignature = null;
                        bool isSigned = false;

                        // Any failure while looking for an existing signature is ignored. The
                        // document is then treated as unsigned and receives a new independent
                        // signature.
                        try
                        {
                            if (currentDoc.IsNotNull())
                            {
                                // Only direct children of the root named Signature are considered,
                                // in any namespace. The last one decides whether the document
                                // counts as already signed.
                                lastSignature = currentDoc.Elements().Where(x => x.Name.LocalName == "Signature").LastOrDefault();
                                isSigned = lastSignature.IsNotNull();
                            }
                            else
                            {
                                // Fallback that searches the DOM for a ds:Signature node when the
                                // XML text could not be turned into an XElement.
                                lastSignature = document.DocumentElement.FindNode("ds:Signature").OuterXML.ToXElement();
                                isSigned = lastSignature.IsNotNull();
                            }
                        }
                        catch
                        {

                        }

                        // The file is written only when signing reports success; otherwise nothing
                        // is saved and the method returns false.
                        if (SignDocument(document, isSigned, lastSignature, signer))
                        {
                            DoProgress("Zapisywanie podpisanego pliku...");

                            if (overwriteDestFile)
                            {
                                // The destination is deleted first only when overwriting is
                                // requested. Otherwise it is left to SaveDocument to deal with an
                                // existing file.
                                StringExtensions.FileDelete(destFilePath);
                            }

                            SigningController.SaveDocument(document, destFilePath);

                            if (AfterSign.IsNotNull())
                            {
                                AfterSign(this, EventArgs.Empty);
                            }
                        }
                        else
                        {
                            // A false result means no file was written. The caller is expected to
                            // call Sign again with the same arguments.
                            return false;
                        }
                    }
                }

                return true;
            }
            catch (SBCryptoProvWin32.EElWin32CryptoProviderError exc)
            {
                // The two cases are told apart only by text in the library message. Either phrase
                // gets the longer explanation about the card, the reader and the certificate
                // installation.
                if (exc.Message.Contains("Failed to acquire key context") || exc.Message.Contains("RSA key data expected"))
                {
                    throw new Exception($"Nie można podpisać dokumentu.{Environment.NewLine}Nie można pozyskać kluczy dla wybranego certyfikatu.{Environment.NewLine}Prawdopodobnie przyczyny:{Environment.NewLine}\t- karta nie znajduje się w czytniku,{Environment.NewLine}\t- certyfikat nie został poprawnie zainstalowany w systemie,{Environment.NewLine}\t- czytnik nie został podłączony.{Environment.NewLine}{Environment.NewLine}Szczegóły:{Environment.NewLine}{exc.Message}", exc);
                }
                else
                {
                    throw new Exception($"Nie można podpisać dokumentu:{Environment.NewLine}{exc.Message}", exc);
                }
            }
            catch (SBXMLDefs.EElXMLSecurityError exc)
            {
                // Same message matching as the block above, for errors raised by the XML security
                // layer.
                if (exc.Message.Contains("Failed to acquire key context") || exc.Message.Contains("RSA key data expected"))
                {
                    throw new Exception($"Błąd w podsystemie zabezpieczeń. Nie można podpisać dokumentu.{Environment.NewLine}Nie można pozyskać kluczy dla wybranego certyfikatu.{Environment.NewLine}Prawdopodobnie przyczyny:{Environment.NewLine}\t- karta nie znajduje się w czytniku,{Environment.NewLine}\t- certyfikat nie został poprawnie zainstalowany w systemie,{Environment.NewLine}\t- czytnik nie został podłączony.{Environment.NewLine}{Environment.NewLine}Szczegóły:{Environment.NewLine}{exc.Message}", exc);
                }
                else
                {
                    throw new Exception($"Błąd w podsystemie zabezpieczeń. Nie można podpisać dokumentu:{Environment.NewLine}{exc.Message}", exc);
                }
            }
            catch (Exception exc)
            {
                // Catches every other failure, including the OperationCanceledException thrown
                // when the user cancels a certificate change. Each one is rethrown as a general
                // Exception with the original as inner exception.
                throw new Exception($"Nie można podpisać dokumentu:{Environment.NewLine}{exc.Message}", exc);
            }
        }

        /// <summary>
        /// Sygnowanie dokumentu.
        /// </summary>
        /// <param name="document">XML dokument.</param>
        /// <param name="isSigned">Czy dokument został podpisany.</param>
        /// <param name="lastSignature">Ostatni podpis dokumentu.</param>
        /// <param name="signer">Signer.</param>
        /// <returns></returns>
        private bool SignDocument(SBXMLCore.TElXMLDOMDocument document, bool isSigned, XElement lastSignature, SBXMLSig.TElXMLSigner signer)
        {
            try
            {
                // Signatures are added to, or counted from, the root element itself.
                var signNode = document.DocumentElement;

                if (signNode.IsNotNull())
                {
                    DoProgress("Składanie podpisu...", true);
                    // SignNode decides between a new independent signature and a countersignature.
                    // Its result becomes the value returned to Sign.
                    isSigned = SignNode(signNode, isSigned, lastSignature, signer);
                }
            }
            catch (SBSimpleSSL.EElSimpleSSLClientError)
            {
                // A TLS client failure is handled the same way as a socket failure. The user is
                // warned, the signer is reconfigured and false is returned, so Sign saves nothing.
                SocketExceptionHandling(signer);
                isSigned = false;
            }
            catch (SocketException)
            {
                SocketExceptionHandling(signer);
                isSigned = false;
            }

            return isSigned;
        }

        /// <summary>
        /// Sygnowanie węzła XML.
        /// </summary>
        /// <param name="signNode"></param>
        private bool SignNode(SBXMLCore.TElXMLDOMNode signNode, bool isSigned, XElement lastSignature, SBXMLSig.TElXMLSigner signer)
        {
            // The existing signature is countersigned only when a signature was found. Otherwise
            // the signer simply adds a new signature.
            if (isSigned)
            {
                // Unless countersigning is explicitly chosen, a last signature with an XPath
                // transform that excludes metryka elements (and, in the longer form, other
                // signatures and do-aktu) does not get a countersignature. The call recurses with
                // isSigned false, which adds an independent signature instead.
                if (lastSignature.IsNotNull() && !this.SignSettings.CounterSignedOption)
                {
                    if (lastSignature.Descendants().Where(x => x.Name.LocalName == "XPath" && 
                    (XElementExtensions.Value(x) == "not(ancestor-or-self::a:metryka)" || XElementExtensions.Value(x) == "not(ancestor-or-self::*[local-name() = 'Signature']) and not(ancestor-or-self::*[local-name() = 'metryka']) and not(ancestor-or-self::*[local-name() = 'do-aktu'])")).Count() > 0)
                    {
                        isSigned = false;
                        // The recursion goes at most one level deep, because with isSigned false
                        // the else branch always runs.
                        return this.SignNode(signNode, isSigned, lastSignature, signer);
                    }
                }

                
                // The verifier is used only to read the last signature's SignatureValue ID and
                // XAdES form. No verification result is checked here.
                var verifier = new SBXMLSig.TElXMLVerifier();
                var xadesProc = new SBXMLAdESIntf.TElXAdESVerifier();
                verifier.XAdESProcessor = xadesProc;
                
                // The last signature is looked up again in the library's DOM, because the
                // countersignature must be attached to a DOM element and not to the XElement copy.
                var lastNode = signNode.ChildNodes.AsEnumerable<SBXMLCore.TElXMLDOMNode>().Where(x => x.LocalName == "Signature").LastOrDefault() as SBXMLCore.TElXMLDOMElement;



                // When the DOM holds no Signature child, neither branch runs and true is returned.
                if (lastNode.IsNotNull())
                {
                    verifier.Load(lastNode);

                    // A countersignature must point to the SignatureValue by its ID. Without an ID
                    // the method falls back to a new independent signature.
                    if (verifier.Signature.SignatureValue.ID.IsNullOrEmpty())
                    {
                        isSigned = false;
                        return this.SignNode(signNode, isSigned, lastSignature, signer);
                    }

                    // A countersignature is added only when the existing signature reports XAdES
                    // form value 2. Any other form leads to a new independent signature.
                    if (verifier.XAdESProcessor.XAdESForm != 2)
                    {
                        isSigned = false;
                        return this.SignNode(signNode, isSigned, lastSignature, signer);
                    }

                    // Clearing removes any document and attachment references, so the
                    // countersignature covers only the reference added next.
                    signer.References.Clear();

                    // The URI is a same-document fragment. Example: a SignatureValue with ID
                    // "SV-1" gives the URI "#SV-1". The digest method comes from the current
                    // settings.
                    var reference = new SBXMLSec.TElXMLReference()
                    {
                        ID = "ID-" + string.Empty.GenerateId(),
                        RefType = "http://uri.etsi.org/01903#CountersignedSignature",
                        URI = "#" + verifier.Signature.SignatureValue.ID,
                        DigestMethod = this.SignSettings.GetDigestMethod()
                    };

                    signer.References.Add(reference);
                    xadesProc.AddCounterSignature(signer);
                }
            }
            else
            {
                // Writes a new signature into the node. The node is passed by reference, so the
                // signer may replace it.
                signer.Save(ref signNode);
            }

            return true;
        }

        /// <summary>
        /// Dodaje odniesienie do załączników.
        /// </summary>
        /// <param name="sourceFilePath"></param>
        /// <param name="signer"></param>
        private void AddAttachmentReferences(string sourceFilePath, string[] startWith, string[] withoutFiles, SBXMLSig.TElXMLSigner signer)
        {
            // Nothing is added unless the settings ask for attachment references. startWith takes
            // precedence, and withoutFiles is used only when startWith is null or empty.
            if (this.SignSettings.AddAttachmentReferences)
            {
                if (startWith.IsNotNull() && startWith.Length > 0)
                {
                    // Every file in the source file's folder and all its subfolders is checked.
                    // Only the file name, not the path, is matched against the list.
                    var files = System.IO.Directory.GetFiles(System.IO.Path.GetDirectoryName(sourceFilePath), "*.*", System.IO.SearchOption.AllDirectories);

                    foreach (string file in files)
                    {
                        if (System.IO.Path.GetFileName(file).ContainsInTable(true, startWith))
                        {
                            SigningController.AddReferenceToFile(file, signer, SignSettings);
                        }
                    }

                    // The signer is rebuilt from the settings after the references have been
                    // added.
                    SigningController.UpdateSigner(SignSettings, signer);
                }
                else if (withoutFiles.IsNotNull() && withoutFiles.Length > 0)
                {
                    var files = System.IO.Directory.GetFiles(System.IO.Path.GetDirectoryName(sourceFilePath), "*.*", System.IO.SearchOption.AllDirectories);

                    foreach (string file in files)
                    {
                        // The inverse filter: files whose names do not match withoutFiles are
                        // referenced. Example: with withoutFiles = {"x"}, any file passing
                        // ContainsInTable for "x" is skipped and every other file is referenced.
                        if (!System.IO.Path.GetFileName(file).ContainsInTable(true, withoutFiles))
                        {
                            SigningController.AddReferenceToFile(file, signer, SignSettings);
                        }
                    }

                    SigningController.UpdateSigner(SignSettings, signer);
                }
            }
        }

        /// <summary>
        /// Metoda obsługuje wyjątek połączenia z serwerem TSP.
        /// </summary>
        /// <param name="signer"></param>
        private void SocketExceptionHandling(SBXMLSig.TElXMLSigner signer)
        {
            // The warning tells the user that a XAdES-BES signature will be created instead of one
            // with a timestamp.
            XtraMessageBox.Show($"Nie można uzyskać połączenia z serwerem znacznika czasu!{Environment.NewLine}Prawdopodobnie aplikacja nie posiada dostępu do internetu lub nie ustawiono serwera Proxy.{Environment.NewLine}Zostanie utworzona sygnatura XAdES-BES.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

            // Removing the TSP client and setting the form value stops the signer from contacting
            // the timestamp server again.
            signer.XAdESProcessor.XAdESForm = (short)2;
            signer.XAdESProcessor.TSPClient = null;
        }

        /// <summary>
        /// Metoda inicjalizuje kontroller podpisu.
        /// </summary>
        private void InitializeSigningController()
        {
            // Initialization runs only once per process state, and progress is reported only when
            // it actually happens.
            if (!SigningController.Initialized)
            {
                this.DoProgress("Inicjalizacja...");

                SigningController.Initialize();
            }
        }

        /// <summary>
        /// Metoda ustawia nowe ustawienia serwera Proxy.
        /// </summary>
        private void ApplyProxySettings()
        {
            // Called again after a certificate change, because settings returned by a new dialog
            // do not carry the proxy and timestamp values.
            if (this.ProxySettings.IsNotNull())
            {
                this.SignSettings.ProxyHost = this.ProxySettings.Address;
                this.SignSettings.ProxyPort = this.ProxySettings.Port;
                this.SignSettings.ProxyUserName = this.ProxySettings.UserName;
                this.SignSettings.ProxyPassword = this.ProxySettings.Password;
                this.SignSettings.ProxyUse = this.ProxySettings.UseProxy;
                // The timestamp server URL and certificate serial travel with the proxy settings,
                // so a null proxy also leaves these untouched.
                this.SignSettings.TsaCertificateSerial = this.ProxySettings.TsaCertificateSerial;
                this.SignSettings.TsaUrl = this.ProxySettings.TsaUrl;
            }
        }

        /// <summary>
        /// Metoda wywołująca zdażenie postępu.
        /// </summary>
        /// <param name="message"></param>
        private void DoProgress(string message, bool holdApplicationEvents = false)
        {
            // With no handler attached, progress messages are dropped. The flag is passed on to
            // the handler.
            if (this.OnShowDialog.IsNotNull())
            {
                this.OnShowDialog(this, message,  holdApplicationEvents);
            }
        }

        /// <summary>
        /// Metoda wywołująca zdażenie wybrania certyfikatu.
        /// </summary>
        private void DoCertyficateSelected()
        {
            if (this.OnCertyficateSelected.IsNotNull())
            {
                this.OnCertyficateSelected(this, this.SignSettings.Certificate.SubjectName.CommonName);
            }
        }

        /// <summary>
        /// Metoda pozostawia lub zmienia certyfikat do podpisania.
        /// </summary>
        private void ChangeCertificate(string sourceFilePath)
        {
            // Answering Yes keeps the current settings unchanged. Only No opens the settings
            // dialog again.
            if (XtraMessageBox.Show($"Wybrano certyfikat, którego użyto do składania poprzedniego podpisu.{Environment.NewLine}Czy na pewno chcesz użyć tego certyfikatu?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                // The new dialog reuses the earlier qualified-only flag, counter-sign option and
                // document date. initialsSign and documentDateEnabled take their default values.
                var signSetting = SecurityFormController.GetSignSettings(this.SignSettings.QualifiedOnly, this.SignSettings.FirstCounterSignOption, this.DocumentDate);

                if (signSetting.IsNull())
                {
                    // Canceling the dialog aborts signing. In Sign this exception is wrapped into
                    // a general Exception.
                    throw new OperationCanceledException();
                }

                this.SignSettings = signSetting;

                if (ExistsingSerialIsSelected(sourceFilePath))
                {
                    // The newly chosen certificate is checked again, so the question repeats until
                    // the user accepts a certificate or cancels.
                    ChangeCertificate(sourceFilePath);
                }

                this.ApplyProxySettings();
            }
        }

        /// <summary>
        /// Metoda określająca czy użytkownik wybrał ponownie ten sam certyfikat, którego użyto do złożenie prowednich podpisów.
        /// </summary>
        /// <param name="sourceFilePath"></param>
        /// <returns></returns>
        private bool ExistsingSerialIsSelected(string sourceFilePath)
        {
            // Each certificate embedded in the file's existing signatures is compared with the
            // certificate chosen in the current settings.
            foreach (string xmlCertificate in GetCertificates(sourceFilePath))
            {
                var certyfikatZePliku = new SBX509.TElX509Certificate();
                // The element text is trimmed and converted to bytes with the system default code
                // page before being handed to the certificate loader.
                certyfikatZePliku.LoadFromBuffer(Encoding.Default.GetBytes(xmlCertificate.Trim()));

                // Serial numbers are compared as formatted hexadecimal strings, so equal byte
                // sequences match even though they are separate arrays.
                if (GetByteString(certyfikatZePliku.SerialNumber) == GetByteString(this.SignSettings.Certificate.SerialNumber))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Pobiera certyfikaty z dokumentu.
        /// </summary>
        /// <param name="sourceFilePath"></param>
        /// <returns></returns>
        private string[] GetCertificates(string sourceFilePath)
        {
            List<string> certificates = new List<string>();
            if (currentDocument.IsNull())
            {
                // The file is loaded only on the first call per instance. Later calls reuse this
                // tree even if sourceFilePath differs.
                currentDocument = XElement.Load(sourceFilePath);
            }

            // Only top-level Signature elements are searched. Inside each one, X509Certificate
            // elements are collected at any depth, in document order.
            var signatures = currentDocument.Elements().Where(xe => xe.Name.LocalName == "Signature");

            if (signatures.Count() > 0)
            {
                foreach (var signature in signatures)
                {
                    var nodes = signature.Descendants().Where(xe => xe.Name.LocalName == "X509Certificate");

                    foreach (var node in nodes)
                    {
                        certificates.Add(XElementExtensions.Value(node));
                    }
                }
            }

            return certificates.ToArray();
        }

        /// <summary>
        /// Konwersja byte na string.
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private string GetByteString(byte[] data)
        {
            // BitConverter gives uppercase hex pairs joined by dashes, which are replaced by
            // spaces. Example: {0x0A, 0xFF} gives "0A-FF", then "0A FF".
            return BitConverter.ToString(data).Replace("-", " ");
        }

        #region IDisposable Implementation

        /// <summary>
        /// Implementation of Dispose according to .NET Framework guidelines:
        /// </summary>
        public void Dispose()
        {
        }

        #endregion IDisposable Implementation
    }
}
