/*
 * Provides S/MIME enveloped-data encryption and an abstract signature base for a
 * message-processing framework. TElASSMIMEEncryption writes and parses the pkcs7-mime headers and
 * encrypts a stream through an encoding wrapper. For decryption it may first base64-decode into a
 * temporary stream supplied by the owner. While decryption runs, a short-lived
 * TElASSMIMEMessageDecryptor wraps the library decryptor so event handlers can inspect it, and
 * progress callbacks feed the cancel flag that is checked after each long step. TElASSignature
 * holds shared signature state and raises events through DoXxx helpers, leaving header, encode,
 * sign and verify work to subclasses, while small signer and verifier wrappers carry library
 * objects into those events.
 */
using System;
using System.Text;
using SBUtils;
using SBX509;
using SBCustomCertStorage;
using SBMIME;
using SBSMIMESignatures;
using SBMIMEStream;
using SBMIMEEnc;
using SBMessages;
using SBStrUtils;

namespace SBASCommon
{
    /// <summary>
    /// Encryption variant for S/MIME enveloped-data; the algorithm and key length are range-checked
    /// both when they are set and again in ValidateSettings.
    /// </summary>
    public class TElASSMIMEEncryption : TElASEncryption
    {
        /// <summary>
        /// Algorithm identifier passed to the encryptor; SetAlgorithm and ValidateSettings keep it
        /// from 28673 inclusive to 28706 exclusive.
        /// </summary>
        protected internal int FAlgorithm;
        /// <summary>
        /// Symmetric key length in bits, from 32 to 256 in steps of 8.
        /// </summary>
        protected internal int FBitsInKey;
        protected internal TElCustomCertStorage FCertStorage;
        /// <summary>
        /// Assigned only while Decrypt runs, so that InternalCertIDsHandler can hand the current
        /// wrapper to DoDecryptIDs; it is null before and after.
        /// </summary>
        protected internal TElASSMIMEMessageDecryptor FDecryptor;
        /// <summary>
        /// Forwarded unchanged to the encryptor's UseUndefSize.
        /// </summary>
        protected internal bool FUseUndefSize;
        /// <summary>
        /// Adds the enveloped-data headers only when bit 1 of Scopes is set; with other scopes the
        /// header is left untouched.
        /// </summary>
        protected internal override void AssembleHeader(TElMessageHeader Header, UInt16 Scopes)
        {
            if ((Scopes & 1) > 0)
            {
                // On the receiving side, DisassembleHeader needs smime-type=enveloped-data before
                // it treats the part as encrypted.
                TElMessageHeaderField e = Header.AddField("Content-Type", "application/pkcs7-mime", false);
                e.AddParam("smime-type", "enveloped-data");
                e.AddParam("name", "smime.p7m");
                string enc;
                // The transfer encoding follows FEncoding, so it matches the wrapper that Encrypt
                // puts around its output: dteBinary gives binary and any other value gives base64.
                if (FEncoding == TSBASEncryptionTransferEncoding.dteBinary)
                    enc = "binary";
                else
                    enc = "base64";
                Header.AddField("Content-Transfer-Encoding", enc, false);
                e = Header.AddField("Content-Disposition", "attachment", false);
                e.AddParam("filename", "smime.p7m");
            }
        }
        /// <summary>
        /// Decrypts Size bytes of Source into Dest. Base64 input is first decoded into a temporary
        /// stream from the owning TElASMessage, which then replaces Source and Size. The library
        /// decryptor reads from that stream, and the temporary stream is released on the cancel,
        /// exception and normal exit paths.
        /// </summary>
        protected internal override void Decrypt(System.IO.Stream Source, Int64 Size, System.IO.Stream Dest)
        {
            // src stays null and relt stays false unless a temporary stream is requested; relt is
            // handed back to ReleaseTempStream together with the stream.
            System.IO.Stream src = null;
            bool relt = false;
            if (FEncoding == TSBASEncryptionTransferEncoding.dteBase64)
            {
                // decode base64 to the temporary stream first
                if (FOwner != null && FOwner is TElASMessage)
                {
                    (FOwner as TElASMessage).DoStepStart(TSBASMessageProcessingStep.mpsDecodingEncrypted, true);
                    (FOwner as TElASMessage).RequestTempStream(out src, out relt);
                }
                try
                {
                    // Size is cast to int for the decoding stream, so the encoded length must fit
                    // in 32 bits here.
                    TElBase64Stream bs = new TElBase64Stream(Source, (int)Size, 0);
                    try
                    {
                        // Copies the decoded bytes into the temporary stream and reports progress
                        // through InternalProgressHandler, so a handler can cancel part way
                        // through the copy.
                        SBASUtils.__Global.CopyStream(bs, src, 0, Size, false, InternalProgressHandler);
                        // On cancel the method releases the temporary stream and returns without
                        // decrypting.
                        if (FCancelled)
                        {
                            (FOwner as TElASMessage).ReleaseTempStream(ref src, relt);
                            return;
                        }

                        bs.Flush();
                    }
                    finally
                    {
                        bs.Dispose();
                    }
                    // Rewinds so the decryptor reads from the start. Size now counts decoded
                    // bytes, roughly three quarters of the encoded length; for example, 400 base64
                    // characters with no line breaks decode to at most 300 bytes.
                    src.Position = 0;
                    Source = src;
                    Size = src.Length;
                }
                catch (Exception)
                {
                    (FOwner as TElASMessage).ReleaseTempStream(ref src, relt);
                    // The release happens here because an exception at this point skips the outer
                    // try, whose finally would otherwise release the stream.
                    throw;
                }
            }
            try
            {
                if (FOwner != null && FOwner is TElASMessage)
                    (FOwner as TElASMessage).DoStepStart(TSBASMessageProcessingStep.mpsDecrypting, true);
                // Created with a null owner and disposed in the finally below, after the wrapper
                // that refers to it.
                TElMessageDecryptor dec = new TElMessageDecryptor(null);
                try
                {
                    dec.CertStorage = FCertStorage;
                    // OnCertIDs is routed to InternalCertIDsHandler, which reports through
                    // DoDecryptIDs using FDecryptor; that is why FDecryptor is assigned before
                    // Decrypt is called.
                    dec.OnCertIDs += new TSBCertIDsEvent(InternalCertIDsHandler);
                    dec.OnProgress += new TSBProgressEvent(InternalProgressHandler);
                    FDecryptor = new TElASSMIMEMessageDecryptor(dec);
                    try
                    {
                        // DoDecrypting fires before the library call, and DoDecrypt fires only
                        // after a run that was not cancelled, so handlers see the wrapper on both
                        // sides of decryption.
                        DoDecrypting(FDecryptor);
                        int res = dec.Decrypt(Source, Dest, Size);
                        // A cancelled run returns before the result code is checked, so it reports
                        // neither error 10035 nor DoDecrypt.
                        if (FCancelled)
                            return;

                        // A non-zero result is reported as critical error 10035, with the code
                        // shown as four hex digits; for example, 255 becomes 0x00ff.
                        if (res != 0)
                            DoError(10035, String.Format("Message decryption failed with error code: 0x{0:x4}", new Object[] { res }), true, TSBASDispositionModifier.dmError);

                        DoDecrypt(FDecryptor);
                    }
                    finally
                    {
                        // Clearing FDecryptor here returns it to null outside Decrypt, which is
                        // the state InternalCertIDsHandler then sees.
                        FDecryptor.Dispose();
                        FDecryptor = null;
                    }
                }
                finally
                {
                    dec.Dispose();
                }
            }
            finally
            {
                // Releases the temporary stream from the base64 branch; for binary input src is
                // still null and relt is false at this point.
                if (FOwner != null && FOwner is TElASMessage)
                    (FOwner as TElASMessage).ReleaseTempStream(ref src, relt);
            }
        }
        /// <summary>
        /// Recognises an enveloped-data part when bit 1 of Scopes is set. FEnabled is cleared first
        /// and set again only when Content-Type is application/pkcs7-mime with smime-type
        /// enveloped-data; bit 2 is then added, so Scopes 1 becomes 3. Any other content type
        /// leaves FEnabled false and raises no error.
        /// </summary>
        protected internal override void DisassembleHeader(TElMessageHeader Header, ref UInt16 Scopes)
        {
            if ((Scopes & 1) > 0)
            {
                FEnabled = false;
                TElMessageHeaderField f = Header.GetField("Content-Type", 0);
                if (f == null)
                    return;

                if (!SBStrUtils.__Global.SameText(f.Value, "application/pkcs7-mime"))
                    return;

                // A missing smime-type parameter is reported as critical error 10003.
                int ind = f.GetParamIndexByName("smime-type");
                if (ind < 0)
                    DoError(10003, "No SMIME type specified", true, TSBASDispositionModifier.dmError);
                string tp = f.GetParamValue(ind);
                // Any other smime-type value returns with FEnabled still false and Scopes
                // unchanged.
                if (!SBStrUtils.__Global.StringEquals(tp, "enveloped-data", true))
                    return;

                FEnabled = true;
                Scopes |= 2;

                // A missing Content-Transfer-Encoding falls back to binary with non-critical
                // warning 10005. Values other than binary and base64 raise critical error 10006
                // and leave FEncoding unchanged.
                f = Header.GetField("Content-Transfer-Encoding", 0);
                if (f == null)
                {
                    FEncoding = TSBASEncryptionTransferEncoding.dteBinary;
                    DoError(10005, "No transfer encoding specified for encrypted message", false, TSBASDispositionModifier.dmWarning);
                }
                else
                {
                    string s = f.Value;
                    if (SBStrUtils.__Global.SameText(s, "binary"))
                        FEncoding = TSBASEncryptionTransferEncoding.dteBinary;
                    else if (SBStrUtils.__Global.SameText(s, "base64"))
                        FEncoding = TSBASEncryptionTransferEncoding.dteBase64;
                    else
                        DoError(10006, String.Format("'{0}' is invalid or not supported transfer encoding for encrypted data", new Object[] { s }), true, TSBASDispositionModifier.dmError);
                }

                // Content-Disposition may be absent (warning 10007), but if present it must be
                // inline or attachment; anything else raises critical error 10008.
                f = Header.GetField("Content-Disposition", 0);
                if (f == null)
                    DoError(10007, "No disposition specified for encrypted message", false, TSBASDispositionModifier.dmWarning);
                else
                {
                    string d = f.Value;
                    if ((!SBStrUtils.__Global.SameText(d, "inline")) && (!SBStrUtils.__Global.SameText(d, "attachment")))
                        DoError(10008, String.Format("'{0}' is invalid or not supported disposition for encrypted data", new Object[] { d }), true, TSBASDispositionModifier.dmError);
                }
            }
        }
        /// <summary>
        /// Encrypts all of Source into Dest through an encoding stream chosen by FEncoding,
        /// matching what AssembleHeader writes. FCancelled is reset first so that a cancel left
        /// from an earlier run does not stop this one.
        /// </summary>
        protected internal override void Encrypt(System.IO.Stream Source, System.IO.Stream Dest)
        {
            FCancelled = false;
            TElMimeEncodingStream dst;
            // Passes -1 as the size argument, whereas Decrypt passes the known input size.
            if (FEncoding == TSBASEncryptionTransferEncoding.dteBinary)
                dst = new TElBinaryStream(Dest, -1, 0);
            else
                dst = new TElBase64Stream(Dest, -1, 0);
            try
            {
                TElMessageEncryptor enc = new TElMessageEncryptor(null);
                try
                {
                    enc.OnProgress += new TSBProgressEvent(InternalProgressHandler);
                    enc.CertStorage = FCertStorage;
                    enc.Algorithm = FAlgorithm;
                    enc.BitsInKey = FBitsInKey;
                    enc.UseUndefSize = FUseUndefSize;
                    // A zero result means success. Any other code becomes an exception through
                    // RaisePKCS7Error, except after a cancel, where the method returns without
                    // flushing and without raising an error.
                    int res = enc.Encrypt(Source, dst, 0);
                    if (FCancelled)
                        return;

                    if (res != 0)
                        RaisePKCS7Error(res);

                    // Flushing happens only on the success path, before the wrapper is disposed in
                    // the finally below.
                    dst.Flush();
                }
                finally
                {
                    enc.Dispose();
                }
            }
            finally
            {
                dst.Dispose();
            }
        }
        /// <summary>
        /// Ignores its arguments and forwards the wrapper for the Decrypt call in progress.
        /// </summary>
        protected internal void InternalCertIDsHandler(object Sender, System.Collections.ArrayList CertIDs)
        {
            DoDecryptIDs(FDecryptor);
        }
        /// <summary>
        /// Bridges library progress events to DoProgressCancel; its return value replaces Cancel,
        /// so one handler can stop encryption, decryption or the base64 copy.
        /// </summary>
        protected internal void InternalProgressHandler(object Sender, Int64 Total, Int64 Current, ref bool Cancel)
        {
            Cancel = DoProgressCancel(Total, Current);
        }
        /// <summary>
        /// Maps an encryptor result code to an exception with its own error number: 8194 and 8199
        /// give 9990, 8200 gives 9987, 8202 gives 9988, and any other code gives 9984. It always
        /// throws.
        /// </summary>
        protected internal void RaisePKCS7Error(int Code)
        {
            switch (Code)
            {
                case 8194:
                case 8199:
                    throw new EElASSMIMEEncryptionError("No certificates for encryption specified", 9990, 0);
                case 8200:
                    throw new EElASSMIMEEncryptionError(String.Format("Invalid encryption algorithm: {0} (0x{0:x4})", new Object[] { FAlgorithm }), 9987, 0);
                case 8202:
                    throw new EElASSMIMEEncryptionError(String.Format("Invalid key length: {0}. Value must be between 32 and 256 and should be multiple of 8", new Object[] { FBitsInKey }), 9988, 0);
                default:
                    throw new EElASSMIMESignatureError("Internal error", 9984, 0);
            }
        }
        /// <summary>
        /// After the base checks, requires a non-null, non-empty certificate storage, the same
        /// algorithm range SetAlgorithm enforces, and a key length from 32 to 256 that is a
        /// multiple of 8. For example, 192 passes, 100 fails because 100 % 8 is 4, and 264 is above
        /// the upper bound.
        /// </summary>
        protected internal override void ValidateSettings(System.IO.Stream Data)
        {
            base.ValidateSettings(Data);
            if (FCertStorage == null)
                throw new EElASSMIMEEncryptionError("No certificates for encryption specified", 9990, 0);

            if (FCertStorage.Count == 0)
                throw new EElASSMIMEEncryptionError("No certificates for encryption specified", 9990, 0);

            if ((FAlgorithm < 28673) || (FAlgorithm >= 28706))
                throw new EElASSMIMEEncryptionError(String.Format("Invalid encryption algorithm: {0} (0x{0:x4})", new Object[] { FAlgorithm }), 9987, 0);

            if ((FBitsInKey < 32) || (FBitsInKey > 256) || (FBitsInKey % 8 > 0))
                throw new EElASSMIMEEncryptionError(String.Format("Invalid key length: {0}. Value must be between 32 and 256 and should be multiple of 8", new Object[] { FBitsInKey }), 9988, 0);
        }
        /// <summary>
        /// Validates only when the value changes, so assigning the value already held skips the
        /// range check.
        /// </summary>
        protected internal virtual void SetAlgorithm(int Value)
        {
            if (FAlgorithm != Value)
            {
                if ((Value < 28673) || (Value >= 28706))
                    throw new EElASSMIMEEncryptionError(String.Format("Invalid encryption algorithm: {0} (0x{0:x4})", new Object[] { Value }), 9987, 0);

                FAlgorithm = Value;
            }
        }
        /// <summary>
        /// Same change-only pattern as SetAlgorithm, applied to the key length rules.
        /// </summary>
        protected internal virtual void SetBitsInKey(int Value)
        {
            if (FBitsInKey != Value)
            {
                if ((Value < 32) || (Value > 256) || (Value % 8 > 0))
                    throw new EElASSMIMEEncryptionError(String.Format("Invalid key length: {0}. Value must be between 32 and 256 and should be multiple of 8", new Object[] { Value }), 9988, 0);

                FBitsInKey = Value;
            }
        }
        /// <summary>
        /// Stores the reference as given; no check is made on the storage's contents until
        /// ValidateSettings.
        /// </summary>
        protected internal virtual void SetCertStorage(TElCustomCertStorage Value)
        {
            if (FCertStorage != Value)
            {
                FCertStorage = Value;
            }
        }
        /// <summary>
        /// The defaults 28675 and 192 lie inside the validated ranges, so of the checks
        /// ValidateSettings adds, only the certificate storage still has to be supplied.
        /// </summary>
        public TElASSMIMEEncryption(TSBComponentBase AOwner) : base(AOwner)
        {
            FAlgorithm = 28675;
            FBitsInKey = 192;
            FCertStorage = null;
            FDecryptor = null;
            FUseUndefSize = false;
        }
        /// <summary>
        /// Clears the certificate storage through the property setter and drops the wrapper
        /// reference before the base cleanup.
        /// </summary>
        public override void Destroy()
        {
            CertStorage = null;
            FDecryptor = null;
            base.Destroy();
        }
        /// <summary>
        /// Copies the algorithm, key length and UseUndefSize from another S/MIME encryption, but
        /// not CertStorage; other TElASEncryption types go only through base.Assign. Fields are
        /// copied directly, so the setters' checks are not run.
        /// </summary>
        public override void Assign(TElASEncryption Source)
        {
            if (Source is TElASSMIMEEncryption)
            {
                FAlgorithm = (Source as TElASSMIMEEncryption).FAlgorithm;
                FBitsInKey = (Source as TElASSMIMEEncryption).FBitsInKey;
                FUseUndefSize = (Source as TElASSMIMEEncryption).FUseUndefSize;
            }
            base.Assign(Source);
        }
        public override TElASEncryption.MetaClass GetMetaClass()
        {
            return TElASSMIMEEncryption.MetaClass.fInstance;
        }
    
    
        /// <summary>
        /// Specifies the symmetric algorithm to be used to encrypt the message. 
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute((short)28675)]
        [System.ComponentModel.DescriptionAttribute("Specifies the symmetric algorithm to be used to encrypt the message.")]
        protected internal virtual int Algorithm {
            get {
                return FAlgorithm; 
            }
            set {
                SetAlgorithm(value);
            }
        }
    
