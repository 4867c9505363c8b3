/*
 * Verifies one XML signature with SecureBlackbox and keeps the outcome: an overall result,
 * separate results for the signer certificate and the timestamp, per-reference results, and a
 * report in markup text. Verify stores its inputs in the properties and then calls
 * verifySignature. That method loads the signature into a fresh verifier and checks the signature
 * value and then the signer certificate at the signing time. It then optionally checks the
 * timestamp and each reference, appending a report section at each step, and finally folds the
 * step results into one VerifyResult. SetVerifyResult and AddVerifyResult let callers replace or
 * extend the outcome afterwards.
 */
using Solmeren.Security.Common;
using Solmeren.Security.SBXML.Signing;
using SBCertValidator;
using SBCustomCertStorage;
using SBUtils;
using SBX509;
using SBXMLAdESIntf;
using SBXMLCore;
using SBXMLSec;
using SBXMLSig;
using System;
using System.Collections.Generic;

namespace Solmeren.Security.SBXML.Verification
{
    public sealed class SignatureVerifyInfo
    {
        /// <summary>
        /// Stays null until the first reference result is added, so References returns null rather
        /// than an empty array when no reference was recorded.
        /// </summary>
        private List<ReferenceVerifyInfo> m_References;

        /// <summary>
        /// Read by verifySignature to decide whether references are checked. The five-argument
        /// Verify overload resets it to false only after verifying.
        /// </summary>
        public bool DoNotVerifyReference { get; set; }
      
        /// <summary>
        /// Informacja o tym czy ukrywać wyświetlanie komunikatów błedów
        /// </summary>
        public bool HideErrors { get; private set; }
       
        /// <summary>
        /// Informacja o tym czy weryfikować znacznik czasu
        /// </summary>
        public bool DoNotVerifyTimeStamp { get; private set; }
       
        /// <summary>
        /// Sygnatura podpisu.
        /// </summary>
        public TElXMLDOMNode Signature { get; private set; }
       
        /// <summary>
        /// Nazwa weryfikowanego pliku
        /// </summary>
        public string FileName { get; private set; }
       
        /// <summary>
        /// Dokument z atrybutem Id
        /// </summary>
        public TElXMLDOMDocument Document { get; private set; }
       
        /// <summary>
        /// Wynik weryfikacji
        /// </summary>
        public VerifyResult Result { get; private set; }
       
        /// <summary>
        /// Wynik weryfikacji certyfikatu podpisującego
        /// </summary>
        public VerifyResult CertificateResult { get; private set; }
       
        /// <summary>
        /// Wynik weryfikacji znacznika czasu
        /// </summary>
        public VerifyResult TimestampResult { get; private set; }
       
        /// <summary>
        /// Rodzaj składania podpisu wg standardu XAdES
        /// </summary>
        public XadesType XadesForm { get; private set; }
        
        /// <summary>
        /// Id sygnatury
        /// </summary>
        public string Id { get; private set; }
        
        /// <summary>
        /// Wynik weryfiakcji w formie tekstu z tagami (&lt;b&gt;,&lt;br&gt;,&lt;color=""&gt;)
        /// </summary>
        public string ResultText { get; private set; }
        
        /// <summary>
        /// Wyniki weryfikacji referencji
        /// </summary>
        public ReferenceVerifyInfo[] References
        {
            get
            {
                if (m_References != null)
                {
                    // Returns a new array on each call, so callers cannot change the stored list
                    // through it.
                    return m_References.ToArray();
                }
                return null;
            }
        }

        /// <summary>
        /// Certyfikat podpisującego
        /// </summary>
        public TElX509Certificate Certificate { get; internal set; }

        /// <summary>
        /// Certyfikat znacznika czasu
        /// </summary>
        public TElX509Certificate TimestampCertificate { get; internal set; }

        /// <summary>
        /// Ustawia w obiekcie wynik weryfikacji
        /// </summary>
        /// <param name="result"></param>
        /// <param name="resultText"></param>
        /// <returns></returns>
        internal SignatureVerifyInfo SetVerifyResult(VerifyResult result, string resultText)
        {
            // Replaces both the result and the report, unlike AddVerifyResult, which merges into
            // them.
            this.Result = result;
            this.ResultText = resultText;
            return this;
        }

