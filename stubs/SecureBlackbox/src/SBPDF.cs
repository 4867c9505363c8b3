// Stand-in for the SecureBlackbox units SBPDF, SBPDFCore, SBPDFSecurity and SBPAdES: PDF signatures. The PDF
// structure (signature fields, widgets, incremental update with a reserved /Contents) is handled by
// iTextSharp.LGPLv2.Core; the CMS signature (PAdES: ETSI.CAdES.detached with the ESS signing-certificate-v2
// attribute) is made and checked with BouncyCastle.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Cms;
using Org.BouncyCastle.Asn1.Ess;
using Org.BouncyCastle.Asn1.Nist;
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Utilities.Collections;
using SBCustomCertStorage;
using SBPAdES;
using SBPDFCore;
using SBPDFSecurity;
using SBX509;
using Attribute = Org.BouncyCastle.Asn1.Cms.Attribute;
using AttributeTable = Org.BouncyCastle.Asn1.Cms.AttributeTable;

namespace SBPDFCore
{
    public delegate void TSBPDFCreateTemporaryStreamEvent(object Sender, ref Stream Stream, ref bool FreeOnClose);

    /// <summary>The PDF file under a document.</summary>
    public class TElPDFFile
    {
        public Stream Stream { get; internal set; }

        public event TSBPDFCreateTemporaryStreamEvent OnCreateTemporaryStream;
    }
}

namespace SBPDF
{
    public enum TSBPDFWidgetBackgroundStyle { pbsDefault, pbsNoBackground, wbsImage }

    public enum TSBPDFImageType { itJPEG }

    public class TElPDFImage
    {
        public byte[] Data { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public TSBPDFImageType ImageType { get; set; }
    }

    public class TElPDFCustomTextList
    {
        internal readonly List<Tuple<string, double, double, double>> Items = new List<Tuple<string, double, double, double>>();

        public int Count { get { return Items.Count; } }

        /// <summary>A line of text at (x, y) in the widget, in points from its lower left corner.</summary>
        public int Add(string text, double x, double y, double fontSize)
        {
            Items.Add(Tuple.Create(text, x, y, fontSize));
            return Items.Count - 1;
        }

        public void Clear()
        {
            Items.Clear();
        }
    }

    /// <summary>The look and place of a signature's widget on the last page (offsets from its lower left corner).</summary>
    public class TElPDFSignatureWidgetProps
    {
        public TElPDFSignatureWidgetProps()
        {
            CustomText = new TElPDFCustomTextList();
            Background = new TElPDFImage();
            AutoText = true;
            AutoPos = true;
            Width = 200;
            Height = 50;
            SectionTextFontSize = 10;
        }

        public bool AutoText { get; set; }
        public bool HideDefaultText { get; set; }
        public TElPDFCustomTextList CustomText { get; private set; }
        public int Width { get; set; }
        public int Height { get; set; }
        /// <summary>
        /// AutoSize, AutoStretchBackground, StretchX, StretchY, AutoFontSize and ShowTimestamp are
        /// only stored. Sign and DrawWidget never read them, so the widget always keeps its given
        /// Width and Height, the image is drawn at that size and the text keeps its set font size.
        /// SecureBlackbox applies these settings to the widget's look.
        /// </summary>
        public bool AutoSize { get; set; }
        public bool AutoStretchBackground { get; set; }
        public double StretchX { get; set; }
        public double StretchY { get; set; }
        public int OffsetX { get; set; }
        public int OffsetY { get; set; }
        public bool AutoPos { get; set; }
        public bool AutoFontSize { get; set; }
        public double SectionTextFontSize { get; set; }
        public bool ShowTimestamp { get; set; }
        public bool NoView { get; set; }
        public TSBPDFWidgetBackgroundStyle BackgroundStyle { get; set; }
        public TElPDFImage Background { get; private set; }
    }

    /// <summary>A security handler class, for registering.</summary>
    public abstract class TElPDFSecurityHandlerClass
    {
    }

    public abstract class TElPDFSecurityHandler : IDisposable
    {
        /// <summary>
        /// EncryptMetadata is stored but never read here, and this stub encrypts nothing; in
        /// SecureBlackbox the flag decides whether an encrypting handler also encrypts the
        /// document's metadata stream.
        /// </summary>
        public bool EncryptMetadata { get; set; }

