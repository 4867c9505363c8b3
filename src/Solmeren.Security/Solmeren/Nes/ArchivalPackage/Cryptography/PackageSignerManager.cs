/*
 * Signs one PDF into a new file as an incremental iText update. SignPdfFile sets the appearance
 * and reserves room for the signature. It then reads the bytes the signature covers and builds a
 * detached SHA-256 CMS over them with BouncyCastle. AddTimestamp may swap in a signer that carries
 * an RFC 3161 token, and the DER bytes then go into the reserved Contents field. PreClose must run
 * before the range stream is read, and Close gets the bytes padded to RESERVED.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Tsp;
using Solmeren.Nes.Xades.Signature.Parameters;

namespace Solmeren.Nes.ArchivalPackage.Cryptography
{
    /// <summary>The corner of the last page where a visible PDF signature stands.</summary>
    public enum PdfSignatureLocation
    {
        BottomRight
    }

    /// <summary>
    /// Signs PDF files of a package: a detached CMS signature (SHA-256, the signer's certificate
    /// and key) in the PDF's signature field, with an RFC 3161 time-stamp from the given server
    /// as its unsigned attribute, and, when visible, a box with the signer and date and the logo.
    /// </summary>
    public class PackageSignerManager : IDisposable
    {
        /// <summary>
        /// Bytes reserved for the DER signature; the file holds twice as many hex digits plus two
        /// for the angle brackets, 32768 * 2 + 2 = 65538.
        /// </summary>
        private const int RESERVED = 32768;

        public void SignPdfFile(string pdfFilePath, X509Certificate2 certificate, CommitmentTypeId commitmentTypeId, string location,
            bool addTimestamp, string tsaUrl, byte[] logo, PdfSignatureLocation signatureLocation, float logoX, float logoY,
            float width, float height, float fontSize, string outputFilePath, bool visible)
        {
            // The key is needed to sign, so a certificate without one fails before the output file
            // is created.
            if (!certificate.HasPrivateKey)
            {
                throw new ArgumentException("Certyfikat nie zawiera klucza prywatnego", nameof(certificate));
            }

            var signer = DotNetUtilities.FromX509Certificate(certificate);
            var key = DotNetUtilities.GetKeyPair(certificate.PrivateKey).Private;
            var reader = new PdfReader(pdfFilePath);
            Path.GetDirectoryName(Path.GetFullPath(outputFilePath)).DirectoryCreate();
            using (var output = new FileStream(outputFilePath, FileMode.Create))
            {
                // Append mode writes the signature as an incremental update, so earlier content
                // and signatures stay as they were; the null temp path keeps the work in memory.
                var stamper = PdfStamper.CreateSignature(reader, output, '\0', null, true);
                var appearance = stamper.SignatureAppearance;
                appearance.SignDate = DateTime.Now;
                appearance.Reason = CommonShared.Extensions.EnumExtensions.GetDescription(commitmentTypeId);
                appearance.Location = location;
                int page = reader.NumberOfPages;
                if (visible)
                {
                    var box = reader.GetPageSize(page);
                    // Example: on an A4 page (595 x 842) with width 200 and height 60, the
                    // rectangle runs from (359, 36) to (559, 96), 36 points in from the right and
                    // bottom edges.
                    appearance.SetVisibleSignature(new Rectangle(box.Right - 36 - width, box.Bottom + 36, box.Right - 36, box.Bottom + 36 + height), page, null);
                    appearance.Layer2Text = string.Format("Podpisany przez: {0}\n{1:yyyy-MM-dd HH:mm:ss}", certificate.GetNameInfo(X509NameType.SimpleName, false), appearance.SignDate);
                    appearance.Layer2Font = new Font(Font.HELVETICA, fontSize);
                    if (logo != null && logo.Length > 0)
                    {
                        var image = Image.GetInstance(logo);
                        image.ScaleToFit(width, height);
                        // ScaleToFit keeps the aspect ratio; subtracting the scaled height makes
                        // logoY the logo's top edge, since iText places images by their lower-left
                        // corner.
                        image.SetAbsolutePosition(logoX, logoY - image.ScaledHeight);
                        stamper.GetOverContent(page).AddImage(image);
                    }
                }

                var dictionary = new PdfSignature(PdfName.AdobePpklite, new PdfName("adbe.pkcs7.detached"))
                {
                    Date = new PdfDate(appearance.SignDate),
                    Reason = appearance.Reason,
                    Location = location ?? string.Empty,
                    Name = certificate.GetNameInfo(X509NameType.SimpleName, false)
                };
                appearance.CryptoDictionary = dictionary;
                var exclusions = new System.util.NullValueDictionary<PdfName, int>();
                exclusions[PdfName.Contents] = RESERVED * 2 + 2;
                // PreClose fixes the byte ranges and writes placeholders; after it the document
                // can only be finished with Close.
                appearance.PreClose(exclusions);

                var data = new MemoryStream();
                var buffer = new byte[8192];
                int read;
                // RangeStream yields the file bytes outside the Contents placeholder, which is the
                // exact data the signature must cover.
                while ((read = appearance.RangeStream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    data.Write(buffer, 0, read);
                }

                var generator = new CmsSignedDataGenerator();
                generator.AddSigner(key, signer, CmsSignedGenerator.DigestSha256);
                generator.AddCertificate(signer);
                var cms = generator.Generate(new CmsProcessableByteArray(data.ToArray()), false);
                if (addTimestamp && !string.IsNullOrEmpty(tsaUrl))
                {
                    cms = AddTimestamp(cms, tsaUrl);
                }

                var encoded = cms.GetEncoded();
                // A larger signature, such as one grown by the time-stamp token and its
                // certificate, could not be written without shifting the signed byte ranges, so it
                // fails here.
                if (encoded.Length > RESERVED)
                {
                    throw new InvalidOperationException("Podpis nie mieści się w miejscu zarezerwowanym w pliku PDF");
                }
                // The rest of the buffer stays zero, padding the hex string to the reserved
                // length.
                var contents = new byte[RESERVED];
                encoded.CopyTo(contents, 0);
                var update = new PdfDictionary();
                update.Put(PdfName.Contents, new PdfString(contents).SetHexWriting(true));
                appearance.Close(update);
            }
        }

        /// <summary>
        /// Asks the time-stamp server for a token over the signature value and adds it to the
        /// signer as the signature time-stamp attribute.
        /// </summary>
        private static CmsSignedData AddTimestamp(CmsSignedData cms, string tsaUrl)
        {
            // The generator above adds one signer, so the first is the one to stamp.
            var signerInfo = cms.GetSignerInfos().GetSigners().First();
            // The token covers the signature value, not the document, as a signature time-stamp
            // does.
            var digest = DigestUtilities.CalculateDigest("SHA-256", signerInfo.GetSignature());
            var requestGenerator = new TimeStampRequestGenerator();
            requestGenerator.SetCertReq(true);
            // The current ticks serve as the nonce that Validate checks against the response.
            var request = requestGenerator.Generate(TspAlgorithms.Sha256, digest, BigInteger.ValueOf(DateTime.Now.Ticks));

            var http = (HttpWebRequest)WebRequest.Create(tsaUrl);
            http.Method = "POST";
            http.ContentType = "application/timestamp-query";
            var body = request.GetEncoded();
            using (var stream = http.GetRequestStream())
            {
                stream.Write(body, 0, body.Length);
            }
            TimeStampResponse response;
            using (var httpResponse = http.GetResponse())
            using (var stream = httpResponse.GetResponseStream())
            {
                response = new TimeStampResponse(stream);
            }
            // Validate throws when the response does not match the request, for example a
            // differing nonce or message imprint.
            response.Validate(request);
            // A rejected request can pass Validate with no token, so the missing token is checked
            // here.
            if (response.TimeStampToken == null)
            {
                throw new TspException("Serwer znacznika czasu nie wydał znacznika: " + response.GetStatusString());
            }

            var attribute = new Org.BouncyCastle.Asn1.Cms.Attribute(PkcsObjectIdentifiers.IdAASignatureTimeStampToken,
                new DerSet(Asn1Object.FromByteArray(response.TimeStampToken.GetEncoded())));
            // The new table replaces the signer's unsigned attributes, while the signed ones and
            // the signature value stay untouched, so the signature stays valid.
            var stamped = SignerInformation.ReplaceUnsignedAttributes(signerInfo,
                new Org.BouncyCastle.Asn1.Cms.AttributeTable(new Asn1EncodableVector(attribute)));
            return CmsSignedData.ReplaceSigners(cms, new SignerInformationStore(stamped));
        }

        public void Dispose()
        {
        }
    }
}

namespace Solmeren.Nes.Xades.Signature.Parameters
{
    /// <summary>The commitment a signature states; its description is the PDF signature's reason.</summary>
    public enum CommitmentTypeId
    {
        [System.ComponentModel.Description("Dowód integralności")]
        ProofOfIntegrity
    }
}

namespace Solmeren.Nes.Xades.Exceptions { }
