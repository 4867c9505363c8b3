/*
 * Defines five exception types on top of EElASError, plus shared constants and helpers for the
 * surrounding code. Each exception class passes every constructor overload straight to the base,
 * so callers can raise a category-specific error with the same message, code and format options.
 * __Global holds bit-flag constants, a header-encoding lookup table, conversions between digest
 * algorithm values and text names, and a comparer that sorts message errors by Modifier, highest
 * first. Unit derives from __Global and adds nothing. The digest helpers are not exact mirrors:
 * parsing accepts hyphenated and unhyphenated spellings, while formatting emits one spelling per
 * index.
 */
using System.Security.Cryptography;
using SBUtils;
using SBASUtils;
using SBArrayUtils;
using SBHashFunction;
using SBConstants;
using SBEncoding;
using SBCustomCertStorage;
using SBSimpleBufferedStream;
using SBUniCode;
using SBSHA2;
using SBRC4;
using SBRC2;
using SBMD5;
using SBIdea;
using SBHMAC;
using SBASN1Tree;
using SBASN1;
using SBMIME;

namespace SBASCommon
{
	/// <summary>
	/// Error type for receipt-request failures; it adds no state or behaviour, so catching
	/// EElASError also catches it, and a handler must catch this type specifically to tell it apart
	/// from the other categories below.
	/// </summary>
	public class EElASReceiptRequestError : EElASError
	{
		
		public EElASReceiptRequestError( string AMessage ) : base(AMessage)
		{
		}
		
		public EElASReceiptRequestError( int AErrorCode, string AMessage ) : base(AErrorCode, AMessage)
		{
		}
		
		public EElASReceiptRequestError( int AErrorCode, int ASupplErrorCode, string AMessage ) : base(AErrorCode, ASupplErrorCode, AMessage)
		{
		}
		
		/// <summary>
		/// A bool third argument selects this overload; for example (5, "msg", true) lands here,
		/// while (5, "fmt", "x") picks the string Param1 overload and (5, "fmt", 7) picks the int
		/// Param1 one.
		/// </summary>
		public EElASReceiptRequestError( int AErrorCode, string AMessage, bool AInsertErrorCodeToMessage ) : base(AErrorCode, AMessage, AInsertErrorCodeToMessage)
		{
		}
		
		public EElASReceiptRequestError( int AErrorCode, string AMessageFormat, string Param1 ) : base(AErrorCode, AMessageFormat, Param1)
		{
		}
		
		public EElASReceiptRequestError( int AErrorCode, string AMessageFormat, int Param1 ) : base(AErrorCode, AMessageFormat, Param1)
		{
		}
		
		public EElASReceiptRequestError( int AErrorCode, string AMessageFormat, string Param1, int Param2 ) : base(AErrorCode, AMessageFormat, Param1, Param2)
		{
		}
		
		public EElASReceiptRequestError( int AErrorCode, string AMessageFormat, int Param1, string Param2 ) : base(AErrorCode, AMessageFormat, Param1, Param2)
		{
		}
		
		/// <summary>
		/// Param1 and Param2 are passed to the base unchanged; how they are put into AMessageFormat
		/// is decided there.
		/// </summary>
		public EElASReceiptRequestError( int AErrorCode, string AMessageFormat, int Param1, int Param2 ) : base(AErrorCode, AMessageFormat, Param1, Param2)
		{
		}
		
		public EElASReceiptRequestError( int AErrorCode, string AMessageFormat, string Param1, string Param2 ) : base(AErrorCode, AMessageFormat, Param1, Param2)
		{
		}
		
		public EElASReceiptRequestError( int AErrorCode, int ASupplErrorCode, string AMessageFormat, string Param1 ) : base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1)
		{
		}
		
		public EElASReceiptRequestError( int AErrorCode, int ASupplErrorCode, string AMessageFormat, int Param1 ) : base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1)
		{
		}
		
		public EElASReceiptRequestError( int AErrorCode, int ASupplErrorCode, string AMessageFormat, int Param1, int Param2 ) : base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1, Param2)
		{
		}
		
		/// <summary>
		/// This is the only overload that takes the message before the code, so a call such as
		/// ("msg", 5) resolves here; Fake defaults to 0 and is passed through as given.
		/// </summary>
		public EElASReceiptRequestError(string Message, int Code, int Fake = 0) : base ( Message,  Code,  Fake )
       {
        }
		
				/// <summary>
				/// Differs from the previous overload only by the bool after Code, so ("msg", 5,
				/// true) resolves here and ("msg", 5) to the one above.
				/// </summary>
				public EElASReceiptRequestError(string Message, int Code, bool InsertCodeToErrorMessage,int Fake = 0) : base ( Message,  Code,InsertCodeToErrorMessage,  Fake )
       {
        }
	}
}
namespace SBASCommon
{
	/// <summary>
	/// Error type for S/MIME encryption failures; it mirrors the receipt-request error's
	/// constructor set one for one and adds no state of its own.
	/// </summary>
	public class EElASSMIMEEncryptionError : EElASError
	{
		