        /// <summary>
        /// Dodaje do wyników weryfikacji
        /// </summary>
        /// <param name="result"></param>
        /// <param name="resultText"></param>
        /// <returns></returns>
        public SignatureVerifyInfo AddVerifyResult(VerifyResult result, string resultText)
        {
            // Only a non-OK result overwrites Result, so OK never clears an earlier failure. For
            // example, vrOk followed by AddVerifyResult(vrInvalid, ...) gives vrInvalid, and a
            // later AddVerifyResult(vrOk, ...) keeps vrInvalid; the text is always appended.
            if (result != VerifyResult.vrOk)
            {
                this.Result = result;
            }
            this.ResultText = ResultText + resultText;
            return this;
        }

        /// <summary>
        /// Metoda weryifkacji sygnatury
        /// </summary>
        /// <param name="signature"></param>
        /// <param name="document"></param>
        /// <param name="fileName"></param>
        /// <param name="hideErrors"></param>
        /// <param name="doNotVerifyTimeStamp"></param>
        /// <returns></returns>
        public SignatureVerifyInfo Verify(TElXMLDOMNode signature, TElXMLDOMDocument document, string fileName,
            bool hideErrors, bool doNotVerifyTimeStamp)
        {
            this.HideErrors = hideErrors;
            this.Signature = signature;
            this.Document = document;
            this.FileName = fileName;
            this.DoNotVerifyTimeStamp = doNotVerifyTimeStamp;
            // References are checked or skipped according to DoNotVerifyReference as it stands at
            // this point, before it is reset below.
            Result = verifySignature();
            DoNotVerifyReference = false;
            return this;
        }

        public SignatureVerifyInfo Verify(TElXMLDOMNode signature, TElXMLDOMDocument document, string fileName,
                bool hideErrors, bool doNotVerifyTimeStamp, bool doNotVerifyReference, PrivateCertStorage customStorage = null)
        {
            this.HideErrors = hideErrors;
            this.Signature = signature;
            this.Document = document;
            this.FileName = fileName;
            this.DoNotVerifyTimeStamp = doNotVerifyTimeStamp;
            this.DoNotVerifyReference = doNotVerifyReference;
            // Without a custom storage, the signer chain is checked against the certificates
            // carried in the signature's KeyInfo; with one, it is checked against that storage
            // instead.
            if (customStorage .IsNull())
                Result = verifySignature();
            else
                Result = verifySignature(customStorage);
            return this;
        }

        /// <summary>
        /// Zwraca obiekt verifier dla weryfikacji ręcznej
        /// </summary>
        /// <returns></returns>
        public TElXMLVerifier GetVerifier()
        {
            // Loads the stored signature into a new verifier, separate from the one
            // verifySignature disposes. The caller owns the returned verifier and its XAdES
            // processor.
            if (Signature.IsNotNull())
            {
                TElXAdESVerifier xv = new TElXAdESVerifier();
                TElXMLVerifier v = new TElXMLVerifier
                    {
                        XAdESProcessor = xv
                    };
                v.Load(Signature as TElXMLDOMElement);
                return v;
            }
            return null;
        }

        /// <summary>
        /// Dodaje referencję do listu
        /// </summary>
        /// <param name="referenceVerifyInfo"></param>
        public void AddReferenceVerifyInfo(ReferenceVerifyInfo referenceVerifyInfo)
        {
            // Created on first use, in the same way the reference loop in verifySignature creates
            // it.
            if (m_References == null)
            {
                m_References = new List<ReferenceVerifyInfo>();
            }
            m_References.Add(referenceVerifyInfo);
        }

