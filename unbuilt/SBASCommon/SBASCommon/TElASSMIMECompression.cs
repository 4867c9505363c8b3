/*
 * Implements the S/MIME compressed-data layer of a message body. Saving writes the pkcs7-mime
 * headers through AssembleHeader, then Compress writes the compressed bytes through a binary or
 * base64 encoding stream. Loading starts with DisassembleHeader, which decides from the headers
 * whether this layer applies and which transfer encoding to use. Decompress then base64-decodes
 * into a temporary stream from the owning TElASMessage when needed, inflates the data and reports
 * failures through DoError. Progress from the compressor and decompressor goes through
 * InternalProgressHandler, which can cancel the work.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;

using SBUtils;
using SBConstants;
using SBSMIMECommon;
using SBMIMEStream;

namespace SBASCommon {
/// <summary> Encapsulates S/MIME compression of a message body part.
/// </summary>
[StructLayout(LayoutKind.Auto)]
[TypeConverter(typeof(ExpandableObjectConverter))]
public class TElASSMIMECompression : TElASCompression {
	/// <summary>
	/// Compression level, 1 to 9, passed to TElMessageCompressor; the constructor and the
	/// DefaultValue attribute both use 6.
	/// </summary>
	protected internal int FLevel;

	/// <summary> Instance-level constructor </summary>
	public TElASSMIMECompression(SBUtils.TSBComponentBase AOwner) : base(AOwner) {
		FLevel = 6;
	}

	protected internal override void /* override */ AssembleHeader(SBMIME.TElMessageHeader Header, ushort Scopes) {
		SBMIME.TElMessageHeaderField Field = null;
		string Encoding = SBStrUtils.EmptyString;
		try {
			// Headers are written only when scope bit 1024 is set; otherwise the header is left
			// unchanged.
			if ((1024 & (int)Scopes) != 0) {
				Field = Header.AddField("Content-Type", "application/pkcs7-mime", false);
				Field.AddParam("smime-type", "compressed-data");
				Field.AddParam("name", "smime.p7z");
				// The Content-Transfer-Encoding value must agree with the stream chosen in
				// Compress, since both branch on FEncoding in the same way.
				if (FEncoding == TSBASCompressionTransferEncoding.dteBinary) {
					Encoding = "binary";
				} else {
					Encoding = "base64";
				}
				Header.AddField("Content-Transfer-Encoding", Encoding, false);
				Field = Header.AddField("Content-Disposition", "attachment", false);
				Field.AddParam("filename", "smime.p7m");
			}
		} finally {
			Field = null;
			SBUtils.ReleaseString(ref Encoding);
		}
	}

	protected internal override void /* override */ Compress(Stream Source, Stream Dest) {
		SBMIMEEnc.TElMimeEncodingStream Stream;
		SBMessages.TElMessageCompressor TheComp;
		object Temp;

		// The flag is reset before each run so that an earlier cancellation does not end this run.
		FCancelled = false;

		// Dest is wrapped, so the compressor writes into the encoder and the encoder writes to
		// Dest.
		if (FEncoding == TSBASCompressionTransferEncoding.dteBinary) {
			Stream = new SBMIMEEnc.TElBinaryStream(Dest, -1, 0);
		} else {
			Stream = new SBMIMEEnc.TElBase64Stream(Dest, -1, 0);
		}
		try {
			TheComp = new SBMessages.TElMessageCompressor(null);
			try {
				TheComp.OnProgress += new SBUtils.TSBProgressEvent(InternalProgressHandler);
				TheComp.CompressionLevel = FLevel;
				TheComp.UseUndefSize = false;
				TheComp.Compress(Source, Stream, 0);
				// On cancellation Flush is skipped; the finally blocks still free the compressor
				// and the encoding wrapper.
				if (FCancelled) {
					return;
				}
				Stream.Flush();
			} finally {
				Temp = TheComp;
				SBUtils.FreeAndNil(ref Temp);
				TheComp = null;
			}
		} finally {
			Temp = Stream;
			SBUtils.FreeAndNil(ref Temp);
			Stream = null;
		}
	}

	protected internal override void /* override */ Decompress(Stream Source, long Size, Stream Dest) {
		int Result = 0;
		SBMIMEEnc.TElBase64Stream DecStream;
		Stream TempIn = null;
		bool TempFileUsed = false;
		SBMessages.TElMessageDecompressor TheComp;
		object Temp;

		// For base64 input the encoded bytes are first decoded into a temporary stream, because
		// the decompressor reads Source as raw bytes.
		if (FEncoding == TSBASCompressionTransferEncoding.dteBase64) {
			(FOwner as TElASMessage).DoStepStart(TSBASMessageProcessingStep.mpsDecodingCompressed, true);
			(FOwner as TElASMessage).RequestTempStream(out TempIn, out TempFileUsed);
			try {
				DecStream = new SBMIMEEnc.TElBase64Stream(Source, (int)Size, 0);
				try {
					SBASUtils.CopyStream(DecStream, TempIn, 0L, Size, false, new SBUtils.TSBProgressEvent(InternalProgressHandler));
					// This path must release the temporary stream itself, because returning here
					// exits before the outer try whose finally would release it.
					if (FCancelled) {
						(FOwner as TElASMessage).ReleaseTempStream(ref TempIn, TempFileUsed);
						return;
					}
					DecStream.Flush();
				} finally {
					Temp = DecStream;
					SBUtils.FreeAndNil(ref Temp);
					DecStream = null;
				}
				// The temporary stream is rewound and swapped in for Source, so the decompressor
				// reads the decoded bytes and Size becomes the decoded length instead of the
				// encoded one.
				TempIn.Position = 0;
				Source = TempIn;
				Size = TempIn.Length;
			} catch (System.Exception) {
				(FOwner as TElASMessage).ReleaseTempStream(ref TempIn, TempFileUsed);
				throw;
			}
		}
		try {
			if ((FOwner != null) && (FOwner is TElASMessage)) {
				(FOwner as TElASMessage).DoStepStart(TSBASMessageProcessingStep.mpsDecrypting, true);
			}
			TheComp = new SBMessages.TElMessageDecompressor(null);
			try {
				TheComp.OnProgress += new SBUtils.TSBProgressEvent(InternalProgressHandler);
				// Exceptions are turned into a result code so that all failures reach the single
				// DoError call below: library errors keep their own code, and any other exception
				// becomes 8207.
				try {
					Result = TheComp.Decompress(Source, Dest, Size);
				} catch (SBUtils.ESecureBlackboxError E) {
					Result = E.ErrorCode;
				} catch {
					Result = 8207;
				}
				if (FCancelled) {
					return;
				}
				if (Result != 0) {
					// The code is shown as four-digit lowercase hex; for example, 8207 is reported
					// as 0x200f.
					DoError(10048, String.Format("Message decompression failed with error code: 0x{0:x4}", new object[] { (int)Result }), true, TSBASDispositionModifier.dmError);
				}
			} finally {
				Temp = TheComp;
				SBUtils.FreeAndNil(ref Temp);
				TheComp = null;
			}
		} finally {
			if ((FOwner != null) && (FOwner is TElASMessage)) {
				(FOwner as TElASMessage).ReleaseTempStream(ref TempIn, TempFileUsed);
			}
		}
	}

	/// <summary>
	/// Runs only when scope bit 2048 is clear; FEnabled is cleared first, so a missing or different
	/// Content-Type leaves compression disabled without any error.
	/// </summary>
	protected internal override void /* override */ DisassembleHeader(SBMIME.TElMessageHeader Header, ref ushort Scopes) {
		SBMIME.TElMessageHeaderField ContentType = null;
		int param_index;
		string Str = SBStrUtils.EmptyString;
		try {
			if ((2048 & (int)Scopes) == 0) {
				FEnabled = false;
				ContentType = Header.GetField("Content-Type", 0);
				if (ContentType == null) {
					return;
				}
				if (!SBStrUtils.SameText(ContentType.Value, "application/pkcs7-mime")) {
					return;
				}
				param_index = ContentType.GetParamIndexByName("smime-type");
				if (param_index < 0) {
					DoError(10003, "No SMIME type specified", true, TSBASDispositionModifier.dmError);
				}
				Str = ContentType.GetParamValue(param_index);
				if (!SBStrUtils.SameText(Str, "compressed-data")) {
					DoError(10004, String.Format("'{0}' is invalid or not supported SMIME type", new object[] { (string)Str }), true, TSBASDispositionModifier.dmError);
				}
				// Once the content type and smime-type are accepted, the layer is enabled and
				// scope bit 1024 is added for the caller.
				FEnabled = true;
				SBASUtils.Include(ref Scopes, 1024);
				ContentType = Header.GetField("Content-Transfer-Encoding", 0);
				if (ContentType == null) {
					// A missing transfer encoding is treated as binary and reported only as a
					// warning.
					FEncoding = TSBASCompressionTransferEncoding.dteBinary; 
					DoError(10051, "No transfer encoding specified for compressed message", false, TSBASDispositionModifier.dmWarning);
				} else {
					Str = ContentType.Value;
					if (SBStrUtils.SameText(Str, "binary")) {
						FEncoding = TSBASCompressionTransferEncoding.dteBinary;
					} else if (SBStrUtils.SameText(Str, "base64")) {
						FEncoding = TSBASCompressionTransferEncoding.dteBase64;
					} else {
						DoError(10006, String.Format("'{0}' is invalid or not supported transfer encoding for compressed data", new object[] { (string)Str }), true, TSBASDispositionModifier.dmError);
					}
				}
				ContentType = Header.GetField("Content-Disposition", 0);
				if (ContentType == null) {
					DoError(10049, "No disposition specified for compressed message", false, TSBASDispositionModifier.dmWarning);
				} else {
					Str = ContentType.Value;
					// Only inline and attachment are accepted, compared case-insensitively; any
					// other value is reported as an error.
					if (!SBStrUtils.SameText(Str, "inline") && !SBStrUtils.SameText(Str, "attachment")) {
						DoError(10050, String.Format("'{0}' is invalid or not supported disposition for compressed data", new object[] { (string)Str }), true, TSBASDispositionModifier.dmError);
					}
				}
			}
		} finally {
			ContentType = null;
			SBUtils.ReleaseString(ref Str);
		}
	}

	/// <summary>
	/// Forwards progress to DoProgressCancel and passes its answer back to the compressor or
	/// decompressor as the cancel request.
	/// </summary>
	protected internal void InternalProgressHandler(object Sender, long Total, long Current, ref bool Cancel) {
		Cancel = DoProgressCancel(Total, Current);
	}

	/// <summary>
	/// Setting the current value returns before the range check; otherwise a value outside 1 to 9,
	/// such as 0 or 10, throws error 10047 and leaves FLevel unchanged.
	/// </summary>
	protected internal virtual void SetLevel(int AValue) {
		if (AValue != FLevel) {
			if ((AValue < 1) || (AValue > 9)) {
				throw new EElASCompressionError("Compression level must be between 1 (lowest) and 9 (highest)", 10047, 0);
			}
			FLevel = AValue;
		}
	}

	/// <summary>
	/// Copies the settings of the source object into this object.
	/// </summary>
	/// <param name="Source">The <see cref="TElASCompression">TElASCompression</see> which contains the needed information.</param>
	public override void /* override */ Assign(TElASCompression Source) {
		// The level is copied only when Source is also a TElASSMIMECompression; base.Assign runs
		// for any source.
		if (Source is TElASSMIMECompression) {
			FLevel = (Source as TElASSMIMECompression).FLevel;
		}
		base.Assign(Source);
	}

	public override TElASCompression.MetaClass GetMetaClass() {
		return TElASSMIMECompression.MetaClass.fInstance;
	}

	[StructLayout(LayoutKind.Auto)]
	public class MetaClass : TElASCompression.MetaClass {
		internal static readonly MetaClass fInstance = new MetaClass();

		public static MetaClass Instance {
			get {
				return fInstance;
			}
		}

		public MetaClass() {
		}

		public override System.Type ActualType {
			get {
				return typeof(TElASSMIMECompression);
			}
		}

		public override object @new(SBUtils.TSBComponentBase AOwner) {
			return new TElASSMIMECompression(AOwner);
		}
	}

	[DefaultValue(6)]
/// <summary>
/// Specifies compression level to use while saving the message (from 1 for lowest to 9 for highest).
/// </summary>
	[Description("Specifies compression level to use while saving the message (from 1 for lowest to 9 for highest).")]
	protected internal virtual int Level {
		get {
			return FLevel;
		}
		set {
			SetLevel(value);
		}
	}
}

} // namespace SBASCommon