		public EElASSMIMEEncryptionError( string AMessage ) : base(AMessage)
		{
		}
		
		public EElASSMIMEEncryptionError( int AErrorCode, string AMessage ) : base(AErrorCode, AMessage)
		{
		}
		
		public EElASSMIMEEncryptionError( int AErrorCode, int ASupplErrorCode, string AMessage ) : base(AErrorCode, ASupplErrorCode, AMessage)
		{
		}
		
		public EElASSMIMEEncryptionError( int AErrorCode, string AMessage, bool AInsertErrorCodeToMessage ) : base(AErrorCode, AMessage, AInsertErrorCodeToMessage)
		{
		}
		
		public EElASSMIMEEncryptionError( int AErrorCode, string AMessageFormat, string Param1 ) : base(AErrorCode, AMessageFormat, Param1)
		{
		}
		
		public EElASSMIMEEncryptionError( int AErrorCode, string AMessageFormat, int Param1 ) : base(AErrorCode, AMessageFormat, Param1)
		{
		}
		
		public EElASSMIMEEncryptionError( int AErrorCode, string AMessageFormat, string Param1, int Param2 ) : base(AErrorCode, AMessageFormat, Param1, Param2)
		{
		}
		
		public EElASSMIMEEncryptionError( int AErrorCode, string AMessageFormat, int Param1, string Param2 ) : base(AErrorCode, AMessageFormat, Param1, Param2)
		{
		}
		
		public EElASSMIMEEncryptionError( int AErrorCode, string AMessageFormat, int Param1, int Param2 ) : base(AErrorCode, AMessageFormat, Param1, Param2)
		{
		}
		
		public EElASSMIMEEncryptionError( int AErrorCode, string AMessageFormat, string Param1, string Param2 ) : base(AErrorCode, AMessageFormat, Param1, Param2)
		{
		}
		
		public EElASSMIMEEncryptionError( int AErrorCode, int ASupplErrorCode, string AMessageFormat, string Param1 ) : base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1)
		{
		}
		
		public EElASSMIMEEncryptionError( int AErrorCode, int ASupplErrorCode, string AMessageFormat, int Param1 ) : base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1)
		{
		}
		
		public EElASSMIMEEncryptionError( int AErrorCode, int ASupplErrorCode, string AMessageFormat, int Param1, int Param2 ) : base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1, Param2)
		{
		}
		
		/// <summary>
		/// Message comes first and Code second here, the reverse of the int-first overloads, so
		/// argument order alone picks between the two families.
		/// </summary>
		public EElASSMIMEEncryptionError(string Message, int Code, int Fake = 0) : base ( Message,  Code,  Fake )
       {
        }
		
				public EElASSMIMEEncryptionError(string Message, int Code, bool InsertCodeToErrorMessage,int Fake = 0) : base ( Message,  Code,InsertCodeToErrorMessage,  Fake )
       {
        }
	}
}
namespace SBASCommon
{
	/// <summary>
	/// Error type for S/MIME signature failures, with the same forwarding constructors as the other
	/// categories in this namespace.
	/// </summary>
	public class EElASSMIMESignatureError : EElASError
	{
		
		public EElASSMIMESignatureError( string AMessage ) : base(AMessage)
		{
		}
		
		public EElASSMIMESignatureError( int AErrorCode, string AMessage ) : base(AErrorCode, AMessage)
		{
		}
		
		public EElASSMIMESignatureError( int AErrorCode, int ASupplErrorCode, string AMessage ) : base(AErrorCode, ASupplErrorCode, AMessage)
		{
		}
		
		public EElASSMIMESignatureError( int AErrorCode, string AMessage, bool AInsertErrorCodeToMessage ) : base(AErrorCode, AMessage, AInsertErrorCodeToMessage)
		{
		}
		
		public EElASSMIMESignatureError( int AErrorCode, string AMessageFormat, string Param1 ) : base(AErrorCode, AMessageFormat, Param1)
		{
		}
		
		public EElASSMIMESignatureError( int AErrorCode, string AMessageFormat, int Param1 ) : base(AErrorCode, AMessageFormat, Param1)
		{
		}
		
