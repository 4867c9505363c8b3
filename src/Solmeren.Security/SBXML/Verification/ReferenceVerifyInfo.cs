/*
 * Verifies the XML signatures in a signed file and turns the outcome into display text and detail
 * rows. SignaturesVerifyInfo.Verify loads the file into a TElXMLDOMDocument. It can first check
 * that every zalacznik_bin element has a matching Reference, then passes each ds:Signature element
 * (or a root Signature element) to SignatureVerifyInfo.Verify and collects the results in one
 * list. Its aggregate Result and ResultText are computed from that list each time they are read.
 * ReferenceVerifyInfo checks one reference: it resolves the URI to a file in the signed file's
 * folder, to a local element or to the whole document, recomputes the digest and compares it with
 * the declared one, writing <color=...> pseudo-markup text. SignatureDetailsInfo flattens a
 * finished result into grouped name/value rows, numbering signatures by their 1-based position.
 */
using Solmeren.Common.Extensions;
using Solmeren.Security.SBXML.Common;
using CommonShared;
using CommonShared.Extensions;
using SBUtils;
using SBXMLCore;
using SBXMLSec;
using SBXMLSig;
using SBXMLTransform;
using SBXMLUtils;
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;



namespace Solmeren.Security.SBXML.Verification
{
    /// <summary>
    /// Wynik weryfikacji referencji sygnatury XADES.
    /// Referencja może być do pliku aktu prawnego lub do pliku załacznika binarnego
    /// Klasa sprawdza czy dokument jest zgodny z hashem obliczonym dla danej referencji.
    /// </summary>
    public sealed class ReferenceVerifyInfo
    {
        /// <summary>
        /// Path of the signed document; its directory is the base against which external reference
        /// URIs are resolved and confined.
        /// </summary>
        public string FileName { get; private set; }
        /// <summary>
        /// Combined path of an external referenced file; stays empty for empty or "#" local URIs
        /// and for a null URI.
        /// </summary>
        public string ReferencedFileName { get; private set; }
        public VerifyResult Result { get; private set; }
        public string Id { get; private set; }
        public string Algorithm { get; private set; }
        /// <summary>
        /// Digest as declared in the signature, taken before UpdateDigestValue recomputes it, so
        /// details always show the signed value rather than the recomputed one.
        /// </summary>
        public byte[] DigestValue { get; private set; }
        /// <summary>
        /// Pseudo-markup using &lt;color=...&gt; and &lt;br&gt; tags, later turned into HTML by
        /// SignaturesVerifyInfo.ResultInfoHTML; text is appended with +=, never replaced after the
        /// reset in Verify.
        /// </summary>
        public string ResultText { get; private set; }
        public string ReferenceDescription { get; private set; }
        /// <summary>
        /// Set only when an external referenced file was found and read;
        /// SignatureDetailsInfo.LoadData adds its data-object-format row only when this is
        /// non-null.
        /// </summary>
        public DataObjectFormatInfo DataObjectFormat { get; private set; }

