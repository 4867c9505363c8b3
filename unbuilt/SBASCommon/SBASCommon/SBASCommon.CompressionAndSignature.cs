/*
 * Provides an abstract compression step and an S/MIME signature for messages built from the SBMIME
 * header and stream types. TElASCompression holds shared enabled, encoding and cancel state, and
 * sends errors and progress through DoError and DoProgressCancel, which the stream operations of
 * derived classes call. TElASSMIMESignature writes and reads the multipart/signed and
 * application/pkcs7-signature headers. Sign produces a PKCS#7 signature over a data stream and
 * keeps it in FSignature, and Verify checks those bytes against a range of the original stream. On
 * loading, Decode relies on the FEncoding that DisassembleHeader sets, and Verify relies on the
 * bytes that Decode stores. Each type exposes a MetaClass singleton whose @new creates an instance
 * for a given owner.
 */
using System;
using SBUtils;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace SBASCommon
{
#pragma warning disable 1591

	//abstract compression
	[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto),TypeConverter(typeof(ExpandableObjectConverter))]
	public abstract class TElASCompression : TSBDisposableBase
	{
		/// <summary>
		/// Set by DoProgressCancel from the last progress answer and reset by Clear; long
		/// operations check it after a copy or sign call so they can stop early.
		/// </summary>
		protected internal bool FCancelled;
		protected internal bool FEnabled;
		protected internal TSBASCompressionTransferEncoding FEncoding;
		/// <summary>
		/// Owner passed to the constructor; it is dropped in Destroy and is not copied by Assign.
		/// </summary>
		protected internal TSBComponentBase FOwner;
		protected internal TSBASErrorNotifyEvent FOnError;
		protected internal TSBProgressEvent FOnProgress;

		[Description("Specifies whether the data should be compressed on message saving or specifies if the data was compressed on message loading.")]
		[DefaultValue(false)]
		protected internal virtual bool Enabled
		{
			get
			{
				return FEnabled; 
			}
			
			set
			{
				FEnabled = value; 
			}
		}

		[DefaultValue(TSBASCompressionTransferEncoding.dteBinary)]
		[Description("Specifies how the compressed data should be encoded on message saving or specifies how the decompressed data was encoding on message loading.")]
		protected internal virtual TSBASCompressionTransferEncoding Encoding
		{
			get
			{
				return FEncoding; 
			}
			
			set
			{
				FEncoding = value; 
			}
		}
		/// <summary>
		/// Reports only through FOnError; with no handler attached the call does nothing and
		/// execution continues, whatever Critical says.
		/// </summary>
		protected internal virtual void DoError(int Code, string Description, bool Critical, TSBASDispositionModifier Modifier)
		{
			if (FOnError != null)
			{
				FOnError(this, Code, Description, Critical, Modifier);
			}
		}
		
		/// <summary>
		/// Result starts false, so with no handler this never cancels. The answer is also stored in
		/// FCancelled, so each call overwrites the flag left by the previous one.
		/// </summary>
		protected internal virtual bool DoProgressCancel(long Total, long Current)
		{
			bool result;
			result = false;
			if (FOnProgress != null)
				FOnProgress(this, Total, Current, ref result);
			FCancelled = result;
			return result;
		}
		
		/// <summary>
		/// New instances start disabled with binary encoding.
		/// </summary>
		public TElASCompression(TSBComponentBase AOwner)
		{
			FOwner = AOwner;
			FEnabled = false;
			FEncoding = TSBASCompressionTransferEncoding.dteBinary;
		}
		
		public override void Destroy()
		{
			FOwner = null;
			base.Destroy();
		}
		
		/// <summary>
		/// Copies only the enabled flag and the encoding; owner, events and cancel state stay as
		/// they are.
		/// </summary>
		public virtual void Assign(TElASCompression Source)
		{
			FEnabled = Source.FEnabled;
			FEncoding = Source.FEncoding;
		}
		
		/// <summary>
		/// Resets only the cancel flag; settings are kept.
		/// </summary>
		public virtual void Clear()
		{
			FCancelled = false;
		}
		
		[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
		public class MetaClass
		{
			internal static readonly MetaClass fInstance;
			public MetaClass()
			{
			}

			public static MetaClass Instance
			{
				get
				{
					return fInstance;
				} 
			}
			
			public virtual Type ActualType
			{
				get 
				{ 
					return typeof(TElASCompression);
				}
			}
			
			static MetaClass()
			{
				fInstance = new MetaClass();
			}
			
			/// <summary>
			/// The abstract base cannot be created, so this always throws.
			/// </summary>
			public virtual object @new(TSBComponentBase AOwner)
			{
				throw new Exception("abstract method");
			}
		}
		
		/// <summary>
		/// Scopes is a bit set; the overrides test it to decide which header fields to write or
		/// read.
		/// </summary>
		protected internal abstract void AssembleHeader(SBMIME.TElMessageHeader Header, ushort Scopes);
		
		protected internal abstract void Compress(System.IO.Stream Source, System.IO.Stream Dest);
		
		protected internal abstract void Decompress(System.IO.Stream Source, long Size, System.IO.Stream Dest);
		
		protected internal abstract void DisassembleHeader(SBMIME.TElMessageHeader Header, ref ushort Scopes);
		
		public virtual TElASCompression.MetaClass GetMetaClass()
		{
			return TElASCompression.MetaClass.fInstance;
		}
		
		/// <summary>
		/// No checks by default; overrides throw when the settings cannot be used.
		/// </summary>
		protected internal virtual void ValidateSettings(System.IO.Stream Data)
		{
		}
	}
	
	
	//-----------------------------TElASSMIMESignature-------------------------------------
	
	[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto),TypeConverter(typeof(ExpandableObjectConverter))]
	public class TElASSMIMESignature : TElASSignature
	{
		/// <summary>
		/// Certificates used for signing and also handed to the verifier in Verify.
		/// </summary>
		protected internal SBCustomCertStorage.TElCustomCertStorage FCertStorage;
		protected internal bool FCompressed;
		protected internal TSBASSignatureDigestAlgorithm FDigestAlgorithm;
		protected internal bool FIncludeChain;
		/// <summary>
		/// Decoded PKCS#7 signature bytes: filled by Sign or Decode, written by Encode, read by
		/// Verify, and emptied by the constructor and Clear.
		/// </summary>
		protected internal byte[] FSignature;
		/// <summary>
		/// Signing time; an empty value makes Sign omit it, and ValidateSettings replaces it with
		/// the current time.
		/// </summary>
		protected internal DateTime FTime;
		protected internal bool FUseUndefSize;
		protected internal short FVerificationOptions;
		/// <summary>
		/// Wrapper around the active verifier that exists only while Verify runs, so
		/// InternalCertIDsHandler can pass it to DoVerifyIDs.
		/// </summary>
		protected internal TElASMessageVerifier FVerifier;
		/// <summary>
		/// Algorithm identifiers that Sign indexes by the ordinal of FDigestAlgorithm, so their
		/// order must follow the enum's member order.
		/// </summary>
		private static readonly int[] HashAlgorithmIds;
		
		[Description("Reference to TElCustomCertStorage object, which contains certificates, used for signing.")]
		protected internal virtual SBCustomCertStorage.TElCustomCertStorage CertStorage
		{
			get
			{
				return FCertStorage; 
			}
			
			// Goes through SetCertStorage, which assigns only when the reference differs.
			set
			{
				SetCertStorage(value); 
			}
		}
		
		[Description("Specifies whether the signature should be compressed on message saving, and on loading message specifies if the signature was compressed.")]
		[DefaultValue(false)]
		protected internal virtual bool Compressed
		{
			get
			{
				return FCompressed; 
			}
			
			set
			{
				FCompressed = value; 
			}
		}
		
		[Description("Specifies the hash algorithm which will be used to calculate message digest.")]
		[DefaultValue(TSBASSignatureDigestAlgorithm.sdaSHA1)]
		protected internal virtual TSBASSignatureDigestAlgorithm DigestAlgorithm
		{
			get
			{
				return FDigestAlgorithm; 
			}
			
			set
			{
				FDigestAlgorithm = value; 
			}
		}
		
		[DefaultValue(false)]
		[Description("Defines whether certificates are included into signature.")]
		protected internal virtual bool IncludeChain
		{
			get
			{
				return FIncludeChain; 
			}
			
			set
			{
				FIncludeChain = value; 
			}
		}
		
		[Description("Contains time of signature creating.")]
		protected internal virtual DateTime Time
		{
			get
			{
				return FTime; 
			}
			
			set
			{
				FTime = value; 
			}
		}
		
		[DefaultValue(false)]
		[Description("Specifies if undefined length should be used in the ASN.1 structures.")]
		protected internal virtual bool UseUndefSize
		{
			get
			{
				return FUseUndefSize; 
			}
			
			set
			{
				FUseUndefSize = value; 
			}
		}
		
		/// <summary>
		/// Passed unchanged to the verifier's VerificationOptions in Verify.
		/// </summary>
		[DefaultValue(5)]
		[Description("Use this property to configure verification process options.")]
		protected internal virtual short VerificationOptions
		{
			get
			{
				return FVerificationOptions; 
			}
			
			set
			{
				FVerificationOptions = value; 
			}
		}
		/// <summary>
		/// Scope bit 8 writes the outer multipart/signed Content-Type and creates the boundary that
		/// WriteBoundary later uses. Scope bit 512 writes the signature part's own headers and
		/// names it smime.p7s. With both bits set, both sets of fields are added to the same
		/// header.
		/// </summary>
		protected internal override void AssembleHeader(SBMIME.TElMessageHeader Header, ushort Scopes)
		{
			SBMIME.TElMessageHeaderField field;
			if ((8 & Scopes) != 0)
			{
				field = Header.AddField("Content-Type", "multipart/signed", false);
				field.AddParam("protocol", "application/pkcs7-signature");
				field.AddParam("micalg", __Global.DigestAlgorithmToStr(FDigestAlgorithm));
				// A fresh boundary is made on each call and stored in FBoundary, so WriteBoundary
				// must come after this.
				FBoundary = SBMIME.TElMultiPartList.MetaClass.Instance.GenerateBoundary();
				field.AddParam("boundary", FBoundary);
			}
			if ((512 & Scopes) != 0)
			{
				field = Header.AddField("Content-Type", "application/pkcs7-signature", false);
				field.AddParam("name", "smime.p7s");
				string Value;
				// Any encoding other than binary is announced as base64, matching Encode, which
				// also treats every non-binary value as base64.
				if (FEncoding == TSBASSignatureTransferEncoding.dteBinary)
				{
					Value = "binary";
				}
				else
				{
					Value = "base64";
				}
				Header.AddField("Content-Transfer-Encoding", Value, false);
				SBUtils.__Global.ReleaseString(ref Value);
				field = Header.AddField("Content-Disposition", "attachment", false);
				field.AddParam("filename", "smime.p7s");
			}
			field = null;
		}
		
		/// <summary>
		/// Reads Size encoded bytes from Start, decodes them through a binary or base64 stream
		/// chosen by FEncoding, and stores the result in FSignature. Progress is reported at 0 and
		/// at Size around the copy. A cancel at either point, or during the copy, returns early and
		/// leaves FSignature as it was.
		/// </summary>
		protected internal override void Decode(System.IO.Stream Stream, long Start, long Size)
		{
			System.IO.Stream enc;
			SBMIMEStream.TElMemoryMIMEStream mem;
			object tmp;
			Stream.Position = Start;
			if (FEncoding == TSBASSignatureTransferEncoding.dteBinary)
			{
				enc = new SBMIMEEnc.TElBinaryStream(Stream, (int) Size, 0);
			}
			else if (FEncoding == TSBASSignatureTransferEncoding.dteBase64)
			{
				enc = new SBMIMEEnc.TElBase64Stream(Stream, (int) Size, 0);
			}
			else
			{
				enc = null;
			}
			try
			{
				mem = new SBMIMEStream.TElMemoryMIMEStream();
				try
				{
					if (DoProgressCancel(Size, 0L))
					{
						return;
					}
					SBASUtils.__Global.CopyStream(enc, mem, 0, Size, false, new TSBProgressEvent(InternalProgressHandler));
					if (FCancelled || DoProgressCancel(Size, Size))
					{
						return;
					}
					// Copies the buffered bytes out before mem is freed in the finally below.
					SBUtils.__Global.SetLength(ref FSignature, (int) mem.Size);
					SBUtils.__Global.SBMove(mem.Memory, 0, FSignature, 0, (int) mem.Size);
				}
				finally
				{
					// FreeAndNil takes an object by ref, so the typed local goes through tmp and
					// is set back to null.
					tmp = mem;
					SBUtils.__Global.FreeAndNil(ref tmp);
					mem = (SBMIMEStream.TElMemoryMIMEStream) tmp;
				}
			}
			finally
			{
				tmp = enc;
				SBUtils.__Global.FreeAndNil(ref tmp);
				enc = (SBMIMEEnc.TElMimeEncodingStream) tmp;
			}
		}
		
		/// <summary>
		/// Parses the header of whichever part Scopes names. For the outer part it enables the
		/// signature only on a multipart/signed Content-Type, then checks protocol, micalg and
		/// boundary; only a missing boundary is reported as critical. For the signature part (bit
		/// 512) it checks the Content-Type and takes FEncoding from Content-Transfer-Encoding.
		/// </summary>
		protected internal override void DisassembleHeader(SBMIME.TElMessageHeader Header, ref ushort Scopes)
		{
			SBMIME.TElMessageHeaderField field;
			int paramInd;
			string s;
			s = SBStrUtils.__Global.EmptyString;
			try
			{
				// This is a test for equality, not a bit test: only these four exact values enter
				// this branch.
				if ((Scopes == 1) || (Scopes == 4) || (Scopes == 2048) || (Scopes == 2052))
				{
					// Reset first, so a header without a multipart/signed Content-Type leaves the
					// signature disabled and returns without any error.
					FEnabled = false;
					field = Header.GetField("Content-Type", 0);
					if (field == null)
					{
						return ;
					}
					if (!SBStrUtils.__Global.SameText(field.Value, "multipart/signed"))
					{
						return ;
					}
					FEnabled = true;
					// Scopes is passed by ref, so the caller sees bit 8 added.
					SBASUtils.__Global.Include(ref Scopes, 8);
					// Example: Scopes 2048 becomes 2056 after the include above, and FCompressed
					// is set true; for Scopes 1 or 4 it is false.
					FCompressed = (2048 & Scopes) != 0;
					//checking protocol
					paramInd = field.GetParamIndexByName("protocol");
					if (paramInd < 0)
					{
						DoError(10028, "No signature protocol specified for signed message", false, TSBASDispositionModifier.dmError);
					}
					else
					{
						s = field.GetParamValue(paramInd);
						if (!SBStrUtils.__Global.SameText(s, "application/pkcs7-signature"))
						{
							DoError(10029, string.Format("'{0}' is not a valid signature protocol", s), false, TSBASDispositionModifier.dmError);
						}
					}
					//checking digest algorithm
					paramInd = field.GetParamIndexByName("micalg");
					if (paramInd < 0)
					{
						DoError(10030, "No signature digest algorithm specified for signed message", false, TSBASDispositionModifier.dmError);
					}
					else
					{
						s = field.GetParamValue(paramInd);
						// Names match case-insensitively with or without the hyphen, so "SHA-256"
						// and "sha256" both give sdaSHA256. MD5 has one accepted form. An unknown
						// name keeps the previous FDigestAlgorithm and raises error 10031.
						if ((SBStrUtils.__Global.StringEquals(s, "sha1", true)) || (SBStrUtils.__Global.StringEquals(s, "sha-1", true)))
						{
							FDigestAlgorithm = TSBASSignatureDigestAlgorithm.sdaSHA1;
						}
						else if (SBStrUtils.__Global.StringEquals(s, "md5", true))
						{
							FDigestAlgorithm = TSBASSignatureDigestAlgorithm.sdaMD5;
						}
						else if ((SBStrUtils.__Global.StringEquals(s, "sha-224", true)) || (SBStrUtils.__Global.StringEquals(s, "sha224", true)))
						{
							FDigestAlgorithm = TSBASSignatureDigestAlgorithm.sdaSHA224;
						}
						else if ((SBStrUtils.__Global.StringEquals(s, "sha-256", true)) || (SBStrUtils.__Global.StringEquals(s, "sha256", true)))
						{
							FDigestAlgorithm = TSBASSignatureDigestAlgorithm.sdaSHA256;
						}
						else if ((SBStrUtils.__Global.StringEquals(s, "sha-384", true)) || (SBStrUtils.__Global.StringEquals(s, "sha384", true)))
						{
							FDigestAlgorithm = TSBASSignatureDigestAlgorithm.sdaSHA384;
						}
						else if ((SBStrUtils.__Global.StringEquals(s, "sha-512", true)) || (SBStrUtils.__Global.StringEquals(s, "sha512", true)))
						{
							FDigestAlgorithm = TSBASSignatureDigestAlgorithm.sdaSHA512;
						}
						else
						{
							DoError(10031, string.Format("'{0}' is not a valid signature digest algorithm", s), false, TSBASDispositionModifier.dmError);
						}
						SBUtils.__Global.ReleaseString(ref s);
					}
					//checking boundary
					paramInd = field.GetParamIndexByName("boundary");
					if (paramInd < 0)
					{
						DoError(10032, "No boundary line specified for multipart message", true, TSBASDispositionModifier.dmError);
					}
				}
				if ((512 & Scopes) != 0)
				{
					field = Header.GetField("Content-Type", 0);
					if (field == null)
					{
						DoError(10009, "No content type specified", true, TSBASDispositionModifier.dmError);
					}
					s = field.Value;
					if (!SBStrUtils.__Global.SameText(s, "application/pkcs7-signature"))
					{
						DoError(10037, string.Format("'{0}' is not a valid content type", s), true, TSBASDispositionModifier.dmError);
					}
					//checking CTE
					FEncoding = TSBASSignatureTransferEncoding.dteBinary;
					field = Header.GetField("Content-Transfer-Encoding", 0);
					if (field == null)
					{
						DoError(10017, "No content transfer encoding specified", false, TSBASDispositionModifier.dmWarning);
					}
					else
					{
						s = field.Value;
						if (SBStrUtils.__Global.SameText(s, "binary"))
						{
							FEncoding = TSBASSignatureTransferEncoding.dteBinary;
						}
						else if (SBStrUtils.__Global.SameText(s, "base64"))
						{
							FEncoding = TSBASSignatureTransferEncoding.dteBase64;
						}
						else
						{
							DoError(10018, string.Format("'{0}' is invalid or not supported transfer encoding", s), true, TSBASDispositionModifier.dmError);
						}
					}
				}
			}
			finally
			{
				field = null;
				SBUtils.__Global.ReleaseString(ref s);
			}
		}
		
		/// <summary>
		/// Writes all of FSignature into Stream through a binary or base64 encoding stream chosen
		/// by FEncoding. The encoder is flushed and then freed even if the write throws.
		/// </summary>
		protected internal override void Encode(System.IO.Stream Stream)
		{
			System.IO.Stream enc;
			if (FEncoding == TSBASSignatureTransferEncoding.dteBinary)
			{
				enc = new SBMIMEEnc.TElBinaryStream(Stream, - 1, 0);
			}
			else
			{
				enc = new SBMIMEEnc.TElBase64Stream(Stream, - 1, 0);
			}
			try
			{
				enc.Write(FSignature, 0, SBUtils.__Global.Length(FSignature));
				enc.Flush();
			}
			finally
			{
				object tmp = enc;
				SBUtils.__Global.FreeAndNil(ref tmp);
				enc = (System.IO.Stream) tmp;
			}
		}
		
		/// <summary>
		/// The ID list is not read here; the current FVerifier wrapper goes to DoVerifyIDs instead,
		/// which is why Verify sets FVerifier before calling VerifyDetached.
		/// </summary>
		protected internal void InternalCertIDsHandler(object Sender, System.Collections.ArrayList CertIDs)
		{
			DoVerifyIDs(FVerifier);
		}
		
		/// <summary>
		/// Routes library progress through DoProgressCancel, so a cancel requested here also sets
		/// FCancelled.
		/// </summary>
		protected internal void InternalProgressHandler(object Sender, long Total, long Current, ref bool Cancel)
		{
			Cancel = DoProgressCancel(Total, Current);
		}
		
		/// <summary>
		/// Maps a non-zero signer result to an exception: codes 8194 and 8199 become error 9991 for
		/// missing signing certificates, and any other code becomes 9984. It always throws.
		/// </summary>
		protected internal void RaisePKCS7Error(int Code)
		{
			switch (Code)
			{
				case 8194: 
				case 8199: 
					throw new EElASSMIMESignatureError("No certificates for signing specified", 9991, 0);
				
				default: 
					throw new EElASSMIMESignatureError("Internal error", 9984, 0);
				
			}
		}
		
		protected internal virtual void SetCertStorage(SBCustomCertStorage.TElCustomCertStorage Value)
		{
			if (FCertStorage != Value)
			{
				FCertStorage = Value;
			}
		}
		
		/// <summary>
		/// Signs Size bytes of Data, keeping the PKCS#7 output in FSignature and the data hash in
		/// FDigest. The signer is set up from the properties, and its content-type authenticated
		/// attribute is forced to a single data value. The DoSigning and DoSign events wrap the
		/// actual Sign call. After a cancel nothing is stored; a non-zero result throws through
		/// RaisePKCS7Error once the wrapper is freed.
		/// </summary>
		protected internal override void Sign(System.IO.Stream Data, long Size)
		{
			FCancelled = false;
			SBSMIMESignatures.TElSMIMEMessageSigner signature;
			signature = new SBSMIMESignatures.TElSMIMEMessageSigner(null);
			try
			{
				signature.OnProgress += new TSBProgressEvent(InternalProgressHandler);
				// A digest value outside the six table entries would throw
				// IndexOutOfRangeException here.
				signature.HashAlgorithm = HashAlgorithmIds[(int) FDigestAlgorithm];
				// The signing time, and option flag 16, are set only when FTime is not empty;
				// ValidateSettings fills an empty FTime with the current time.
				if (!SBUtils.__Global.IsEmptyDateTime(FTime))
				{
					signature.SigningTime = FTime;
					signature.SigningOptions |= 16;
				}
				//add certificate
				signature.CertStorage = FCertStorage;
				signature.IncludeCertificates = FIncludeChain;
				signature.UseUndefSize = FUseUndefSize;
				// Reuses an existing content-type attribute or appends a slot at the end. Its
				// values are then cleared and given exactly one entry, so repeated signing leaves
				// no duplicates.
				int i = signature.AuthenticatedAttributes.FindAttribute(SBConstants.__Global.SB_OID_CONTENT_TYPE);
				if (i < 0)
				{
					i = signature.AuthenticatedAttributes.Count;
					signature.AuthenticatedAttributes.Count = i + 1;
					signature.AuthenticatedAttributes.set_Attributes(i, SBConstants.__Global.SB_OID_CONTENT_TYPE);
				}
				signature.AuthenticatedAttributes.get_Values(i).Clear();
				signature.AuthenticatedAttributes.get_Values(i).Add(SBASN1Tree.__Global.FormatAttributeValue(6, SBConstants.__Global.SB_OID_PKCS7_DATA));
				SBMIMEStream.TElMemoryMIMEStream sig;
				sig = new SBMIMEStream.TElMemoryMIMEStream();
				try
				{
					TElASSMIMEMessageSigner signProc;
					signProc = new TElASSMIMEMessageSigner(signature);
					try
					{
						DoSigning(signProc);
						// i now holds the signer's result code, where 0 means success.
						i = signature.Sign(Data, sig, true, Size);
						// The cancel check comes before the error check, so a cancelled run
						// returns quietly even if Sign reported an error.
						if (FCancelled)
						{
							return;
						}
						DoSign(signProc);
					}
					finally
					{
						object tmp = signProc;
						SBUtils.__Global.FreeAndNil(ref tmp);
						signProc = (TElASSMIMEMessageSigner) tmp;
					}
					if (i != 0)
					{
						RaisePKCS7Error(i);
					}
					// Both buffers are copied out here because sig and signature are freed in the
					// finally blocks below.
					SBUtils.__Global.SetLength(ref FSignature, (int) sig.Size);
					SBUtils.__Global.SetLength(ref FDigest, SBUtils.__Global.Length(signature.DataHash));
					SBUtils.__Global.SBMove(sig.Memory, 0, FSignature, 0, (int) sig.Size);
					SBUtils.__Global.SBMove(signature.DataHash, 0, FDigest, 0, SBUtils.__Global.Length(FDigest));
				}
				finally
				{
					object tmp = sig;
					SBUtils.__Global.FreeAndNil(ref tmp);
					sig = (SBMIMEStream.TElMemoryMIMEStream) tmp;
				}
			}
			finally
			{
				object tmp = signature;
				SBUtils.__Global.FreeAndNil(ref tmp);
				signature = (SBSMIMESignatures.TElSMIMEMessageSigner) tmp;
			}
		}
		
		/// <summary>
		/// Checks FSignature against FSignedDataSize bytes of Stream starting at FSignedDataStart
		/// and returns the verifier's code, with 0 meaning success. Afterwards it copies the digest
		/// algorithm and signing time back into the properties, and reports a non-zero code through
		/// DoError, using the verifier's own text when it has any. FVerifier is freed in the
		/// finally, so DoVerify handlers must not keep it.
		/// </summary>
		protected internal override int Verify(System.IO.Stream Stream)
		{
			int result;
			SBSMIMESignatures.TElSMIMEMessageVerifier verifier;
			SBMIMEStream.TElMemoryMIMEStream signature;
			result = 0;
			verifier = new SBSMIMESignatures.TElSMIMEMessageVerifier(null);
			try
			{
				Stream.Position = FSignedDataStart;
				signature = new SBMIMEStream.TElMemoryMIMEStream();
				try
				{
					signature.Memory = FSignature;
					verifier.CertStorage = FCertStorage;
					verifier.VerificationOptions = FVerificationOptions;
					verifier.OnCertIDs += new SBMessages.TSBCertIDsEvent(InternalCertIDsHandler);
					verifier.OnProgress += new TSBProgressEvent(InternalProgressHandler);
					// Built while result is still 0; the real code is stored into Result just
					// before DoVerify.
					FVerifier = new TElASSMIMEMessageVerifier(result, verifier);
					try
					{
						DoVerifying(FVerifier);
						result = verifier.VerifyDetached(Stream, signature, FSignedDataSize, signature.Size);
						// On cancel the code is returned without updating FDigestAlgorithm or
						// FTime and without DoVerify.
						if (FCancelled)
						{
							return result;
						}
						//digest
						if (verifier.HashAlgorithm == SBConstants.__Global.SB_ALGORITHM_DGST_SHA1)
						{
							FDigestAlgorithm = TSBASSignatureDigestAlgorithm.sdaSHA1;
						}
						else if (verifier.HashAlgorithm == SBConstants.__Global.SB_ALGORITHM_DGST_MD5)
						{
							FDigestAlgorithm = TSBASSignatureDigestAlgorithm.sdaMD5;
						}
						else if (verifier.HashAlgorithm == SBConstants.__Global.SB_ALGORITHM_DGST_SHA224)
						{
							FDigestAlgorithm = TSBASSignatureDigestAlgorithm.sdaSHA224;
						}
						else if (verifier.HashAlgorithm == SBConstants.__Global.SB_ALGORITHM_DGST_SHA256)
						{
							FDigestAlgorithm = TSBASSignatureDigestAlgorithm.sdaSHA256;
						}
						else if (verifier.HashAlgorithm == SBConstants.__Global.SB_ALGORITHM_DGST_SHA384)
						{
							FDigestAlgorithm = TSBASSignatureDigestAlgorithm.sdaSHA384;
						}
						else if (verifier.HashAlgorithm == SBConstants.__Global.SB_ALGORITHM_DGST_SHA512)
						{
							FDigestAlgorithm = TSBASSignatureDigestAlgorithm.sdaSHA512;
						}
						else
						{
							// The message shows the unknown id in decimal and as four hex digits,
							// and FDigestAlgorithm keeps its previous value.
							DoError(10046, string.Format("Invalid signature digest algorithm: {0} (0x{0:x4})", verifier.HashAlgorithm), false, TSBASDispositionModifier.dmError);
						}
						//signing time
						FTime = verifier.SigningTime;
						if (result != 0)
						{
							if (!SBStrUtils.__Global.StringIsEmpty(verifier.ErrorInfo))
							{
								DoError(result, verifier.ErrorInfo, false, TSBASDispositionModifier.dmError);
							}
							else
							{
								DoError(result, "Failed to verify signatures", false, TSBASDispositionModifier.dmError);
							}
						}
						FVerifier.Result = result;
						DoVerify(FVerifier);
					}
					finally
					{
						object tmp = FVerifier;
						SBUtils.__Global.FreeAndNil(ref tmp);
						FVerifier = (TElASMessageVerifier) tmp;
					}
				}
				finally
				{
					object tmp = signature;
					SBUtils.__Global.FreeAndNil(ref tmp);
					signature = (SBMIMEStream.TElMemoryMIMEStream) tmp;
				}
			}
			finally
			{
				object tmp = verifier;
				SBUtils.__Global.FreeAndNil(ref tmp);
				verifier = (SBSMIMESignatures.TElSMIMEMessageVerifier) tmp;
			}
			return result;
		}
		
		/// <summary>
		/// Signing needs a certificate storage that is non-null and not empty; either failure
		/// throws error 9991, the same code RaisePKCS7Error uses for missing certificates. An empty
		/// FTime is set to the current time, so a later Sign includes a signing time.
		/// </summary>
		protected internal override void ValidateSettings(System.IO.Stream Data)
		{
			if (FCertStorage == null)
			{
				throw new EElASSMIMESignatureError("No certificates for signing specified", 9991, 0);
			}
			if (FCertStorage.Count == 0)
			{
				throw new EElASSMIMESignatureError("No certificates for signing specified", 9991, 0);
			}
			if (SBUtils.__Global.IsEmptyDateTime(FTime))
			{
				FTime = SBUtils.__Global.DateTimeNow();
			}
		}
		
		/// <summary>
		/// Each boundary line starts with CRLF, then "--" and FBoundary; the closing line adds a
		/// trailing "--". It uses the boundary that AssembleHeader generated.
		/// </summary>
		protected internal override void WriteBoundary(System.IO.Stream Stream, bool Ending)
		{
			if (Ending)
			{
				SBASUtils.__Global.WriteLine(Stream, "\r\n--" + FBoundary + "--");
			}
			else
			{
				SBASUtils.__Global.WriteLine(Stream, "\r\n--" + FBoundary);
			}
		}
		
		/// <summary>
		/// FTime starts at zero ticks, the same value Clear restores.
		/// </summary>
		public TElASSMIMESignature(TSBComponentBase AOwner):base(AOwner)
		{
			FCompressed = false;
			FDigestAlgorithm = TSBASSignatureDigestAlgorithm.sdaSHA1;
			FIncludeChain = false;
			FTime = new DateTime(0L);
			FVerificationOptions = 5;
			SBUtils.__Global.SetLength(ref FSignature, 0);
			FUseUndefSize = false;
		}
		
		/// <summary>
		/// Clears the storage through the property, so SetCertStorage runs; only the reference is
		/// dropped here.
		/// </summary>
		public override void Destroy()
		{
			CertStorage = null;
			SBUtils.__Global.ReleaseArray(ref FSignature);
			FVerifier = null;
			base.Destroy();
		}
		
		/// <summary>
		/// Signature settings are copied only from another TElASSMIMESignature. The cert storage,
		/// verification options and signature bytes are not copied, and base.Assign copies the
		/// shared fields.
		/// </summary>
		public override void Assign(TElASSignature Source)
		{
			if (Source is TElASSMIMESignature)
			{
				FCompressed = (Source as TElASSMIMESignature).FCompressed;
				FDigestAlgorithm = (Source as TElASSMIMESignature).FDigestAlgorithm;
				FIncludeChain = (Source as TElASSMIMESignature).FIncludeChain;
				FTime = (Source as TElASSMIMESignature).FTime;
				FUseUndefSize = (Source as TElASSMIMESignature).FUseUndefSize;
			}
			base.Assign(Source);
		}
		
		/// <summary>
		/// Resets per-message state, namely the time and the signature bytes, but keeps settings
		/// such as the digest algorithm and the cert storage.
		/// </summary>
		public override void Clear()
		{
			base.Clear();
			FTime = new DateTime(0L);
			SBUtils.__Global.SetLength(ref FSignature, 0);
		}
		
		[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
		public class MetaClass : TElASSignature.MetaClass
		{
			internal static readonly MetaClass fInstance;
			public MetaClass()
			{
			}
			
			public static new MetaClass Instance
			{
				get
				{
					return fInstance;
				} 
			}
			
			public override Type ActualType
			{
				get 
				{ 
					return typeof(TElASSMIMESignature);
				}
			}
			
			static MetaClass()
			{
				fInstance = new MetaClass();
			}
			
			/// <summary>
			/// Builds a TElASSMIMESignature for the given owner, unlike the base MetaClass, which
			/// throws.
			/// </summary>
			public override object @new(TSBComponentBase AOwner)
			{
				return new TElASSMIMESignature(AOwner);
			}
		}
		
		public override TElASSignature.MetaClass GetMetaClass()
		{
			return TElASSMIMESignature.MetaClass.fInstance;
		}
		
		/// <summary>
		/// The entry order must follow the ordinal order of TSBASSignatureDigestAlgorithm, because
		/// Sign indexes this table by that ordinal.
		/// </summary>
		static TElASSMIMESignature()
		{
			HashAlgorithmIds = new int[]{28929, 28930, 28935, 28932, 28933, 28934};
		}
	}
#pragma warning restore 1591
}