		public EElASSMIMESignatureError( int AErrorCode, string AMessageFormat, string Param1, int Param2 ) : base(AErrorCode, AMessageFormat, Param1, Param2)
		{
		}
		
		public EElASSMIMESignatureError( int AErrorCode, string AMessageFormat, int Param1, string Param2 ) : base(AErrorCode, AMessageFormat, Param1, Param2)
		{
		}
		
		public EElASSMIMESignatureError( int AErrorCode, string AMessageFormat, int Param1, int Param2 ) : base(AErrorCode, AMessageFormat, Param1, Param2)
		{
		}
		
		public EElASSMIMESignatureError( int AErrorCode, string AMessageFormat, string Param1, string Param2 ) : base(AErrorCode, AMessageFormat, Param1, Param2)
		{
		}
		
		public EElASSMIMESignatureError( int AErrorCode, int ASupplErrorCode, string AMessageFormat, string Param1 ) : base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1)
		{
		}
		
		public EElASSMIMESignatureError( int AErrorCode, int ASupplErrorCode, string AMessageFormat, int Param1 ) : base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1)
		{
		}
		
		public EElASSMIMESignatureError( int AErrorCode, int ASupplErrorCode, string AMessageFormat, int Param1, int Param2 ) : base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1, Param2)
		{
		}
		
		/// <summary>
		/// Fake defaults to 0 and is forwarded unchanged, so ("msg", 5) and ("msg", 5, 0) build the
		/// same error.
		/// </summary>
		public EElASSMIMESignatureError(string Message, int Code, int Fake = 0) : base ( Message,  Code,  Fake )
       {
        }
		
				public EElASSMIMESignatureError(string Message, int Code, bool InsertCodeToErrorMessage,int Fake = 0) : base ( Message,  Code,InsertCodeToErrorMessage,  Fake )
       {
        }
	}
}
namespace SBASCommon
{
	/// <summary>
	/// Error type for compression failures; it is a separate class only so that handlers can catch
	/// this category by type.
	/// </summary>
	public class EElASCompressionError : EElASError
	{
		
		public EElASCompressionError( string AMessage ) : base(AMessage)
		{
		}
		
		public EElASCompressionError( int AErrorCode, string AMessage ) : base(AErrorCode, AMessage)
		{
		}
		
		public EElASCompressionError( int AErrorCode, int ASupplErrorCode, string AMessage ) : base(AErrorCode, ASupplErrorCode, AMessage)
		{
		}
		
		public EElASCompressionError( int AErrorCode, string AMessage, bool AInsertErrorCodeToMessage ) : base(AErrorCode, AMessage, AInsertErrorCodeToMessage)
		{
		}
		
		public EElASCompressionError( int AErrorCode, string AMessageFormat, string Param1 ) : base(AErrorCode, AMessageFormat, Param1)
		{
		}
		
		public EElASCompressionError( int AErrorCode, string AMessageFormat, int Param1 ) : base(AErrorCode, AMessageFormat, Param1)
		{
		}
		
		public EElASCompressionError( int AErrorCode, string AMessageFormat, string Param1, int Param2 ) : base(AErrorCode, AMessageFormat, Param1, Param2)
		{
		}
		
		public EElASCompressionError( int AErrorCode, string AMessageFormat, int Param1, string Param2 ) : base(AErrorCode, AMessageFormat, Param1, Param2)
		{
		}
		
		public EElASCompressionError( int AErrorCode, string AMessageFormat, int Param1, int Param2 ) : base(AErrorCode, AMessageFormat, Param1, Param2)
		{
		}
		
		public EElASCompressionError( int AErrorCode, string AMessageFormat, string Param1, string Param2 ) : base(AErrorCode, AMessageFormat, Param1, Param2)
		{
		}
		
		public EElASCompressionError( int AErrorCode, int ASupplErrorCode, string AMessageFormat, string Param1 ) : base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1)
		{
		}
		
		public EElASCompressionError( int AErrorCode, int ASupplErrorCode, string AMessageFormat, int Param1 ) : base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1)
		{
		}
		
		public EElASCompressionError( int AErrorCode, int ASupplErrorCode, string AMessageFormat, int Param1, int Param2 ) : base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1, Param2)
		{
		}
		
		/// <summary>
		/// The optional Fake parameter lets a two-argument ("msg", code) call resolve here without
		/// clashing with any int-first overload.
		/// </summary>
		public EElASCompressionError(string Message, int Code, int Fake = 0) : base ( Message,  Code,  Fake )
       {
        }
		
				public EElASCompressionError(string Message, int Code, bool InsertCodeToErrorMessage,int Fake = 0) : base ( Message,  Code,InsertCodeToErrorMessage,  Fake )
       {
        }
	}
}
namespace SBASCommon
{
	/// <summary>
	/// Error type for general message-level failures, with the same constructor set as the other
	/// four categories.
	/// </summary>
	public class EElASMessageError : EElASError
	{
		