        /// <summary>
        /// Snapshot taken at the end of Verify on every path, including a null URI;
        /// SignatureDetailsInfo.LoadData reads its URI and TransformChain.
        /// </summary>
        public TElXMLReference ReferenceData { get; private set; }
        #region Public Methods
        /// <summary>
        /// Resolves what the reference points to, recomputes its digest and compares it with the
        /// declared one, returning this instance so it can be created and verified in one
        /// expression. hideErrors suppresses only the red negative lines; the green success line is
        /// always appended.
        /// </summary>
        public ReferenceVerifyInfo Verify(TElXMLReference reference, TElXMLDOMDocument document, string fileName, bool hideErrors)
        {          
            FileName = fileName;
            ReferencedFileName = string.Empty;
            ResultText = string.Empty;
            ReferenceDescription = string.Empty;

            var hasError = false;
            // A null URI cannot be resolved at all, so the else branch at the end marks the
            // reference invalid without any digest work.
            if (reference.URI != null)
            {
                // Algorithm holds the digest method URI derived from the reference's DigestMethod,
                // for display in the detail rows.
                Algorithm = global::SBXMLSec.__Global.DigestMethodToURI(reference.DigestMethod);
                DigestValue = reference.DigestValue;
                // A non-empty URI not starting with "#" is treated as a file name next to the
                // signed document; an empty URI or a "#id" fragment goes to the local-node branch.
                if (!reference.URI.StartsWith("#") && reference.URI != string.Empty)
                {
                    // Example: FileName "C:\docs\act.xml" with URI "scan.pdf" gives
                    // "C:\docs\scan.pdf"; an absolute URI replaces the folder entirely in
                    // Path.Combine, which IsInsideFolder below then has to accept or reject.
                    ReferencedFileName = Path.Combine(Path.GetDirectoryName(FileName), reference.URI);

                    ReferenceDescription = "Referencja do pliku " + reference.URI;

                    // Both conditions must hold: URI "..\other.pdf" from "C:\docs\act.xml"
                    // resolves to "C:\other.pdf", fails IsInsideFolder and is reported as not
                    // found, just like a missing file.
                    if (IsInsideFolder(Path.GetDirectoryName(FileName), ReferencedFileName) && ReferencedFileName.FileExists())
                    {
                        // Supplies the referenced file's bytes as the reference's data, so the
                        // digest recomputed further down is taken over that file's content.
                        reference.URIData = File.ReadAllBytes(ReferencedFileName);
                        
                        // Loaded only on this path; for local references DataObjectFormat keeps
                        // whatever value it already had.
                        DataObjectFormat = (new DataObjectFormatInfo())
                            .LoadData(reference, document);
                    }
                    else
                    {
                        // hasError skips the digest comparison below, so Result stays vrInvalid
                        // and only the "file not found" text is appended, not the generic negative
                        // line as well.
                        hasError = true;

                        Result = VerifyResult.vrInvalid;
                        if (!hideErrors)
                        {
                            ResultText += " - <color=red>" + System.Net.WebUtility.HtmlEncode(ReferenceDescription) + " zweryfikowana negatywnie.<br>  Nie znaleziono pliku " +
                                                System.Net.WebUtility.HtmlEncode(reference.URI) + "<br></color>";
                        }
                    }
                }
                else
                {
                    // A URINode already set on the reference is kept as is; only unresolved
                    // references are looked up here.
                    if (reference.URINode == null)
                    {
                        // An empty URI means the whole document, so the root element becomes the
                        // digested node.
                        if (reference.URI == string.Empty)
                        {
                            ReferenceDescription = "Referencja do treści aktu prawnego";
                            reference.URINode = document.DocumentElement;
                        }
                        else
                        {
                            // For "#id" URIs the id is extracted and searched from the root; any
                            // exception is swallowed and URINode stays unset, leaving the outcome
                            // to UpdateDigestValue below.
                            try
                            {
                                string id = global::SBXMLUtils.__Global.ExtractIdFromLocalURI(reference.URI);
                                if (id != string.Empty)
                                {
                                    reference.URINode = global::SBXMLUtils.__Global.FindElementById(document.DocumentElement, id);
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                // External-file and empty-URI references already have a description; others are
                // labelled from RefType.
                if (string.IsNullOrEmpty(ReferenceDescription))
                {
                    // The same SignedProperties type is accepted under three namespace URIs, so
                    // all of them get the same label.
                    if (reference.RefType == "http://uri.etsi.org/01903#SignedProperties"
                       || reference.RefType == "http://uri.etsi.org/01903/v1.1.1#SignedProperties"
                       || reference.RefType == "http://uri.etsi.org/01903/v1.2.2#SignedProperties")
                    {
                        ReferenceDescription = "Referencja do podpisanych elementów sygnatury";
                    }
                    else if (reference.RefType == "http://uri.etsi.org/01903#CountersignedSignature")
                    {
                        ReferenceDescription = "Referencja do podpisu nadrzędnego";
                    }
                    else
                    {
                        // Fallback shows the raw URI, e.g. "#xades-id1", as the description.
                        ReferenceDescription = reference.URI;
                    }
                }

                // Keeps the declared digest so it can be compared after UpdateDigestValue writes
                // the recomputed value into reference.DigestValue.
                var digestValue = reference.DigestValue;
                Id = reference.ID;
                
                // Skipped when the external file was rejected, so no digest is computed over
                // missing data.
                if (!hasError)
                {
                    try
                    {
                        // Recomputes the digest from URIData or URINode after any transforms;
                        // failure here, e.g. an unresolved node, is caught rather than thrown to
                        // the caller.
                        reference.UpdateDigestValue();
                    }
                    catch (Exception ex)
                    {
                        // After an exception two red lines are appended unless hideErrors is set:
                        // this one with the exception message and the generic negative line from
                        // the else branch below.
                        Result = VerifyResult.vrInvalid;
                        if (!hideErrors)
                        {
                            ResultText += " - <color=red>" + System.Net.WebUtility.HtmlEncode(ReferenceDescription) + " zweryfikowana negatywnie.<br>  " + ex.Message + "</color><br>";
                        }
                    }

                    // Byte-wise comparison of recomputed and declared digest; success needs both
                    // no earlier exception and identical bytes.
                    if (Result != VerifyResult.vrInvalid && global::SBUtils.__Global.CompareMem(reference.DigestValue, digestValue))
                    {
                        Result = VerifyResult.vrOk;
                        ResultText += " - <color=green>" + System.Net.WebUtility.HtmlEncode(ReferenceDescription) + " zweryfikowana poprawnie.</color><br>";
                    }
                    else
                    {
                       
                        // Reached on a digest mismatch or after an exception; Result ends up
                        // vrInvalid in both cases.
                        if (!hideErrors)
                        {
                           
                            ResultText += " - <color=red>" + System.Net.WebUtility.HtmlEncode(ReferenceDescription) + " zweryfikowana negatywnie.</color><br>";
                        }
                        Result = VerifyResult.vrInvalid;
                    }

                }
            }
            else
            {
                // A reference without URI is always invalid and gets no Algorithm, DigestValue or
                // Id from this call.
                if (!hideErrors)
                {
                    ResultText += " - <color=red>Referencja zweryfikowana negatywnie.<br>   Brak wskazania URI na określony zasób.<br></color>";
                }
                Result = VerifyResult.vrInvalid;
            }

            // Kept for SignatureDetailsInfo, which uses ReferenceData.URI as the group heading
            // when Id is empty and lists its transforms.
            ReferenceData = reference.Clone();
            
            
            return this;
        }
        /// <summary>
        /// Builds an entry from an externally supplied base64 digest; Convert.FromBase64String
        /// throws FormatException on malformed input and ArgumentNullException on null, before any
        /// field is changed.
        /// </summary>
        public void CreateReferenceVerifyResultFromStringHash(VerifyResult result, string fileName, string id, string hashCode)
        {
            var digestValue = Convert.FromBase64String(hashCode);
            CreateReferenceVerifyResult(result, fileName, id, digestValue);
        }

        /// <summary>
        /// Records a result decided by the caller instead of computing a digest; it does not touch
        /// ReferenceData or DataObjectFormat.
        /// </summary>
        public void CreateReferenceVerifyResult(VerifyResult result, string fileName, string id, byte[] digestValue)
        {

                FileName = fileName;
                ReferenceDescription = "Referencja do treści załącznika";

                Id = id;
                DigestValue = digestValue;
                // Fixed label used for these caller-supplied digests instead of a URI derived from
                // a digest method.
                Algorithm = "sh1";
                // The trailing space in str lets the formats below join directly, e.g. "a.pdf"
                // with vrOk gives " - <color=green>Referencja do pliku a.pdf zweryfikowana
                // poprawnie.</color><br>".
                string str = string.Format("Referencja do pliku {0} ", System.Net.WebUtility.HtmlEncode(fileName));
                // Only vrOk, vrNone and vrInvalid append a line; any other value leaves ResultText
                // unchanged.
                switch (result)
                {
                    case VerifyResult.vrOk:
                        ResultText += string.Format(" - <color=green>{0}zweryfikowana poprawnie.</color><br>", str);
                        break;

                    case VerifyResult.vrNone:
                        ResultText += string.Format(" - <color=black>Brak pliku załącznika:{0}.<br></color>", str);
                        break;

                    case VerifyResult.vrInvalid:
                        ResultText += string.Format(" - <color=red>{0}zweryfikowana negatywnie.<br></color>", str);
                        break;
                }
           

        }
        #endregion

        /// <summary>
        /// Checks that path lies under folder after both are normalised, so ".." segments and
        /// absolute paths are judged by where they really point.
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            try
            {
                // An empty or null folder (a bare file name in FileName) is treated as the current
                // directory.
                var baseFull = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
                // The trailing separator stops a sibling with a shared prefix from matching: base
                // "C:\docs\" does not prefix "C:\docs2\x.pdf", whereas "C:\docs" would.
                if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    baseFull += Path.DirectorySeparatorChar;
                }
                var full = Path.GetFullPath(path);
                // Comparison ignores case, so "C:\DOCS\a.pdf" counts as inside "C:\docs\".
                return full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                // Any failure to normalise, such as invalid path characters, counts as outside,
                // which the caller reports as a missing file.
                return false;
            }
        }
    }

    /// <summary>
    /// One display row: the 1-based signature it belongs to, a group heading (Type), a field label
    /// (Name) and its text (Value). LoadData builds all rows for a verified result.
    /// </summary>
    public sealed class SignatureDetailsInfo
    {

        #region Constants
        /// <summary>
        /// Group heading constants; REFERENCE_FIELDS is a format string filled with the reference
        /// Id or URI, giving one group per reference.
        /// </summary>
        private const string TYPICAL_FIELDS = "Ogólne";
        private const string REFERENCE_FIELDS = "Referencja ({0})";
        private const string TIMESTAMP_FIELDS = "Znacznik czasu";
        private const string SIGNATURE_PRODUCTION_PLACE = "Podpis złożono";
        public const string Name_SignatureAlgoritm = "Algorytm podpisu";
        #endregion

        /// <summary>
        /// Field label shown within a group, e.g. "Podpisał" or "Algorytm".
        /// </summary>
        public string Name { get; private set; }
        public string Value { get; private set; }
        /// <summary>
        /// Group heading: one of the constants or a formatted reference heading.
        /// </summary>
        public string Type { get; private set; }
        /// <summary>
        /// 1-based position in SignaturesVerifyInfo.Signatures; entries without a verifier still
        /// use up a number, so numbers match array positions.
        /// </summary>
        public int SignatureNumber { get; private set; }


        /// <summary>
        /// Returns the signer certificate for a number produced by LoadData, using the same
        /// counting; a number that falls on an entry without a verifier, or past the end, yields
        /// null.
        /// </summary>
        public SBX509.TElX509Certificate GetCertificate(SignaturesVerifyInfo resultInfo, int signatureNumber)
        {
            // Counter advances for every entry, with or without a verifier, mirroring si in
            // LoadData.
            int i = 1;
            foreach (var signature in resultInfo.Signatures)
            {
                var verifier = signature.GetVerifier();
                if (verifier.IsNull())
                {
                    i++;
                }
                else
                {
                    if (i == signatureNumber)
                    {
                        // An empty Signature array is taken to mean the certificate is not filled
                        // in yet; it is then read from the verifier's KeyInfo X509 data and cached
                        // on the entry.
                        if (signature.Certificate.Signature.Length == 0)
                        {
                            signature.Certificate = signature.getKeyInfoX509Data(verifier).Certificate;
                        }
                        return signature.Certificate;
                    }
                    i++;

                }

            }
            return null;
        }

        /// <summary>
        /// Same lookup as GetCertificate, but for the timestamp signer certificate, which is
        /// fetched from the verifier's XAdES timestamp and cached when empty.
        /// </summary>
        public SBX509.TElX509Certificate GetTimestampCertificate(SignaturesVerifyInfo resultInfo, int signatureNumber)
        {
            int i = 1;
            foreach (var signature in resultInfo.Signatures)
            {
                var verifier = signature.GetVerifier();
                if (verifier.IsNull())
                {
                    i++;
                }
                else
                {
                    if (i == signatureNumber)
                    {
                        // Precondition: when the cached certificate is empty,
                        // XAdESProcessor.Timestamp must exist, otherwise the call that fetches it
                        // fails.
                        if (signature.TimestampCertificate.Signature.Length == 0)
                        {
                            signature.TimestampCertificate = verifier.XAdESProcessor.Timestamp.GetSignerCertificate();
                        }
                        return signature.TimestampCertificate;
                    }
                    i++;
                }
            }
            return null;
        }


        /// <summary>
        /// Walks the signatures in order and emits rows for general data, signer roles, production
        /// place, each reference with its transforms, and timestamps. Signatures without a verifier
        /// produce no rows but still advance the number. resultInfo.Signatures must be non-null,
        /// since foreach over the null it returns for an unsigned document throws.
        /// </summary>
        public static System.Collections.Generic.List<SignatureDetailsInfo> LoadData(SignaturesVerifyInfo resultInfo)
        {
            var list = new System.Collections.Generic.List<SignatureDetailsInfo>();
            // si starts at 1 and is incremented on both branches, keeping SignatureNumber equal to
            // the entry's position.
            int si = 1;
            foreach (var signature in resultInfo.Signatures)
            {

                var verifier = signature.GetVerifier();
                // Entries without a verifier, such as those recording a missing attachment
                // reference, only consume a number.
                if (verifier.IsNull())
                {
                    si++;
                }
                else
                {
                    // Roles are optional in the XAdES properties; if any link in the chain is
                    // missing, rows added so far stay and the rest of this block is skipped.
                    try
                    {
                        list.Add(new SignatureDetailsInfo { SignatureNumber = si, Type = TYPICAL_FIELDS, Name = "Podpisał", Value = verifier.KeyName });
                        for (int i = 0; i < verifier.XAdESProcessor.QualifyingProperties.SignedProperties.SignedSignatureProperties.SignerRole.ClaimedRoles.Count; i++)
                        {
                            var z = verifier.XAdESProcessor.QualifyingProperties.SignedProperties.SignedSignatureProperties.SignerRole.ClaimedRoles[i];

                            list.Add(new SignatureDetailsInfo { SignatureNumber = si, Type = TYPICAL_FIELDS, Name = "Stanowisko / funkcja osoby podpisującej", Value = z.Value.FirstChild.NodeValue });

                        }
                    }
                    catch { }




                    // These general rows are not guarded, so an exception from the verifier's
                    // properties propagates out of LoadData.
                    list.Add(new SignatureDetailsInfo { SignatureNumber = si, Type = TYPICAL_FIELDS, Name = "Identyfikator", Value = verifier.Signature.ID });

                    // The label is chosen from two SignatureMethod values; every other value is
                    // labelled RSA-SHA1, and the algorithm URI is appended in parentheses.
                    list.Add(new SignatureDetailsInfo { SignatureNumber = si, Type = TYPICAL_FIELDS, Name = Name_SignatureAlgoritm, Value =
                        (verifier.SignatureMethod == 5 ||
                        verifier.SignatureMethod == 3
                        ? "RSA-SHA2" : "RSA-SHA1")+
                        " (" + verifier.Signature.SignedInfo.SignatureMethod.Algorithm + ")"
                    });
                    // Raw signature bytes rendered as hex by BuildHexString.
                    list.Add(new SignatureDetailsInfo { SignatureNumber = si, Type = TYPICAL_FIELDS, Name = "Wartość sygnatury", Value = CertificatePropertyField.BuildHexString(verifier.Signature.SignatureValue.Value) });
                    list.Add(new SignatureDetailsInfo { SignatureNumber = si, Type = TYPICAL_FIELDS, Name = "Metoda kanonizacji", Value = getCanonizationMethod(verifier.CanonicalizationMethod) + " (" + verifier.Signature.SignedInfo.CanonicalizationMethod + ")" });
                    list.Add(new SignatureDetailsInfo { SignatureNumber = si, Type = TYPICAL_FIELDS, Name = "Typ zobowiązania", Value = getCommitmentTypes(verifier) });
                    // Shows the declared signing time twice in one value, converted to local time
                    // and as UTC, separated by a line break.
                    list.Add(new SignatureDetailsInfo { SignatureNumber = si, Type = TYPICAL_FIELDS, Name = "Deklarowany czas podpisu", Value = "Czas lokalny: " + verifier.XAdESProcessor.QualifyingProperties.SignedProperties.SignedSignatureProperties.SignedTimeUTC.ToLocalTime().ToShortDateTimeStringPL() + "\r\nCzas UTC: " + verifier.XAdESProcessor.QualifyingProperties.SignedProperties.SignedSignatureProperties.SignedTimeUTC.ToShortDateTimeStringPL() });
                    // Production place is optional; when present all four fields are added even if
                    // some are empty.
                    try
                    {
                        if (verifier.XAdESProcessor.QualifyingProperties.SignedProperties.SignedSignatureProperties.SignatureProductionPlace != null)
                        {
                            list.Add(new SignatureDetailsInfo { SignatureNumber = si, Type = SIGNATURE_PRODUCTION_PLACE, Name = "Kraj", Value = verifier.XAdESProcessor.QualifyingProperties.SignedProperties.SignedSignatureProperties.SignatureProductionPlace.CountryName });
                            list.Add(new SignatureDetailsInfo { SignatureNumber = si, Type = SIGNATURE_PRODUCTION_PLACE, Name = "Region lub województwo", Value = verifier.XAdESProcessor.QualifyingProperties.SignedProperties.SignedSignatureProperties.SignatureProductionPlace.StateOrProvince });
                            list.Add(new SignatureDetailsInfo { SignatureNumber = si, Type = SIGNATURE_PRODUCTION_PLACE, Name = "Kod pocztowy", Value = verifier.XAdESProcessor.QualifyingProperties.SignedProperties.SignedSignatureProperties.SignatureProductionPlace.PostalCode });
                            list.Add(new SignatureDetailsInfo { SignatureNumber = si, Type = SIGNATURE_PRODUCTION_PLACE, Name = "Miejscowość", Value = verifier.XAdESProcessor.QualifyingProperties.SignedProperties.SignedSignatureProperties.SignatureProductionPlace.City });
                        }
                    }
                    catch { }


                    // One group per reference, headed by its Id or, when the Id is empty, the URI
                    // of ReferenceData.
                    foreach (var reference in signature.References)
                    {
                        // Example: Id "" and URI "scan.pdf" gives "Referencja (scan.pdf)"; Id "r1"
                        // gives "Referencja (r1)".
                        var refFiledTypes = string.Format(REFERENCE_FIELDS, string.IsNullOrEmpty(reference.Id) ? reference.ReferenceData.URI : reference.Id);

                        list.Add(new SignatureDetailsInfo { SignatureNumber = si, Type = refFiledTypes, Name = "Referencja do", Value = reference.ReferenceDescription });
                        list.Add(new SignatureDetailsInfo { SignatureNumber = si, Type = refFiledTypes, Name = "Algorytm", Value = reference.Algorithm });
                        list.Add(new SignatureDetailsInfo { SignatureNumber = si, Type = refFiledTypes, Name = "Wartość", Value = CertificatePropertyField.BuildHexString(reference.DigestValue) });

                        // Each transform becomes one row; the text is built from the transform's
                        // type, then its algorithm URI is appended.
                        for (int x = 0; x < reference.ReferenceData.TransformChain.Count; x++)
                        {
                            var transform = reference.ReferenceData.TransformChain.get_Transforms(x);

                            string entry = string.Empty;

                            if (transform is TElXMLBase64Transform)
                            {
                                entry = entry + "Transformacja BASE64";
                            }
                            if (transform is TElXMLC14NTransform)
                            {
                                entry = entry + "Transformacja C14N";
                            }
                            if (transform is TElXMLEnvelopedSignatureTransform)
                            {
                                entry = entry + "Transformacja enveloped - otaczająca";
                            }
                            // XPath transforms get an explanation only for the recognised
                            // expressions; for others just the label and the URI are shown.
                            if (transform is TElXMLXPathTransform)
                            {
                                entry = entry + "Transformacja XPath" + "\r\n";
                                TElXMLXPathTransform xpathTransformation = transform as TElXMLXPathTransform;
                                // These two expressions exclude the "metryka" data (the second
                                // also Signature and "do-aktu"), so the text says the whole act
                                // except the metadata is signed.
                                if (xpathTransformation.XPath == "not(ancestor-or-self::a:metryka)" || xpathTransformation.XPath == "not(ancestor-or-self::*[local-name() = 'Signature']) and not(ancestor-or-self::*[local-name() = 'metryka']) and not(ancestor-or-self::*[local-name() = 'do-aktu'])")
                                {
                                    entry += "Podpis obejmuje cały akt prawny z wyłączeniem danych metrykowych." + "\r\n";
                                    entry += "Wyrażenie: " + xpathTransformation.XPath + "." + "\r\n";

                                }
                                else if (xpathTransformation.XPath == "not(ancestor-or-self::ds:Signature)")
                                {
                                    entry += "Podpis obejmuje cały akt prawny." + "\r\n";
                                    entry += "Wyrażenie: " + xpathTransformation.XPath + "." + "\r\n";
                                }

                            }


                            // A transform of none of the listed types still gets the generic label
                            // before its URI.
                            if (entry == string.Empty)
                            {
                                entry = "Transformacja";

                            }

                            // The algorithm URI is appended to every entry, whatever type text was
                            // built above.
                            entry += transform.TransformAlgorithmURI;


                            list.Add(new SignatureDetailsInfo { SignatureNumber = si, Type = refFiledTypes, Name = "Transformacja", Value = entry });
                        }

                        // Present only when ReferenceVerifyInfo found and read an external file;
                        // the value packs all format fields into one multi-line string.
                        if (reference.DataObjectFormat != null)
                        {

                            list.Add(new SignatureDetailsInfo { SignatureNumber = si, Type = refFiledTypes, Name = "Format obiektu danych",
                                Value = "Typ MIME: " + reference.DataObjectFormat.MimeType + 
                                "\r\nWersja MIME: " + reference.DataObjectFormat.MimeVersion +
                                "\r\nTyp zawartości: " + reference.DataObjectFormat.ContentType +
                                "\r\nKodowanie: " + reference.DataObjectFormat.ContentTransferEncoding +
                                "\r\nNazwa pliku: " + reference.DataObjectFormat.ContentDisposition +
                                "\r\nKwalifikator identyfikatora: " + reference.DataObjectFormat.IdentifierQualifier +
                                "\r\nIdentyfikat: " + reference.DataObjectFormat.Identifier +
                                "\r\nOpis: " + reference.DataObjectFormat.Description +
                                "\r\nDokumentacja: " + reference.DataObjectFormat.DocumentationReference + "\r\n"
                                
                                
                                });


                        }
                    }
                    // Timestamp rows appear only when the verifier has a timestamp; one row is
                    // added per entry in SignatureTimestamps.
                    if (verifier.XAdESProcessor.Timestamp != null)
                    {
                        for (int i = 0; i < verifier.XAdESProcessor.QualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.SignatureTimestamps.Count; i++)
                        {
                            // The time shown comes from XAdESProcessor.Timestamp, not from the
                            // i-th entry; the label is the description of the XAdES form mapped
                            // through SignSettings.GetXadesType.
                            list.Add(new SignatureDetailsInfo { SignatureNumber = si, Type = TIMESTAMP_FIELDS, Name = Signing.SignSettings.GetXadesType(verifier.XAdESProcessor.XAdESForm).GetDescription(), Value = "Czas lokalny: " + verifier.XAdESProcessor.Timestamp.Time.ToLocalTime().ToShortDateTimeStringPL() + "\r\nCzas UTC: " + verifier.XAdESProcessor.Timestamp.Time.ToShortDateTimeStringPL() });

                            // Only generic timestamps expose encapsulated data; each encapsulated
                            // item adds an encoding row and a hex value row.
                            if (verifier.XAdESProcessor.QualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.SignatureTimestamps.get_Timestamp(i) is SBXMLAdES.TElXMLGenericTimestamp time)
                            {

                                for (int j = 0; j < time.EncapsulatedTimestamps.Count; j++)
                                {
                                    var pkiData = time.EncapsulatedTimestamps.get_PKIData(j);
                                    try
                                    {
                                        // Encoding is read from the element's first attribute; if
                                        // the element has no attribute, the exception is swallowed
                                        // and only the value row is added.
                                        list.Add(new SignatureDetailsInfo { SignatureNumber = si, Type = TIMESTAMP_FIELDS, Name = "Kodowanie", Value = pkiData.XMLElement.Attributes.get_ItemDefault(0).FirstChild.NodeValue });
                                    }
                                    catch { }

                                    list.Add(new SignatureDetailsInfo { SignatureNumber = si, Type = TIMESTAMP_FIELDS, Name = "Wartość", Value = CertificatePropertyField.BuildHexString(pkiData.Data) });

                                }
                            }
                        }
                    }

                    // Advanced only after all rows of this signature are added, so they all share
                    // one number.
                    si++;
                }
            }



            return list;
        }


        #region Private Methods
        /// <summary>
        /// Returns the label of the last recognised commitment type, since each match overwrites
        /// result; unknown identifiers are ignored and no indications give an empty string.
        /// Example: ProofOfOrigin then ProofOfApproval yields "Formalne zatwierdzenie (Proof of
        /// approval)".
        /// </summary>
        private static string getCommitmentTypes(TElXMLVerifier v)
        {
            string result = string.Empty;
            for (int i = 0; i < v.XAdESProcessor.QualifyingProperties.SignedProperties.SignedDataObjectProperties.CommitmentTypeIndications.Count; i++)
            {
                var commitmentTypeIndication = v.XAdESProcessor.QualifyingProperties.SignedProperties.SignedDataObjectProperties.CommitmentTypeIndications.get_CommitmentTypeIndication(i);
                if (commitmentTypeIndication != null)
                {
                    // Matching is exact string comparison on the identifier URI, so any other
                    // namespace version is not recognised.
                    switch (commitmentTypeIndication.CommitmentTypeId.Identifier)
                    {
                        case "http://uri.etsi.org/01903/v1.2.2#ProofOfApproval":
                            result = "Formalne zatwierdzenie (Proof of approval)"; break;
                        case "http://uri.etsi.org/01903/v1.2.2#ProofOfCreation":
                            result = "Potwierdzenie utworzenia (Proof of creation)"; break;
                        case "http://uri.etsi.org/01903/v1.2.2#ProofOfDelivery":
                            result = "Dowód dostawy (Proof of delivery)"; break;
                        case "http://uri.etsi.org/01903/v1.2.2#ProofOfOrigin":
                            result = "Dowód pochodzenia (Proof of origin)"; break;
                        case "http://uri.etsi.org/01903/v1.2.2#ProofOfReceipt":
                            result = "Potwierdzenie odbioru (Proof of receipt)"; break;
                        case "http://uri.etsi.org/01903/v1.2.2#ProofOfSender":
                            result = "Dowód nadawcy (Proof of sender)"; break;
                        case "http://www.crd.gov.pl/xml/schematy/edap/2010/01/02#Initials":
                            result = "Parafka"; break;
                    }

                }
            }
            return result;
        }

        /// <summary>
        /// Maps the verifier's canonicalization method code to a label; codes 3 and 4 share a label
        /// and unknown codes give an empty string, leaving only the URI in parentheses in the row.
        /// </summary>
        private static string getCanonizationMethod(short id)
        {
            string result = string.Empty;
            switch (id)
            {
                case 1: result = "Kanoniczny XML bez komentarzy"; break;
                case 2: result = "Kanoniczny XML z komentarzami"; break;
                case 3: result = "Kanoniczny XML z komentarzami - z wyłaczeniem przestrzeni nazw"; break;
                case 4: result = "Kanoniczny XML z komentarzami - z wyłaczeniem przestrzeni nazw"; break;
                case 5: result = "Kanoniczny XML - wersja minimalna"; break;
            }
            return result;
        }

        #endregion Private Methods
    }
    /// <summary>
    /// Wynik weryfikacji podpisu XADES.
    /// </summary>
	public sealed class SignaturesVerifyInfo
    {
        #region Properties
        /// <summary>
        /// Flag from the last Verify call; it is passed on to each SignatureVerifyInfo.Verify.
        /// </summary>
        public bool HideErrors { get; private set; }
        public string FileName { get; private set; }
        public TElXMLDOMDocument Document { get; private set; }

        /// <summary>
        /// Stays null until the first entry is added; null is what Result, ResultText and
        /// Signatures treat as "not signed".
        /// </summary>
        private System.Collections.Generic.List<SignatureVerifyInfo> m_Signatures;

        /// <summary>
        /// Aggregates per-signature results: all ok gives vrOk, ok mixed with invalid gives
        /// vrPartial, only invalid gives vrInvalid, no list gives vrNone.
        /// </summary>
        public VerifyResult Result
        {
            get
            {
                // Any result other than vrInvalid or vrPartial, vrNone included, counts as ok.
                var hasOk = VerifyResult.vrNone;
                var hasError = VerifyResult.vrOk;
                if (m_Signatures != null)
                {

                    foreach (var signature in m_Signatures)
                    {
                        if (signature.Result == VerifyResult.vrInvalid)
                        {
                            hasError = VerifyResult.vrInvalid;
                        }
                        else if (signature.Result == VerifyResult.vrPartial)
                        {
                            hasError = VerifyResult.vrPartial;
                        }
                        else
                        {
                            hasOk = VerifyResult.vrOk;
                        }
                    }


                    // An invalid result becomes partial only when at least one signature was ok;
                    // otherwise the invalid stands.
                    if (hasOk == VerifyResult.vrOk && hasError == VerifyResult.vrInvalid)
                    {
                        hasError = VerifyResult.vrPartial;
                    }

                    return hasError;
                }
                return VerifyResult.vrNone;
            }
        }
        /// <summary>
        /// Joins every entry's text with "&lt;br&gt;" in list order, so attachment-reference
        /// errors, which are added first, come first.
        /// </summary>
        public string ResultText
        {
            get
            {
                string result = string.Empty;
                if (m_Signatures != null)
                {
                    foreach (var signature in m_Signatures)
                    {
                        result += signature.ResultText + "<br>";
                    }
                }
                else
                {
                    // Shown when no entry was ever added, i.e. no signature element was found and
                    // no attachment error was recorded.
                    result = "<color=red>Dokument nie jest podpisany podpisem elektronicznym.";
                }
                return result;
            }
        }
        /// <summary>
        /// Same as ResultText, but with "&lt;br/&gt;" separators and a CSS-class span for the
        /// unsigned case, for ResultInfoHTMLEDU.
        /// </summary>
        public string ResultText2
        {
            get
            {
                string result = string.Empty;
                if (m_Signatures != null)
                {
                    foreach (var signature in m_Signatures)
                    {
                        result += signature.ResultText + "<br/>";
                    }
                }
                else
                {
                    result = "<span class=\"keywordFileValidationError\">Dokument nie jest podpisany podpisem elektronicznym.</span>";
                }
                return result;
            }
        }

        /// <summary>
        /// Metyda wyświetlająca napisy w przeglądarce HTML
        /// </summary>
        public string ResultInfoHTML
        {
            get
            {
                // Only red, green, closing color and <br> tags are translated into HTML; any other
                // pseudo tag is left in the text.
                return "<div>" + ResultText.Replace("<br>", "<br/>").Replace("<color=red>", "<span style=\"color: red;\">").Replace("<color=green>", "<span style=\"color: green;\">").Replace("</color>", "</span>") + "</div>";
            }
        }

        /// <summary>
        /// Metyda wyświetlająca napisy w przeglądarce HTML - w wersji EDU
        /// </summary>
        public string ResultInfoHTMLEDU
        {
            get
            {
                // Drops opening blue tags, maps <b> to <strong> and red/green to the
                // "danger"/"success" classes, so the page stylesheet decides the colours.
                return "<div class=\"signatureContainer\">" + ResultText2.Replace("<color=blue>", "").Replace("<br>", "<br/>").Replace("<b>", "<strong>").Replace("</b>", "</strong>").Replace("<color=red>", "<span class=\"danger\">").Replace("<color=green>", "<span class=\"success\">").Replace("</color>", "</span>") + "</div>";
            }
        }

        /// <summary>
        /// Returns a new array on each read, so changing it does not affect the list; returns null
        /// when nothing was added.
        /// </summary>
        public SignatureVerifyInfo[] Signatures
        {
            get
            {
                if (m_Signatures != null)
                {
                    return m_Signatures.ToArray();
                }
                return null;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Shortcut: verifies references, checks attachments and uses no custom certificate
        /// storage.
        /// </summary>
        public SignaturesVerifyInfo Verify(string fileName, bool hideErrors, bool doNotVerifyTimeStamp)
        {
            return Verify(fileName, hideErrors, doNotVerifyTimeStamp, false, null);
        }

        /// <summary>
        /// Public entry that also checks attachment references; VerifyWithoutAttachments differs
        /// only in skipping that check.
        /// </summary>
        public SignaturesVerifyInfo Verify(string fileName, bool hideErrors, bool doNotVerifyTimeStamp, bool doNotVerifyReference, Solmeren.Security.Common.PrivateCertStorage customStorage = null)
        {
            return Verify(fileName, hideErrors, doNotVerifyTimeStamp, doNotVerifyReference, true, customStorage);
        }

        public SignaturesVerifyInfo VerifyWithoutAttachments(string fileName, bool hideErrors, bool doNotVerifyTimeStamp, bool doNotVerifyReference, Solmeren.Security.Common.PrivateCertStorage customStorage = null)
        {
            return Verify(fileName, hideErrors, doNotVerifyTimeStamp, doNotVerifyReference, false, customStorage);
        }

        /// <summary>
        /// Loads the file, records missing attachment references, then verifies each signature
        /// element. Entries are only ever added, never cleared, so a second call on the same
        /// instance appends to the earlier results.
        /// </summary>
        private SignaturesVerifyInfo Verify(string fileName, bool hideErrors, bool doNotVerifyTimeStamp, bool doNotVerifyReference, bool withAttachments, Solmeren.Security.Common.PrivateCertStorage customStorage)
        {
            HideErrors = hideErrors;

            // LoadDocument opens the file with FileMode.Open, so a missing file throws before any
            // result is recorded.
            LoadDocument(fileName);

            if (Document != null)
            {
                // Runs before signature verification, so its error entries precede the signature
                // entries in the list.
                if (withAttachments)
                {
                    VerifyBinaryAttachmentExisting(fileName);
                }

                // A root element with local name Signature is a standalone signature document and
                // is verified as the only signature.
                if (Document.DocumentElement.LocalName == "Signature")
                {
                    AddSignatureVerifyInfo(new SignatureVerifyInfo().Verify(Document.DocumentElement, Document, fileName, hideErrors, doNotVerifyTimeStamp, doNotVerifyReference, customStorage));
                }
                else
                {
                    var namespaces = new TElXMLNamespaceMap();
                    namespaces.AddNamespace("ds", "http://www.w3.org/2000/09/xmldsig#");

                    // Selects every ds:Signature element at any depth, using the ds prefix mapped
                    // to the XML-DSig namespace; each becomes its own entry, in document order.
                    var signatures = Document.DocumentElement.SelectNodes("//ds:Signature", namespaces);

                    // Non-element nodes returned by the query are skipped, so the number of
                    // entries can be lower than signatures.Count.
                    for (int i = 0; i < signatures.Count; i++)
                    {
                        if (signatures.get_NodeDefault(i) is TElXMLDOMElement)
                        {
                            var signature = signatures.get_NodeDefault(i) as TElXMLDOMElement;

                            AddSignatureVerifyInfo(new SignatureVerifyInfo().Verify(signature, Document, fileName, hideErrors, doNotVerifyTimeStamp, doNotVerifyReference, customStorage));
                        }
                    }
                }


            }


            return this;
        }
        #endregion

        #region Private Methods



        /// <summary>
        /// Jezeli są załączniki binarne, wymagane jest umieszczenie w sekcji ds:Signature elementu ds:Reference wskazującego na załacznik binarny
        /// , w innym wypadku weryfikacja z błedem
        /// </summary>
        private void VerifyBinaryAttachmentExisting(string fileName)
        {
            try
            {

                // Re-reads the file with LINQ to XML, separately from Document; attachments and
                // references are matched by local name, so namespaces do not matter.
                if (fileName.FileExists())
                {
                    XElement x = XElement.Load(fileName);

                    var binaryAttachment = x.Descendants().Where(z => z.Name.LocalName == "zalacznik_bin");
                    foreach (var attachment in binaryAttachment)
                    {

                        // A match needs a Reference whose URI equals the attachment's "nazwa"
                        // after lower-casing and trimming, e.g. "Skan.PDF " matches "skan.pdf". A
                        // Reference or attachment without that attribute makes .Value throw,
                        // ending the whole check.
                        var exists = x.Descendants().Where(r => r.Name.LocalName == "Reference"
                                                        && r.Attribute("URI").Value.ToLower().Trim() == attachment.Attribute("nazwa").Value.ToLower().Trim()).Count() > 0;

                        if (!exists)
                        {
                            // Each unmatched attachment adds an invalid entry with no verifier,
                            // which makes the aggregate Result invalid or partial and is skipped
                            // by SignatureDetailsInfo.
                            AddSignatureVerifyInfo(new SignatureVerifyInfo()
                                .SetVerifyResult(VerifyResult.vrInvalid, string.Format(" - <color=red>Brak referencji do załacznika binarnego o nazwie '{0}'.</color>", attachment.Attribute("nazwa").Value)));
                        }
                    }


                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so signature verification continues;
                // attachments after the failing one are not checked.
                Solmeren.Common.Utils.WriteException(ex);

            }

        }

        /// <summary>
        /// Replaces Document on every call; FileName is set only after the load succeeds.
        /// </summary>
        private void LoadDocument(string fileName)
        {
            Document = new TElXMLDOMDocument();
            using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                Document.LoadFromStream(stream, string.Empty, true);
            }
            FileName = fileName;
        }



        /// <summary>
        /// Creates the list lazily, so a null list keeps meaning that nothing has been recorded
        /// yet.
        /// </summary>
        private void AddSignatureVerifyInfo(SignatureVerifyInfo signatureVerifyInfo)
        {

            if (m_Signatures == null)
            {
                m_Signatures = new System.Collections.Generic.List<SignatureVerifyInfo>();
            }
            m_Signatures.Add(signatureVerifyInfo);
        }
        #endregion
    }
}