        /// <summary>
        /// Weryfikuje sygnature
        /// </summary>
        /// <param name="certStorage">Magazyn certyfikatów</param>
        /// <returns></returns>
        private VerifyResult verifySignature(PrivateCertStorage certStorage = null)
        {
            // result tracks the overall verdict, and cer records whether at least one check
            // passed. Both start as vrNone and are combined after the finally block.
            var result = VerifyResult.vrNone;
            var cer = VerifyResult.vrNone;
            TElXAdESVerifier xv = new TElXAdESVerifier();
            TElXMLVerifier v = new TElXMLVerifier
            {
                XAdESProcessor = xv
            };
            try
            {
                // Load, the XAdES form and the Id are read outside the inner try. An error there
                // disposes the verifiers in the finally block and propagates to Verify's caller,
                // leaving Result unchanged.
                this.ResultText = string.Empty;
                v.Load(Signature as TElXMLDOMElement);
                this.XadesForm = SignSettings.GetXadesType(xv.XAdESForm);
                this.Id = v.Signature.ID;
                // The report restarts here, so a repeated Verify on the same object does not keep
                // the earlier text, while m_References keeps any earlier entries.
                this.ResultText = "<color=blue><b>Weryfikacja sygnatury podpisu " + this.Id + "</b></color><br>";
                try
                { 
                    // A success line is written even when HideErrors is set; HideErrors suppresses
                    // only the failure lines, here and in every later step.
                    if (v.ValidateSignature() == false)
                    {                       
                        if (HideErrors == false)
                        {
                            this.ResultText += " - <color=red>Sygnatura \"" + this.Id + "\" zweryfikowana negatywnie.</color><br>";
                        }                       
                        result = VerifyResult.vrInvalid;
                    }
                    else
                    {
                        this.ResultText += " - <color=green>Sygnatura \"" + this.Id + "\" zweryfikowana poprawnie.</color><br>";
                        result = VerifyResult.vrOk;
                        // cer is set only when a check passes and is never reset by a failure.
                        cer = VerifyResult.vrOk;
                    }
                }
                catch(Exception ex) 
                {
                    // An exception from ValidateSignature counts as a failed signature. Its
                    // message goes into the report unless errors are hidden, and the certificate
                    // and later checks still run.
                    if (HideErrors == false)
                    {
                        this.ResultText += " - <color=red>Sygnatura \"" + this.Id + "\" zweryfikowana negatywnie. " + ex.Message + "</color><br>";
                    }
                    result = VerifyResult.vrInvalid;
                }

                //weryfikujemy certyfikat
                this.ResultText += "<b>Weryfikacja certyfikatu podpisującego</b><br>";
                // Without X509 data in KeyInfo the certificate step is skipped. Certificate and
                // CertificateResult then keep their previous values, and only the section heading
                // is written.
                TElXMLKeyInfoX509Data keyInfoX509Data = getKeyInfoX509Data(v);
                if (keyInfoX509Data != null)
                {
                    try
                    {
                        if (keyInfoX509Data.Certificate != null)
                        {
                            this.Certificate = keyInfoX509Data.Certificate;
                            TElX509CertificateValidator certVal = getCertificateValidator();

                            // Starts as invalid, so the certificate counts as failed unless the
                            // validator sets cvOk.
                            TSBCertificateValidity cv = TSBCertificateValidity.cvInvalid;
                            int validityReason = 0;

                            if (certStorage.IsNull())
                            {
                                // The chain is validated at the signing time taken from the XAdES
                                // properties, not at the current time.
                                certVal.Validate(this.Certificate,//cert
                                keyInfoX509Data.CertStorage, //storage
                                false, //certPathProvided
                                xv.SigningTime, //validationTime
                                ref cv, //validationResult
                                ref validityReason); //certRevocationReason  
                            }
                            else
                            {
                                certVal.Validate(this.Certificate,//cert 
                                certStorage, //storage
                                false, //certPathProvided 
                                xv.SigningTime, //validationTime
                                ref cv, //validationResult
                                ref validityReason); //certRevocationReason
                            }
                            // A failing chain and a missing non-repudiation key usage both mark
                            // the signature invalid; a certificate passes only with a valid chain
                            // and that key usage.
                            if (cv != TSBCertificateValidity.cvOk)
                            {
                                if (HideErrors == false)
                                {
                                    this.ResultText += " - <color=red>Certyfikat wydany dla \"" + this.Certificate.SubjectName.CommonName + "\" zweryfikowany negatywnie.<br>" +
                                                            getCertificateValidityResonText(validityReason) + "</color><br>";
                                }
                                result = VerifyResult.vrInvalid;
                                this.CertificateResult = VerifyResult.vrInvalid;
                            }
                            else if (!this.Certificate.Extensions.KeyUsage.NonRepudiation)
                            {
                                this.CertificateResult = VerifyResult.vrInvalid;
                                if (HideErrors == false)
                                {
                                    this.ResultText += " - <color=red>Użyty certyfikat wydany dla \"" + this.Certificate.SubjectName.CommonName +
                                                        "\" nie mógł zostać zweryfikowany jako kwalifikowany.</color><br>";
                                }
                                result = VerifyResult.vrInvalid;
                                this.CertificateResult = VerifyResult.vrInvalid;
                            }
                            else
                            {
                                this.CertificateResult = VerifyResult.vrOk;
                                cer = VerifyResult.vrOk;
                                this.ResultText += " - <color=green>Certyfikat wydany dla \"" + this.Certificate.SubjectName.CommonName + "\" zweryfikowany poprawnie.</color><br>";
                            }
                        }
                    }
                    finally
                    {
                        // The X509 data item is disposed after this step, whether or not
                        // validation threw.
                        keyInfoX509Data.Dispose();
                        keyInfoX509Data = null;
                    }
                }

                // The timestamp result is kept separately and does not change result here; it is
                // only weighed in the final folding.
                if (this.DoNotVerifyTimeStamp == false)
                {
                    //weryfikujemy znacznik czasu
                    this.ResultText += "<b>Weryfikacja znacznika czasu</b><br>";
                    this.TimestampResult = verifyTimestamp(v, xv);
                }
                if (this.DoNotVerifyReference == false)
                {
                    //Weryfikujemy referencje
                    this.ResultText += "<b>Weryfikacja referencji</b><br>";
                    // Null entries are skipped, and each reference is verified against the stored
                    // document and file name. One invalid reference makes the whole result
                    // invalid, while any other outcome sets cer to vrOk.
                    for (int i = 0; i < v.References.Count; i++)
                    {
                        TElXMLReference reference = v.References.get_Reference(i);
                        if (reference != null)
                        {
                            ReferenceVerifyInfo referenceVerifyInfo = new ReferenceVerifyInfo().Verify(reference, this.Document, this.FileName, this.HideErrors);
                            if (referenceVerifyInfo.Result == VerifyResult.vrInvalid)
                            {
                                result = VerifyResult.vrInvalid;
                            }
                            else
                            {
                                cer = VerifyResult.vrOk;
                            }

                            if (m_References == null)
                            {
                                m_References = new List<ReferenceVerifyInfo>();
                            }
                            this.ResultText += referenceVerifyInfo.ResultText;
                            m_References.Add(referenceVerifyInfo);
                        }
                    }
                }
            }
            finally
            {
                // Both verifiers are disposed even when Load or a later step throws.
                if (v != null)
                {
                    v.Dispose();
                    v = null;
                }
                if (xv != null)
                {
                    xv.Dispose();
                    xv = null;
                }
            }
            // A failure alongside at least one passed check gives vrPartial. For example, a valid
            // signature value with a revoked certificate leaves result vrInvalid and cer vrOk,
            // giving vrPartial. An invalid signature value with a failed certificate and no
            // references stays vrInvalid.
            if (cer == VerifyResult.vrOk && result == VerifyResult.vrInvalid)
            {
                result = VerifyResult.vrPartial;
            }
            // A signature that passed every other check but has an invalid timestamp is downgraded
            // to vrPartial, while a missing timestamp (vrNone) leaves vrOk.
            if (result == VerifyResult.vrOk && this.TimestampResult == VerifyResult.vrInvalid)
            {
                result = VerifyResult.vrPartial;
            }
            return result;
        }