		public EElASMessageError( string AMessage ) : base(AMessage)
		{
		}
		
		public EElASMessageError( int AErrorCode, string AMessage ) : base(AErrorCode, AMessage)
		{
		}
		
		public EElASMessageError( int AErrorCode, int ASupplErrorCode, string AMessage ) : base(AErrorCode, ASupplErrorCode, AMessage)
		{
		}
		
		public EElASMessageError( int AErrorCode, string AMessage, bool AInsertErrorCodeToMessage ) : base(AErrorCode, AMessage, AInsertErrorCodeToMessage)
		{
		}
		
		public EElASMessageError( int AErrorCode, string AMessageFormat, string Param1 ) : base(AErrorCode, AMessageFormat, Param1)
		{
		}
		
		public EElASMessageError( int AErrorCode, string AMessageFormat, int Param1 ) : base(AErrorCode, AMessageFormat, Param1)
		{
		}
		
		public EElASMessageError( int AErrorCode, string AMessageFormat, string Param1, int Param2 ) : base(AErrorCode, AMessageFormat, Param1, Param2)
		{
		}
		
		public EElASMessageError( int AErrorCode, string AMessageFormat, int Param1, string Param2 ) : base(AErrorCode, AMessageFormat, Param1, Param2)
		{
		}
		
		public EElASMessageError( int AErrorCode, string AMessageFormat, int Param1, int Param2 ) : base(AErrorCode, AMessageFormat, Param1, Param2)
		{
		}
		
		public EElASMessageError( int AErrorCode, string AMessageFormat, string Param1, string Param2 ) : base(AErrorCode, AMessageFormat, Param1, Param2)
		{
		}
		
		public EElASMessageError( int AErrorCode, int ASupplErrorCode, string AMessageFormat, string Param1 ) : base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1)
		{
		}
		
		public EElASMessageError( int AErrorCode, int ASupplErrorCode, string AMessageFormat, int Param1 ) : base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1)
		{
		}
		
		public EElASMessageError( int AErrorCode, int ASupplErrorCode, string AMessageFormat, int Param1, int Param2 ) : base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1, Param2)
		{
		}
		
		/// <summary>
		/// Same message-first shape as in the other error classes; Code and Fake reach the base
		/// unchanged.
		/// </summary>
		public EElASMessageError(string Message, int Code, int Fake = 0) : base ( Message,  Code,  Fake )
       {
        }
		
				public EElASMessageError(string Message, int Code, bool InsertCodeToErrorMessage,int Fake = 0) : base ( Message,  Code,InsertCodeToErrorMessage,  Fake )
       {
        }
	}
}
namespace SBASCommon
{
	public class __Global
	{
		/// <summary>
		/// The hs constants are distinct powers of two, so they can be OR-ed into one ushort set;
		/// for example hsSigned | hsData is 16 + 32 = 48, and all twelve together give 4095, which
		/// fits in 16 bits.
		/// </summary>
		public const ushort hsMessage = 1;
		public const ushort hsEncryption = 2;
		public const ushort hsEncrypted = 4;
		public const ushort hsSignature = 8;
		public const ushort hsSigned = 16;
		public const ushort hsData = 32;
		public const ushort hsReceipt = 64;
		public const ushort hsText = 128;
		public const ushort hsDisposition = 256;
		public const ushort hsSignatureData = 512;
		/// <summary>
		/// hsCompression and hsCompressed take the next two free bits (1024 and 2048) after
		/// hsSignatureData, so no flag overlaps another.
		/// </summary>
		public const ushort hsCompression = 1024;
		public const ushort hsCompressed = 2048;
		/// <summary>
		/// Lookup table with five entries in which positions 1 and 2 both give heQuotedPrintable,
		/// so two different indices yield the same encoding; an index outside 0 to 4 throws
		/// IndexOutOfRangeException.
		/// </summary>
		public static readonly TElHeaderEncoding[] Encodings	=	new TElHeaderEncoding[5]{TElHeaderEncoding.heNone, TElHeaderEncoding.heQuotedPrintable, TElHeaderEncoding.heQuotedPrintable, TElHeaderEncoding.heBase64, TElHeaderEncoding.heAuto};
		/// <summary>
		/// Array positions must line up with the integer values of TSBASSignatureDigestAlgorithm,
		/// because DigestAlgorithmToStr indexes this array directly by the cast enum value.
		/// </summary>
		private static readonly string[] DigestAlgorithmNames	=	new string[6]{	/* 0 */ "sha1", /* 1 */ "md5", /* 2 */ "sha-224", /* 3 */ "sha-256", /* 4 */ "sha-384", /* 5 */ "sha-512"};
		internal static string DigestAlgorithmToStr(TSBASSignatureDigestAlgorithm Algorithm)
		{
			// The enum's integer value is used as the array index, so reordering either the enum
			// or this array changes the name returned; a value outside 0 to 5 throws
			// IndexOutOfRangeException.
			string Result = DigestAlgorithmNames[(int)Algorithm];
			return Result;
		}

