/*
 * Opens PDF streams with TElPDFDocument to report whether they are signed, to list signer names,
 * and to build a VerificationModel of per-signature results. The constructor that takes a storage
 * initialises the PDF, PAdES and PDF-security globals and re-registers the public-key security
 * handlers. It also keeps the storage that PrepareCrlList and Validate read. Validate takes a
 * signer certificate from a handler and checks its chain against that storage, using CRLs from
 * PrepareCrlList and with OCSP off. It then checks the signature itself and appends one signature
 * entry and one certificate entry to the model.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Solmeren.Security.Common;
using Solmeren.Security.Interfaces;
using SBCertValidator;
using SBCRL;
using SBCRLStorage;
using SBCustomCertStorage;
using SBPAdES;
using SBPDF;
using SBPDFSecurity;
using SBX509;

namespace Solmeren.Security.SBBPDF.Verification
{
    public partial class PadesVerifier : IPadesVerifier
    {
        /// <summary>
        /// The storage passed to this instance's constructor; the parameterless constructor sets
        /// none.
        /// </summary>
        private PrivateCertStorage customStorage;

        /// <summary>
        /// Runs none of the initialisation in the other constructor and leaves customStorage null,
        /// while PrepareCrlList and the chain check in Validate both read it.
        /// </summary>
        public PadesVerifier() { }

        public PadesVerifier(PrivateCertStorage storage)
        {
            // All three library globals are initialised before the handler registrations below,
            // which go through SBPDF.__Global.
            SBPDF.__Global.Initialize();
            SBPAdES.__Global.Initialize();
            SBPDFSecurity.__Global.Initialize();

            // Unregister standard and advanced PDF handlers.
            SBPDF.__Global.UnregisterSecurityHandler(new
            TElPDFPublicKeySecurityHandler.MetaClass());
            // Both handlers are removed first, so the two registrations below alone decide their
            // order.
            SBPDF.__Global.UnregisterSecurityHandler(new
            TElPDFAdvancedPublicKeySecurityHandler.MetaClass());

            // ... and register advanced handler before standard one
            SBPDF.__Global.RegisterSecurityHandler(new
            TElPDFAdvancedPublicKeySecurityHandler.MetaClass());

            SBPDF.__Global.RegisterSecurityHandler(new
            TElPDFPublicKeySecurityHandler.MetaClass());
            // Validate casts this to TElCustomCertStorage for chain validation, and PrepareCrlList
            // reads its CrlFiles.
            customStorage = storage;
        }



        /// <summary>
        /// Only the first signature is examined. A document with no signatures returns false
        /// without calling IsDocumentSigned.
        /// </summary>
        public bool CheckIfSigned(FileStream file)
        {
            var doc = new TElPDFDocument();
            doc.Open(file);

            if (doc.SignatureCount > 0)
            {
                var signature = doc.get_Signatures(0);
                return signature.IsDocumentSigned();
            }

            return false;

        }


        /// <summary>
        /// Returns one AuthorName per signature, in index order from 0, or an empty list when there
        /// are none. Repeated names are kept.
        /// </summary>
        public List<string> GetSigners(FileStream file)
        {

            var doc = new TElPDFDocument();
            var signatures = new List<TElPDFSignature>();
            doc.Open(file);

            if (doc.SignatureCount > 0)
            {
                for (int i = 0; i < doc.SignatureCount; i++) 
                {
                    var sign = doc.get_Signatures(i);
                    signatures.Add(sign);
                }
            }

            var namesList = signatures.Select(x => x.AuthorName);

            return namesList.ToList();
        }


        /// <summary>
        /// The document is disposed in finally whether validation succeeds or throws, and any
        /// exception reaches the caller unchanged.
        /// </summary>
        public VerificationModel ValidateSignature(Stream file)
        {
            var verificationResult = new VerificationModel();
            var doc = new TElPDFDocument();
            Dictionary<TElX509Certificate, string> DNs = new Dictionary<TElX509Certificate, string>();

            try
            {
                doc.Open(file);

                // Both lists are created here because Validate appends to SignatureJson and
                // CertificatesJson without creating them, and would fail on a null list.
                verificationResult.SignatureJson = new List<VerificationSignatureJson>();
                verificationResult.CertificatesJson = new List<VerificationCertificatesJson>();

                PrepareValidation(doc, ref verificationResult);

                return verificationResult;
            }
            catch (Exception)
            {

                throw;
            }
            finally
            {
                doc.Dispose();
            }


        }

        /// <summary>
        /// Loads every path in customStorage.CrlFiles, opened as an existing file, into one
        /// TElCertificateRevocationList. With no paths it returns the list with nothing loaded.
        /// </summary>
        private TElCertificateRevocationList PrepareCrlList()
        {
            var crl = new TElCertificateRevocationList();

            foreach (string filePath in customStorage.CrlFiles)
            {
                int res = 0;

                using (System.IO.FileStream inStream = new System.IO.FileStream(filePath, System.IO.FileMode.Open))
                {
                    res = crl.LoadFromStream(inStream, 0);
                    // Any non-zero LoadFromStream result throws a generic Exception, so one
                    // unreadable CRL file stops the whole validation.
                    if (res != 0)
                    {
                        throw new Exception("Błąd podczas ładowania listy CRL");
                    }
                }
            }

            return crl;
        }


        /// <summary>
        /// The handler is dynamic, so its members are resolved at run time. It is disposed in
        /// finally, so a caller must not use it after this call.
        /// </summary>
        private void Validate(TElPDFSignature signature, dynamic handler, TElX509CertificateValidator validator, ref VerificationModel resultModel)
        {
            try
            {
                var reason = 0;
                TElX509Certificate cert = null;
                // Stays cvInvalid when the signer certificate is missing, because chain validation is
                // then skipped.
                TSBCertificateValidity chainResult = TSBCertificateValidity.cvInvalid;
                DateTime sigTime = new DateTime();
                DateTime validTo = new DateTime();
                DateTime validFrom = new DateTime();

                TName subjectName = new TName();
                bool selfSigned = false;
                System.Security.Cryptography.X509Certificates.X509Certificate2 xcert = new System.Security.Cryptography.X509Certificates.X509Certificate2();
                TName issuerName = new TName();

                handler.EncryptMetadata = false;

                cert = handler.GetSignerCertificate();


                if (cert != null)
                {

                    // The certificate is converted to X509Certificate2 to read NotBefore and
                    // NotAfter. Its NotAfter replaces the ValidTo value read just above.
                    xcert = new System.Security.Cryptography.X509Certificates.X509Certificate2(cert.CertificateBinary);
                    reason = 0;

                    validTo = cert.ValidTo;
                    subjectName = cert.SubjectName;
                    selfSigned = cert.SelfSigned;

                    validFrom = xcert.NotBefore;
                    validTo = xcert.NotAfter;
                    issuerName = cert.IssuerName;

                    // The validator argument is replaced by a new validator for each signer
                    // certificate, loaded with the CRLs from PrepareCrlList.
                    validator = new TElX509CertificateValidator();

                    chainResult = new TSBCertificateValidity();

                    var crlStorage = new TElMemoryCRLStorage();
                    crlStorage.Add(PrepareCrlList());
                    validator.AddKnownCRLs(crlStorage);

                    // Revocation is checked only against the loaded CRLs, since OCSP is off.
                    validator.CheckCRL = true;
                    validator.CheckOCSP = false;
                    validator.ForceCompleteChainValidationForTrusted = true;
                    handler.IgnoreTimestampFailure = true;

                    // The chain is checked at the current time, not at the signing time, with
                    // customStorage as the certificate storage. chainResult and reason are written
                    // through ref.
                    validator.Validate(cert, (TElCustomCertStorage)customStorage, false, DateTime.Now, ref chainResult, ref reason);
                }

                // The signature check runs even when no signer certificate was found, so
                // SignatureValue does not depend on CertificateValue.
                bool signatureResult = signature.Validate();

                // CertificateValue is true only for cvOk, and every other validity counts as
                // negative.
                resultModel.SignatureJson.Add(new VerificationSignatureJson()
                {
                    SignatureTitle = "Weryfikacja sygnatury podpisu",
                    SignatureId = signature.SignatureName,
                    SignatureValue = signatureResult,
                    SignatureValueText = "Sygnatura " +signature.SignatureName + " zweryfikowana " + (signatureResult? "poprawnie": "negatywnie"),
                    CertificateTitle = "Weryfikacja certyfikatu podpisującego " + chainResult.ToString(),
                    CertificateValue = chainResult == TSBCertificateValidity.cvOk,
                    CertificateValueText = "Certyfikat wydany dla " + subjectName.CommonName + " zweryfikowany " + (chainResult == TSBCertificateValidity.cvOk?"poprawnie": "negatywnie"),
                    SigningTime = signature.SigningTime,
                    SignerName = subjectName.CommonName
                });

                // Each date becomes seconds since the Unix epoch with "000" appended, as a
                // millisecond string. For example, a validTo of 1970-01-02 00:00 gives 86400 and
                // "86400000". With no signer certificate the dates keep DateTime's default, giving
                // -62135596800 and "-62135596800000".
                DateTime dateOfOrigin = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                var utcSecondsForexpirationDate = (long)(validTo - dateOfOrigin).TotalSeconds;
                var utcSecondsForStartingDate = (long)(validFrom - dateOfOrigin).TotalSeconds;

                resultModel.CertificatesJson.Add(new VerificationCertificatesJson()
                {
                    DateNotAfter = utcSecondsForexpirationDate + "000",
                    DateNotBefore = utcSecondsForStartingDate + "000",
                    IssuerDNInfo = new IssuerDNInfo()
                    {
                        CN_DNInfo = issuerName.CommonName,
                        O_DNInfo = issuerName.Organization
                    }

                  
                });

                // This is replaced on every call with an empty list titled "-", so the last call
                // leaves the final value.
                resultModel.ReferencesJson = new VerificationReferencesJson();
                resultModel.ReferencesJson.ReferenceArray = new List<VerificationReferenceArray>();
                resultModel.ReferencesJson.ReferencesTitle = "-";
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                 handler.Dispose();
            }
        }
    }
}