        private string getCertificateValidityResonText(int reason)
        {
            string validityReasonText = string.Empty;
            // Only a reason exactly equal to one of these values gets a text; 0 or a combination
            // of several values gives an empty string.
            switch (reason)
            {
                case 0x00000001:
                    validityReasonText = "   Błędna struktura certyfikatu.";
                    break;
                case 0x00000800:
                    validityReasonText = "   Certyfikat został zablokowany.";
                    break;
                case 0x00000040:
                    validityReasonText = "   Nadrzędne centrum ceryfikacji nie zostało zautoryzowane.";
                    break;
                case 0x00000080:
                    validityReasonText = "   NIe zweryfikowano na liśtach CRL.";
                    break;
                case 0x00000008:
                    validityReasonText = "   Certyfikat wygasł.";
                    break;
                case 0x00000200:
                    validityReasonText = "   Niepoprawny identyfikator.";
                    break;
                case 0x00000010:
                    validityReasonText = "   Niepoprawna sygnatura.";
                    break;
                case 0x00000400:
                    validityReasonText = "   Certyfikat nie może zostać użyty do podpisywania dokumentów.";
                    break;
                case 0x00000004:
                    validityReasonText = "   Certyfikat nie jest jeszcze ważny.";
                    break;
                case 0x00000100:
                    validityReasonText = "   Nie zweryfikowano na liśtach OCSP.";
                    break;
                case 0x00000002:
                    validityReasonText = "   Certifikat został odwołany.";
                    break;
                case 0x00000020:
                    validityReasonText = "   Nie znaleziono lub główny CA nie jest znany.";
                    break;
            }
            return validityReasonText;
        }