        public virtual void Dispose()
        {
        }
    }

    public static class __Global
    {
        internal static readonly List<Type> Handlers = new List<Type> { typeof(TElPDFAdvancedPublicKeySecurityHandler.MetaClass), typeof(TElPDFPublicKeySecurityHandler.MetaClass) };

        public static void Initialize()
        {
        }

        /// <summary>Registered classes read the signatures of opened documents, the first registered first.</summary>
        public static void RegisterSecurityHandler(TElPDFSecurityHandlerClass handlerClass)
        {
            if (!Handlers.Contains(handlerClass.GetType()))
            {
                Handlers.Add(handlerClass.GetType());
            }
        }

        public static void UnregisterSecurityHandler(TElPDFSecurityHandlerClass handlerClass)
        {
            Handlers.Remove(handlerClass.GetType());
        }
    }

    public class TElPDFSignature
    {
        internal TElPDFSignature()
        {
            WidgetProps = new TElPDFSignatureWidgetProps();
            SigningTime = DateTime.UtcNow;
        }

        /// <summary>The field name (empty for a signature not yet written).</summary>
        public string SignatureName { get; internal set; }
        public string AuthorName { get; set; }
        public string Reason { get; set; }
        public string Location { get; set; }
        /// <summary>The signing time, in UTC.</summary>
        public DateTime SigningTime { get; set; }
        public bool Invisible { get; set; }
        public TElPDFSecurityHandler Handler { get; set; }
        public TElPDFSignatureWidgetProps WidgetProps { get; private set; }

        /// <summary>The signed byte ranges and the CMS of a signature read from the file.</summary>
        internal byte[] SignedData { get; set; }
        internal CmsSignedData Cms { get; set; }

        /// <summary>True for a signature read from the file that holds a signature value.</summary>
        public bool IsDocumentSigned()
        {
            return Cms != null;
        }