		/// <summary>
		/// Checks the name against each algorithm in a fixed order and stops at the first match;
		/// for example "sha256" gives sdaSHA256 and true, "sha-1" gives sdaSHA1, and "sha3" matches
		/// nothing and returns false.
		/// </summary>
		internal static bool TryStrToDigestAlgorithm(string S, out TSBASSignatureDigestAlgorithm Algorithm)
		{
			bool Result = true;
			// Both "sha1" and "sha-1" are accepted, while DigestAlgorithmToStr always writes
			// "sha1", so formatting and then parsing gives back the same value.
			if (SBStrUtils.__Global.StringEquals(S, "sha1", true) || SBStrUtils.__Global.StringEquals(S, "sha-1", true))
			{
				Algorithm = TSBASSignatureDigestAlgorithm.sdaSHA1;
			}
			else if (SBStrUtils.__Global.StringEquals(S, "md5", true))
			{
				Algorithm = TSBASSignatureDigestAlgorithm.sdaMD5;
			}
			else if (SBStrUtils.__Global.StringEquals(S, "sha-224", true) || SBStrUtils.__Global.StringEquals(S, "sha224", true))
			{
				Algorithm = TSBASSignatureDigestAlgorithm.sdaSHA224;
			}
			else if (SBStrUtils.__Global.StringEquals(S, "sha-256", true) || SBStrUtils.__Global.StringEquals(S, "sha256", true))
			{
				Algorithm = TSBASSignatureDigestAlgorithm.sdaSHA256;
			}
			else if (SBStrUtils.__Global.StringEquals(S, "sha-384", true) || SBStrUtils.__Global.StringEquals(S, "sha384", true))
			{
				Algorithm = TSBASSignatureDigestAlgorithm.sdaSHA384;
			}
			else if (SBStrUtils.__Global.StringEquals(S, "sha-512", true) || SBStrUtils.__Global.StringEquals(S, "sha512", true))
			{
				Algorithm = TSBASSignatureDigestAlgorithm.sdaSHA512;
			}
			else
			{
				// On no match the out parameter still has to be assigned, so it gets the enum's
				// default value; callers must check the return value before using Algorithm.
				Algorithm = default(TSBASSignatureDigestAlgorithm);
				Result = false;
			}
			return Result;
		}

		/// <summary>
		/// Comparison callback that sorts errors by Modifier in descending order; for example
		/// Modifiers 3 and 1 give -1, so the error with 3 comes first, and equal Modifiers give 0.
		/// </summary>
		internal static int CompareErrors(object Item1, object Item2)
		{
			// Both items must be TElASMessageError instances; otherwise the as cast gives null and
			// reading Modifier below throws NullReferenceException.
			TElASMessageError Error1 = Item1 as TElASMessageError;
			TElASMessageError Error2 = Item2 as TElASMessageError;
			int Result;
			// The result is reversed from the usual ascending order on purpose: a larger Modifier
			// returns -1 so that it sorts ahead.
			if (Error1.Modifier > Error2.Modifier)
			{
				Result = -1;
			}
			else if (Error1.Modifier == Error2.Modifier)
			{
				Result = 0;
			}
			else
			{
				Result = 1;
			}
			Error1 = null;
			Error2 = null;
			return Result;
		}
		
		public __Global()
		{
		}

		static __Global()
		{
		}
	}
}
namespace SBASCommon
{
	/// <summary>
	/// Static members declared on __Global can also be reached through the name Unit, because C#
	/// allows access to inherited static members through a derived class.
	/// </summary>
	public class Unit : __Global
	{
		public Unit()
		{
		}
	}
}