        /// <summary>
        /// Zwraca informację na temat klucza z danej sygnatury
        /// </summary>
        /// <param name="v">Weryfikacja</param>
        /// <returns></returns>
        public TElXMLKeyInfoX509Data getKeyInfoX509Data(TElXMLVerifier v)
        {
            // Returns the first X509 data item in KeyInfo, or null when there is none; any later
            // X509 items are ignored.
            for (int i = 0; i < v.Signature.KeyInfo.Count; i++)
            {
                if ((v.Signature.KeyInfo.get_ItemsDefault(i) is TElXMLKeyInfoX509Data))
                {
                    return (v.Signature.KeyInfo.get_ItemsDefault(i) as TElXMLKeyInfoX509Data);
                }
            }
            return null;
        }
        /// <summary>
        /// Weryfikacja znacznika czasu
        /// </summary>
        /// <param name="v">Weryfikacja dokumentu</param>
        /// <param name="xv">Weryfikacja XAdES</param>
        /// <returns></returns>
        private VerifyResult verifyTimestamp(TElXMLVerifier v, TElXAdESVerifier xv)
        {
            VerifyResult result = VerifyResult.vrNone;
            // A signature without a timestamp gives vrNone with a green "Brak." line, which does
            // not count as a failure in the final folding.
            if (xv.Timestamp == null)
            {
                this.ResultText += " - <color=green>Brak.</color><br>";
                return result;
            }                
            // The timestamp signer certificate is validated at the time stated in the timestamp,
            // against the certificates the timestamp carries.
            if (xv.CheckTimestamp(xv.Timestamp))
            {
                this.ResultText += " - <color=green>Sygnatura znacznika czasu zweryfikowana poprawnie.</color><br>";
                this.TimestampCertificate = xv.Timestamp.GetSignerCertificate();
                if (this.TimestampCertificate != null)
                {
                    TElX509CertificateValidator certVal = getCertificateValidator();

                    TSBCertificateValidity cv = TSBCertificateValidity.cvInvalid;
                    int validityReason = 0;

                    certVal.Validate(this.TimestampCertificate, //cert   
                    xv.Timestamp.Certificates, //storage
                    false, //certPathProvided
                    xv.Timestamp.Time, //validationTime
                    ref cv, //validationResult 
                    ref validityReason); //certRevocationReason  
                    if (cv == TSBCertificateValidity.cvOk)
                    {
                        result = VerifyResult.vrOk;
                    }
                    else
                    {
                        if (HideErrors == false)
                        {
                            this.ResultText += " - <color=red>Certyfikat znacznika czasu zweryfikowana negatywnie.<br>" +
                                                getCertificateValidityResonText(validityReason) + "</color><br>";
                        }
                        result = VerifyResult.vrInvalid;
                    }
                }
                else
                {
                    // When no signer certificate can be read from the timestamp, a valid timestamp
                    // signature alone gives vrOk.
                    result = VerifyResult.vrOk;
                    this.ResultText += " - <color=green>Certyfikat znacznika czasu zweryfikowana poprawnie.</color><br>";
                }
            }
            else
            {
                if (HideErrors == false)
                {
                    this.ResultText += " - <color=red>Sygnatura znacznika czasu zweryfikowana negatywnie.</color><br>";
                }
                result = VerifyResult.vrInvalid;
            }
            return result;
        }
        /// <summary>
        /// Zwraca ustawienia dla weryfikatora
        /// </summary>
        /// <returns></returns>
        private TElX509CertificateValidator getCertificateValidator()
        {
            // Each call creates a new validator, used for both the signer and the timestamp
            // checks. Revocation is checked through both CRL and OCSP, but neither check is made
            // mandatory, and CheckValidityPeriodForTrusted is off.
            TElX509CertificateValidator certVal = new TElX509CertificateValidator
            {
                CheckCRL = true,
                CheckOCSP = true,
                MandatoryCRLCheck = false,
                MandatoryOCSPCheck = false,
                CheckValidityPeriodForTrusted = false
            };
            return certVal;
        }
    }
}