        /// <summary>True when the CMS signature holds over the byte ranges it names.</summary>
        public bool Validate()
        {
            if (Cms == null)
            {
                return false;
            }
            try
            {
                var signed = new CmsSignedData(new CmsProcessableByteArray(SignedData), Cms.ContentInfo);
                foreach (SignerInformation signer in signed.GetSignerInfos().GetSigners())
                {
                    var certificate = signed.GetCertificates().EnumerateMatches(signer.SignerID).FirstOrDefault();
                    if (certificate == null || !signer.Verify(certificate))
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    public class TElPDFDocument : IDisposable
    {
        private Stream stream;
        private byte[] content;
        private readonly List<TElPDFSignature> signatures = new List<TElPDFSignature>();
        private readonly List<string> removed = new List<string>();

        public TElPDFDocument()
        {
            PDFFile = new TElPDFFile();
        }

        public object Tag { get; set; }

        public TElPDFFile PDFFile { get; private set; }

        /// <summary>Asked for a stream to build the saved document in (a memory stream when nobody gives one).</summary>
        public event TSBPDFCreateTemporaryStreamEvent OnCreateTemporaryStream;

        public void Open(Stream source)
        {
            stream = source;
            PDFFile.Stream = source;
            var ms = new MemoryStream();
            source.Position = 0;
            source.CopyTo(ms);
            content = ms.ToArray();
            signatures.Clear();
            removed.Clear();
            var reader = new PdfReader(content);
            AcroFields fields = reader.AcroFields;
            foreach (string name in fields.GetSignatureNames())
            {
                signatures.Add(ReadSignature(fields, name));
            }
            reader.Close();
        }

        private TElPDFSignature ReadSignature(AcroFields fields, string name)
        {
            PdfDictionary dictionary = fields.GetSignatureDictionary(name);
            var signature = new TElPDFSignature()
            {
                SignatureName = name,
                AuthorName = Text(dictionary, PdfName.Name),
                Reason = Text(dictionary, PdfName.Reason),
                Location = Text(dictionary, PdfName.Location)
            };
            string date = Text(dictionary, PdfName.M);
            if (!string.IsNullOrEmpty(date))
            {
                signature.SigningTime = PdfDate.Decode(date).ToUniversalTime();
            }
            PdfArray range = dictionary.GetAsArray(PdfName.Byterange);
            PdfString contents = dictionary.GetAsString(PdfName.Contents);
            if (range != null && contents != null)
            {
                var signed = new MemoryStream();
                for (int i = 0; i + 1 < range.Size; i += 2)
                {
                    signed.Write(content, range.GetAsNumber(i).IntValue, range.GetAsNumber(i + 1).IntValue);
                }
                signature.SignedData = signed.ToArray();
                try
                {
                    Asn1Object cms = new Asn1InputStream(contents.GetOriginalBytes()).ReadObject();
                    signature.Cms = new CmsSignedData(Org.BouncyCastle.Asn1.Cms.ContentInfo.GetInstance(cms));
                }
                catch (Exception)
                {
                    signature.Cms = null;
                }
            }
            Type handlerClass = __Global.Handlers.FirstOrDefault();
            var handler = handlerClass == typeof(TElPDFPublicKeySecurityHandler.MetaClass) ? new TElPDFPublicKeySecurityHandler() : new TElPDFAdvancedPublicKeySecurityHandler();
            handler.Signature = signature;
            signature.Handler = handler;
            return signature;
        }

        private static string Text(PdfDictionary dictionary, PdfName key)
        {
            PdfString value = dictionary.GetAsString(key);
            return value == null ? null : value.ToUnicodeString();
        }

        public bool Signed { get { return signatures.Any(s => s.IsDocumentSigned()); } }

        public int SignatureCount { get { return signatures.Count; } }

        public TElPDFSignature[] Signatures { get { return signatures.ToArray(); } }

        public TElPDFSignature get_Signatures(int index)
        {
            return signatures[index];
        }

        /// <summary>Adds a signature to be made when the document is closed with saving; returns its index.</summary>
        public int AddSignature()
        {
            signatures.Add(new TElPDFSignature());
            return signatures.Count - 1;
        }

        public void RemoveSignature(int index)
        {
            if (signatures[index].SignatureName != null)
            {
                removed.Add(signatures[index].SignatureName);
            }
            signatures.RemoveAt(index);
        }

        /// <summary>With saving, writes the removals and the new signatures back into the stream the document was opened from.</summary>
        public void Close(bool save)
        {
            if (save && stream != null)
            {
                byte[] result = content;
                if (removed.Count > 0)
                {
                    result = Build(result, output =>
                    {
                        var reader = new PdfReader(result);
                        var stamper = new PdfStamper(reader, output);
                        foreach (string name in removed)
                        {
                            stamper.AcroFields.RemoveField(name);
                        }
                        stamper.Close();
                    });
                }
                foreach (TElPDFSignature signature in signatures.Where(s => s.SignatureName == null).ToList())
                {
                    byte[] current = result;
                    result = Build(current, output => Sign(current, output, signature));
                }
                stream.Position = 0;
                stream.SetLength(0);
                stream.Write(result, 0, result.Length);
                stream.Flush();
                content = result;
                removed.Clear();
            }
            stream = null;
        }

        private byte[] Build(byte[] source, Action<Stream> write)
        {
            Stream temporary = null;
            bool free = false;
            if (OnCreateTemporaryStream != null)
            {
                OnCreateTemporaryStream(this, ref temporary, ref free);
            }
            temporary = temporary ?? new MemoryStream();
            try
            {
                temporary.SetLength(0);
                var guard = new NonClosingStream(temporary);
                write(guard);
                temporary.Position = 0;
                var ms = new MemoryStream();
                temporary.CopyTo(ms);
                return ms.ToArray();
            }
            finally
            {
                if (free || temporary is MemoryStream)
                {
                    temporary.Dispose();
                }
            }
        }

        private void Sign(byte[] source, Stream output, TElPDFSignature signature)
        {
            var handler = signature.Handler as TElPDFPublicKeySecurityHandler;
            TElX509Certificate certificate = handler == null || handler.CertStorage == null ? null
                : handler.CertStorage.Certificates.FirstOrDefault(c => c.PrivateKeyExists);
            if (certificate == null)
            {
                throw new SBXMLDefs.EElXMLSecurityError("No certificate with a private key to sign the PDF with");
            }
            var reader = new PdfReader(source);
            AcroFields fields = reader.AcroFields;
            string name = "Signature";
            for (int i = 1; fields.GetSignatureNames().Contains(name) || fields.GetFieldItem(name) != null; i++)
            {
                name = "Signature" + i;
            }
            PdfStamper stamper = PdfStamper.CreateSignature(reader, output, '\0', null, true);
            PdfSignatureAppearance appearance = stamper.SignatureAppearance;
            appearance.Acro6Layers = true;
            appearance.SignDate = signature.SigningTime.ToLocalTime();
            appearance.Reason = signature.Reason;
            appearance.Location = signature.Location;
            TElPDFSignatureWidgetProps widget = signature.WidgetProps;
            int page = reader.NumberOfPages;
            if (signature.Invisible || widget.NoView)
            {
                appearance.SetVisibleSignature(new Rectangle(0, 0, 0, 0), page, name);
            }
            else
            {
                Rectangle box = reader.GetPageSize(page);
                float x = widget.AutoPos ? box.Left + 36 : box.Left + widget.OffsetX;
                float y = widget.AutoPos ? box.Bottom + 36 : box.Bottom + widget.OffsetY;
                appearance.SetVisibleSignature(new Rectangle(x, y, x + widget.Width, y + widget.Height), page, name);
                DrawWidget(appearance, signature, handler, certificate);
            }
            bool pades = handler is TElPDFAdvancedPublicKeySecurityHandler
                && ((TElPDFAdvancedPublicKeySecurityHandler)handler).PAdESSignatureType != TSBPAdESSignatureType.pastBasic;
            var dictionary = new PdfSignature(new PdfName(string.IsNullOrEmpty(handler.CustomName) ? "Adobe.PPKLite" : handler.CustomName),
                new PdfName(pades ? "ETSI.CAdES.detached" : "adbe.pkcs7.detached"))
            {
                Date = new PdfDate(appearance.SignDate),
                Name = string.IsNullOrEmpty(signature.AuthorName) ? certificate.SubjectName.CommonName : signature.AuthorName
            };
            if (!string.IsNullOrEmpty(signature.Reason))
            {
                dictionary.Reason = signature.Reason;
            }
            if (!string.IsNullOrEmpty(signature.Location))
            {
                dictionary.Location = signature.Location;
            }
            appearance.CryptoDictionary = dictionary;
            const int reserved = 32768;
            var exclusions = new System.util.NullValueDictionary<PdfName, int>();
            exclusions[PdfName.Contents] = reserved * 2 + 2;
            appearance.PreClose(exclusions);
            var data = new MemoryStream();
            Stream range = appearance.RangeStream;
            var buffer = new byte[8192];
            int read;
            // The range stream ends with -1 (not 0), so Stream.CopyTo cannot read it.
            while ((read = range.Read(buffer, 0, buffer.Length)) > 0)
            {
                data.Write(buffer, 0, read);
            }
            byte[] cms = Cms.Create(data.ToArray(), certificate, handler.CertStorage, pades, signature.SigningTime);
            if (cms.Length > reserved)
            {
                throw new SBXMLDefs.EElXMLSecurityError("The signature does not fit in the space kept for it");
            }
            var contents = new byte[reserved];
            cms.CopyTo(contents, 0);
            var update = new PdfDictionary();
            update.Put(PdfName.Contents, new PdfString(contents).SetHexWriting(true));
            appearance.Close(update);
            signature.SignatureName = name;
        }

        /// <summary>The widget: the background image, then the custom text lines (or the signer's name when the text is automatic).</summary>
        private static void DrawWidget(PdfSignatureAppearance appearance, TElPDFSignature signature, TElPDFPublicKeySecurityHandler handler, TElX509Certificate certificate)
        {
            TElPDFSignatureWidgetProps widget = signature.WidgetProps;
            PdfTemplate layer = appearance.GetLayer(2);
            if (widget.BackgroundStyle == TSBPDFWidgetBackgroundStyle.wbsImage && widget.Background.Data != null)
            {
                Image image = Image.GetInstance(widget.Background.Data);
                layer.AddImage(image, widget.Width, 0, 0, widget.Height, 0, 0);
            }
            BaseFont font = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1250, BaseFont.NOT_EMBEDDED);
            var lines = widget.CustomText.Items.ToList();
            if (widget.AutoText && !widget.HideDefaultText)
            {
                double size = widget.SectionTextFontSize;
                lines.Add(Tuple.Create(certificate.SubjectName.CommonName, 4.0, widget.Height - size - 2, size));
                lines.Add(Tuple.Create(signature.SigningTime.ToLocalTime().ToString("yyyy-MM-dd HH:mm"), 4.0, widget.Height - 2 * size - 4, size));
            }
            foreach (var line in lines)
            {
                layer.BeginText();
                layer.SetFontAndSize(font, (float)line.Item4);
                layer.SetTextMatrix((float)line.Item2, (float)line.Item3);
                layer.ShowText(line.Item1);
                layer.EndText();
            }
        }

        public void Dispose()
        {
        }
    }

    /// <summary>Keeps a stream open when a PDF writer closes it.</summary>
    internal sealed class NonClosingStream : Stream
    {
        private readonly Stream inner;

        public NonClosingStream(Stream inner)
        {
            this.inner = inner;
        }

        public override bool CanRead { get { return inner.CanRead; } }
        public override bool CanSeek { get { return inner.CanSeek; } }
        public override bool CanWrite { get { return inner.CanWrite; } }
        public override long Length { get { return inner.Length; } }
        public override long Position { get { return inner.Position; } set { inner.Position = value; } }
        public override void Flush() { inner.Flush(); }
        public override int Read(byte[] buffer, int offset, int count) { return inner.Read(buffer, offset, count); }
        public override long Seek(long offset, SeekOrigin origin) { return inner.Seek(offset, origin); }
        public override void SetLength(long value) { inner.SetLength(value); }
        public override void Write(byte[] buffer, int offset, int count) { inner.Write(buffer, offset, count); }
        protected override void Dispose(bool disposing) { inner.Flush(); }
    }

    /// <summary>Detached CMS SignedData made with BouncyCastle, signed by the certificate's own key.</summary>
    internal static class Cms
    {
        public static byte[] Create(byte[] data, TElX509Certificate certificate, TElCustomCertStorage chain, bool pades, DateTime signingTime)
        {
            var attributes = new Dictionary<DerObjectIdentifier, object>();
            if (pades)
            {
                byte[] hash = DigestUtilities.CalculateDigest("SHA-256", certificate.CertificateBinary);
                var essCertificate = new EssCertIDv2(hash);
                attributes[PkcsObjectIdentifiers.IdAASigningCertificateV2] = new Attribute(PkcsObjectIdentifiers.IdAASigningCertificateV2,
                    new DerSet(new SigningCertificateV2(new[] { essCertificate })));
            }
            var table = new AttributeTable(attributes);
            var generator = new CmsSignedDataGenerator();
            var signer = new SignerInfoGeneratorBuilder()
                .WithSignedAttributeGenerator(new SignedAttributes(table, !pades, signingTime))
                .Build(new CertificateSignatureFactory(certificate), certificate.Bc);
            generator.AddSignerInfoGenerator(signer);
            var certificates = chain.Certificates.Select(c => c.Bc).ToList();
            generator.AddCertificates(CollectionUtilities.CreateStore(certificates));
            return generator.Generate(new CmsProcessableByteArray(data), false).GetEncoded("DER");
        }

        /// <summary>Content type and message digest, with the signing time only outside PAdES (PAdES keeps it in the dictionary).</summary>
        private sealed class SignedAttributes : CmsAttributeTableGenerator
        {
            private readonly AttributeTable table;
            private readonly bool signingTime;
            private readonly DateTime time;

            public SignedAttributes(AttributeTable table, bool signingTime, DateTime time)
            {
                this.table = table;
                this.signingTime = signingTime;
                this.time = time;
            }

            public AttributeTable GetAttributes(IDictionary<CmsAttributeTableParameter, object> parameters)
            {
                AttributeTable result = table
                    .Add(CmsAttributes.ContentType, (DerObjectIdentifier)parameters[CmsAttributeTableParameter.ContentType])
                    .Add(CmsAttributes.MessageDigest, new DerOctetString((byte[])parameters[CmsAttributeTableParameter.Digest]));
                if (signingTime)
                {
                    result = result.Add(CmsAttributes.SigningTime, new Org.BouncyCastle.Asn1.Cms.Time(time));
                }
                return result;
            }
        }

        private sealed class CertificateSignatureFactory : ISignatureFactory
        {
            private readonly TElX509Certificate certificate;

            public CertificateSignatureFactory(TElX509Certificate certificate)
            {
                this.certificate = certificate;
            }

            public object AlgorithmDetails
            {
                get { return new AlgorithmIdentifier(PkcsObjectIdentifiers.Sha256WithRsaEncryption, DerNull.Instance); }
            }

            public IStreamCalculator<IBlockResult> CreateCalculator()
            {
                return new Calculator(certificate);
            }
        }

        private sealed class Calculator : IStreamCalculator<IBlockResult>
        {
            private readonly TElX509Certificate certificate;
            private readonly MemoryStream data = new MemoryStream();

            public Calculator(TElX509Certificate certificate)
            {
                this.certificate = certificate;
            }

            public Stream Stream { get { return data; } }

            public IBlockResult GetResult()
            {
                return new SimpleBlockResult(certificate.SignData(data.ToArray(), "SHA256"));
            }
        }
    }
}

namespace SBPDFSecurity
{
    public static class __Global
    {
        public static void Initialize()
        {
        }
    }

    /// <summary>Signs with the first certificate of CertStorage that has a private key (the others go in as its chain).</summary>
    public class TElPDFPublicKeySecurityHandler : SBPDF.TElPDFSecurityHandler
    {
        public class MetaClass : SBPDF.TElPDFSecurityHandlerClass
        {
        }

        public TElCustomCertStorage CertStorage { get; set; }
        public string CustomName { get; set; }
        /// <summary>
        /// IgnoreChainValidationErrors and IgnoreTimestampFailure are never read. This stub neither
        /// validates the signer's chain nor requests a timestamp when signing, so both flags have
        /// no effect. In SecureBlackbox they decide whether a chain validation error or a failed
        /// timestamp stops the signing.
        /// </summary>
        public bool IgnoreChainValidationErrors { get; set; }
        public bool IgnoreTimestampFailure { get; set; }

        internal SBPDF.TElPDFSignature Signature { get; set; }

        /// <summary>The signer's certificate of a signature read from the file.</summary>
        public TElX509Certificate GetSignerCertificate()
        {
            if (Signature == null || Signature.Cms == null)
            {
                return null;
            }
            foreach (SignerInformation signer in Signature.Cms.GetSignerInfos().GetSigners())
            {
                var found = Signature.Cms.GetCertificates().EnumerateMatches(signer.SignerID).FirstOrDefault();
                if (found != null)
                {
                    var certificate = new TElX509Certificate();
                    certificate.LoadFromBuffer(found.GetEncoded());
                    return certificate;
                }
            }
            return null;
        }
    }
}

namespace SBPAdES
{
    public enum TSBPAdESSignatureType { pastBasic, pastEnhanced }

    public static class __Global
    {
        public static void Initialize()
        {
        }
    }

    /// <summary>PAdES signatures: ETSI.CAdES.detached (pastEnhanced) or adbe.pkcs7.detached (pastBasic).</summary>
    public class TElPDFAdvancedPublicKeySecurityHandler : TElPDFPublicKeySecurityHandler
    {
        public new class MetaClass : SBPDF.TElPDFSecurityHandlerClass
        {
        }

        public TSBPAdESSignatureType PAdESSignatureType { get; set; }
        /// <summary>
        /// AutoCollectRevocationInfo, ForceCompleteChainValidation and
        /// IncludeRevocationInfoToAdbeAttribute are never read. Cms.Create puts only the
        /// certificates of CertStorage into the signature and adds no CRLs or OCSP responses.
        /// SecureBlackbox, with AutoCollectRevocationInfo set, gathers revocation information for
        /// the chain and embeds it.
        /// </summary>
        public bool AutoCollectRevocationInfo { get; set; }
        public bool ForceCompleteChainValidation { get; set; }
        public bool IncludeRevocationInfoToAdbeAttribute { get; set; }
    }
}