        /// <summary>
        /// Specifies length of the symmetric key to be used to encrypt the message. 
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Specifies length of the symmetric key to be used to encrypt the message.")]
        [System.ComponentModel.DefaultValueAttribute(192)]
        protected internal virtual int BitsInKey {
            get {
                return FBitsInKey; 
            }
            set {
                SetBitsInKey(value);
            }
        }
    
        /// <summary>
        /// Refers to the descendant of ElCustomCertStorage which contains recipients' certificates. 
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Refers to the descendant of ElCustomCertStorage which contains recipients' certificates.")]
        protected internal virtual TElCustomCertStorage CertStorage {
            get {
                return FCertStorage; 
            }
            set {
                SetCertStorage(value);
            }
        }
    
        /// <summary>
        /// Specifies if undefined length should be used in the ASN.1 structures. 
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.ComponentModel.DescriptionAttribute("Specifies if undefined length should be used in the ASN.1 structures.")]
        protected internal virtual bool UseUndefSize {
            get {
                return FUseUndefSize; 
            }
            set {
                FUseUndefSize = value; 
            }
        }

        // Class methods and properties
        new public class MetaClass : TElASEncryption.MetaClass {
            internal static new readonly MetaClass fInstance = new MetaClass();
            public MetaClass() { }

            static public new MetaClass Instance {
                get { return fInstance; }
            }

            public override Type ActualType { get { return typeof(TElASSMIMEEncryption); } }

            public override object @new(TSBComponentBase AOwner)
            {
                return new TElASSMIMEEncryption(AOwner);
            }
        }
    }
    
    /// <summary>
    /// Empty base type for the argument passed to the OnSign and OnSigning events;
    /// TElASSMIMEMessageSigner adds the library signer.
    /// </summary>
    public class TElASMessageSigner : TSBDisposableBase {
        public TElASMessageSigner() : base() { }
    }
    
    public class TElASMessageVerifier : TSBDisposableBase {
        /// <summary>
        /// Result code carried into verification events; TElASSMIMEMessageVerifier sets it in its
        /// constructor.
        /// </summary>
        protected internal int FResult;

        public int Result
        {
            get { return FResult; }
            set { FResult = value; }
        }

        public TElASMessageVerifier() : base() { }
    }
    
    /// <summary>
    /// Abstract base for a message signature. Subclasses implement header assembly and parsing,
    /// encoding, signing, verification and boundary writing, while this class keeps the shared
    /// state and fires events through the DoXxx helpers, each of which does nothing when its
    /// handler is null.
    /// </summary>
    public abstract class TElASSignature : TSBDisposableBase {
        /// <summary>
        /// Starts empty and is emptied again by Clear; Assign does not copy it.
        /// </summary>
        protected internal String FBoundary;
        protected internal bool FCancelled;
        protected internal Byte[] FDigest;
        protected internal bool FEnabled;
        protected internal TSBASSignatureTransferEncoding FEncoding;
        protected internal TSBComponentBase FOwner;
        /// <summary>
        /// Start and size of the signed data; both are zero after construction.
        /// </summary>
        protected internal Int64 FSignedDataStart;
        protected internal Int64 FSignedDataSize;
        protected internal TSBASErrorNotifyEvent FOnError;
        protected internal TSBProgressEvent FOnProgress;
        protected internal TSBASMessageSignEvent FOnSign;
        protected internal TSBASMessageSignEvent FOnSigning;
        protected internal TSBASMessageVerifyEvent FOnVerify;
        protected internal TSBASMessageVerifyEvent FOnVerifyIDs;
        protected internal TSBASMessageVerifyEvent FOnVerifying;

        protected internal abstract void AssembleHeader(TElMessageHeader Header, UInt16 Scopes);

        protected internal abstract void Decode(System.IO.Stream Stream, Int64 Start, Int64 Size);

        protected internal virtual void DoError(int Code, string Description, bool Critical, TSBASDispositionModifier Modifier)
        {
            if (FOnError != null)
                FOnError(this, Code, Description, Critical, Modifier);
        }
        
        /// <summary>
        /// Returns true only when an OnProgress handler sets its flag. The result is also stored in
        /// FCancelled, so without a handler every call clears the cancel state.
        /// </summary>
        protected internal virtual bool DoProgressCancel(Int64 Total, Int64 Current)
        {
            bool ret = false;
            if (FOnProgress != null)
                FOnProgress(this, Total, Current, ref ret);
            FCancelled = ret;
            return ret;
        }
        
        protected internal virtual void DoSign(TElASMessageSigner Signer)
        {
            if (FOnSign != null)
                FOnSign(this, Signer);
        }
        
        protected internal virtual void DoSigning(TElASMessageSigner Signer)
        {
            if (FOnSigning != null)
                FOnSigning(this, Signer);
        }
        
        protected internal virtual void DoVerify(TElASMessageVerifier Verifier)
        {
            if (FOnVerify != null)
                FOnVerify(this, Verifier);
        }
        
        protected internal virtual void DoVerifyIDs(TElASMessageVerifier Verifier)
        {
            if (FOnVerifyIDs != null)
                FOnVerifyIDs(this, Verifier);
        }
        
        protected internal virtual void DoVerifying(TElASMessageVerifier Verifier)
        {
            if (FOnVerifying != null)
                FOnVerifying(this, Verifier);
        }
        
        protected internal abstract void DisassembleHeader(TElMessageHeader Header, ref UInt16 Scopes);

        protected internal abstract void Encode(System.IO.Stream Stream);
        
        protected internal abstract void Sign(System.IO.Stream Data, Int64 Size);
        
        protected internal abstract void ValidateSettings(System.IO.Stream Data);
        
        protected internal abstract int Verify(System.IO.Stream Stream);
        
        protected internal abstract void WriteBoundary(System.IO.Stream Stream, bool Ending);
        protected internal virtual Byte[] Digest
		{
            get { return FDigest; }
        }
        /// <summary>
        /// Specifies is a message or a receipt should be signed. 
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Specifies is a message or a receipt should be signed.")]
        [System.ComponentModel.DefaultValueAttribute(false)]
        protected internal virtual bool Enabled {
            get {
                return FEnabled; 
            }
            set {
                FEnabled = value; 
            }
        }
        /// <summary>
        /// Specifies how a signature should be encoded. 
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Specifies how a signature should be encoded.")]
        [System.ComponentModel.DefaultValueAttribute(TSBASSignatureTransferEncoding.dteBinary)]
        protected internal virtual TSBASSignatureTransferEncoding Encoding {
            get {
                return FEncoding; 
            }
            set {
                FEncoding = value; 
            }
        }

        /// <summary>
        /// FOwner is stored as given and set back to null in Destroy.
        /// </summary>
        public TElASSignature(TSBComponentBase AOwner) : base() 
        {
            FBoundary = SBStrUtils.__Global.EmptyString; 
            FCancelled = false; 
            FDigest = SBUtils.__Global.EmptyArray(); 
            FEnabled = false; 
            FEncoding = TSBASSignatureTransferEncoding.dteBinary; 
            FOwner = AOwner; 
            FSignedDataStart = 0; 
            FSignedDataSize = 0;
        }

        public override void Destroy()
        {
            SBUtils.__Global.ReleaseString(ref FBoundary);
            SBUtils.__Global.ReleaseArray(ref FDigest);
            FOwner = null;
            base.Destroy();
        }

        /// <summary>
        /// Copies the digest through CloneArray, plus Enabled and Encoding; the boundary, owner,
        /// cancel flag, signed-data range and event handlers keep their current values.
        /// </summary>
        public virtual void Assign(TElASSignature Source)
        {
            FDigest = SBUtils.__Global.CloneArray(Source.FDigest);
            FEnabled = Source.FEnabled;
            FEncoding = Source.FEncoding;
        }
        
        /// <summary>
        /// Resets per-message state by clearing the cancel flag and emptying the boundary and
        /// digest, while Enabled, Encoding and the handlers stay set for the next message.
        /// </summary>
        public virtual void Clear()
        {
            FCancelled = false;
            SBUtils.__Global.SetLength(ref FBoundary, 0);
            SBUtils.__Global.SetLength(ref FDigest, 0);
        }

        public virtual TElASSignature.MetaClass GetMetaClass() {
            return TElASSignature.MetaClass.fInstance;
        }
        
        // Class methods and properties
        public class MetaClass {
            internal static readonly MetaClass fInstance = new MetaClass();
            public MetaClass() { }

            public static MetaClass Instance {
                get { return fInstance; }
            }

            public virtual Type ActualType { get { return typeof(TElASSignature); } }

            /// <summary>
            /// Always throws, since TElASSignature is abstract and cannot be created itself.
            /// </summary>
            public virtual object @new(TSBComponentBase AOwner)
            {
                throw new System.Exception("abstract method");
            }
        }
    }
    
    /// <summary>
    /// Wraps a library S/MIME signer so it can be passed to signature events typed on
    /// TElASMessageSigner.
    /// </summary>
    public class TElASSMIMEMessageSigner : TElASMessageSigner {
        protected internal TElSMIMEMessageSigner FSigner;

        public TElASSMIMEMessageSigner(TElSMIMEMessageSigner ASigner) : base() {
            FSigner = ASigner;
        }

        /// <summary>
        /// Drops the reference to the wrapped signer; nothing here disposes it.
        /// </summary>
        public override void Destroy()
        {
            FSigner = null;
            base.Destroy();
        }

        public TElSMIMEMessageSigner Signer {
            get { return FSigner; }
        }

        public virtual TElASSMIMEMessageSigner.MetaClass GetMetaClass() {
            return TElASSMIMEMessageSigner.MetaClass.fInstance;
        }
    
        // Class methods and properties
        public class MetaClass {
            internal static readonly MetaClass fInstance = new MetaClass();
            public MetaClass() { }

            public static MetaClass Instance {
                get { return fInstance; }
            }

            public virtual Type ActualType { get { return typeof(TElASSMIMEMessageSigner); } }

            /// <summary>
            /// Unlike the owner-based factories above, this one takes the signer to wrap.
            /// </summary>
            public virtual object @new(TElSMIMEMessageSigner ASigner)
            {
                return new TElASSMIMEMessageSigner(ASigner);
            }
        }
    }
    
    /// <summary>
    /// Pairs a verification result code with a library S/MIME verifier for events typed on
    /// TElASMessageVerifier.
    /// </summary>
    public class TElASSMIMEMessageVerifier : TElASMessageVerifier {
        protected internal TElSMIMEMessageVerifier FVerifier;

        public TElASSMIMEMessageVerifier(int AResult, TElSMIMEMessageVerifier AVerifier) : base() {
            FResult = AResult;
            FVerifier = AVerifier;
        }

        /// <summary>
        /// Drops the reference to the wrapped verifier; nothing here disposes it.
        /// </summary>
        public override void Destroy()
        {
            FVerifier = null;
            base.Destroy();
        }

        public TElSMIMEMessageVerifier Verifier {
            get { return FVerifier; }
        }

        public virtual TElASSMIMEMessageVerifier.MetaClass GetMetaClass() {
            return TElASSMIMEMessageVerifier.MetaClass.fInstance;
        }
    
        // Class methods and properties
        public class MetaClass {
            internal static readonly MetaClass fInstance = new MetaClass();
            public MetaClass() { }

            public static MetaClass Instance {
                get { return fInstance; }
            }

            public virtual Type ActualType { get { return typeof(TElASSMIMEMessageVerifier); } }

            /// <summary>
            /// Takes the result code and verifier in the same order as the constructor and passes
            /// them through unchanged.
            /// </summary>
            public virtual object @new(int AResult, TElSMIMEMessageVerifier AVerifier)
            {
                return new TElASSMIMEMessageVerifier(AResult, AVerifier);
            }
        }
    }
}
