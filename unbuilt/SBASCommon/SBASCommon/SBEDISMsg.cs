/*
 * Keeps the processing results of a message as a list of coded errors and computes several content
 * digests in one pass. TElASMessageErrorList owns its TElASMessageError items: it frees each item
 * when it is deleted or cleared. As errors are added, it raises an overall disposition modifier
 * and status. TElASMessageContentDigests keeps one hash context and one result slot per
 * TSBASSignatureDigestAlgorithm value. It expects the calls in the order Init, then Update any
 * number of times, then Finish, and only then reading the indexer.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;

using SBStrUtils;
using SBASN1;
using SBUtils;
using SBSBCrypto;
using SBRDN;
using SBPKCS7;
using SBCryptoProv;
using SBHashFunction;
using SBConstants;
using SBMessages;
using SBASUtils;
using SBSignedData;
using SBMIME;
using SBMIMEUtils;
using SBMIMEStream;

namespace SBASCommon {
[StructLayout(LayoutKind.Auto)]
public class TElASMessageErrorList : TSBDisposableBase {
	/// <summary>
	/// Holds TElASMessageError instances that this list owns; Clear, Delete and Destroy free them.
	/// </summary>
	protected internal ArrayList FList;
	/// <summary>
	/// Overall modifier for the list, raised by Add and reset by Clear.
	/// </summary>
	protected internal TSBASDispositionModifier FModifier;
	protected internal TSBASDispositionStatus FStatus;

	public TElASMessageErrorList() {
		FList = new ArrayList();
		FModifier = TSBASDispositionModifier.dmWarning;
		FStatus = TSBASDispositionStatus.dsProcessed;
	}

	public override void Destroy() {
		Clear();
		object Temp = FList;
		SBUtils.FreeAndNil(ref Temp);
		FList = (ArrayList)Temp;
		base.Destroy();
	}

	protected internal int GetCount() {
		int _result = FList.Count;
		return _result;
	}

	protected internal TElASMessageError GetItem(int Index) {
		TElASMessageError _result = (TElASMessageError)FList[Index];
		return _result;
	}

	protected internal void SetItem(int Index, TElASMessageError Value) {
		((TElASMessageError)FList[Index]).Assign(Value);
	}

	/// <summary>
	/// Returns the new item's index; with Adjust, dmError only lifts a dmWarning to dmError, so it
	/// never lowers an earlier dmFailure, while dmFailure always sets dmFailure and dsFailed;
	/// dmWarning leaves both unchanged.
	/// </summary>
	public int Add(int ACode, string ASummary, string ADescription, TSBASDispositionModifier AModifier, bool Adjust = true) {
		int _result = FList.Add(new TElASMessageError(ACode, ASummary, ADescription, AModifier));
		if (Adjust) {
			switch (AModifier) {
				case TSBASDispositionModifier.dmError: {
					if (FModifier == TSBASDispositionModifier.dmWarning) {
						FModifier = TSBASDispositionModifier.dmError;
					}
					break;
				}
				case TSBASDispositionModifier.dmFailure: {
					FModifier = TSBASDispositionModifier.dmFailure;
					FStatus = TSBASDispositionStatus.dsFailed;
					break;
				}
			}
		}
		return _result;
	}

	/// <summary>
	/// Items are re-added as new objects, so the two lists never share items; the modifier and
	/// status are then copied verbatim, overriding whatever the escalation in Add produced.
	/// </summary>
	public void Assign(TElASMessageErrorList Source) {
		Clear();
		int Src, Cnt;
		TElASMessageError CurrENt;
		for (Src = 0, Cnt = Source.FList.Count - 1; Src <= Cnt; Src++) {
			CurrENt = (Source.FList[Src] as TElASMessageError);
			Add(CurrENt.FCode, CurrENt.FSummary, CurrENt.FDescription, CurrENt.FModifier);
		}
		FModifier = Source.FModifier;
		FStatus = Source.FStatus;
	}

	public void Clear() {
		TElASMessageError TempError;
		object Temp;
		int Src, Cnt;
		// Each item is detached from its slot before being freed, so the list never holds a freed
		// object.
		for (Src = 0, Cnt = FList.Count - 1; Src <= Cnt; Src++) {
			TempError = FList[Src] as TElASMessageError;
			FList[Src] = null;
			Temp = TempError;
			SBUtils.FreeAndNil(ref Temp);
			TempError = null;
		}
		FList.Clear();
		// Emptying the list also returns the aggregate state to its constructor defaults.
		FModifier = TSBASDispositionModifier.dmWarning;
		FStatus = TSBASDispositionStatus.dsProcessed;
	}

	/// <summary>
	/// Removes the item and frees it, so any reference a caller kept from the indexer must not be
	/// used afterwards.
	/// </summary>
	public void Delete(int Index) {
		TElASMessageError CurrENt;
		CurrENt = FList[Index] as TElASMessageError;
		FList.RemoveAt(Index);
		object Temp = CurrENt;
		SBUtils.FreeAndNil(ref Temp);
		CurrENt = null;
	}

	public TElASMessageError First() {
		TElASMessageError _result;
		if (FList.Count == 0) {
			_result = null;
		} else {
			_result = FList[0] as TElASMessageError;
		}
		return _result;
	}

	public int IndexOf(TElASMessageError Error) {
		int _result = FList.IndexOf(Error);
		return _result;
	}

	/// <summary>
	/// Returns the index of the first item with this code, or -1; duplicate codes after the first
	/// are not found.
	/// </summary>
	public int IndexOf(int Code) {
		int _result;
		int Src, Cnt;
		for (Src = 0, Cnt = FList.Count - 1; Src <= Cnt; Src++) {
			if ((FList[Src] as TElASMessageError).Code == Code) {
				_result = Src;
				return _result;
			}
		}
		_result = -1;
		return _result;
	}

	/// <summary>
	/// Returns null rather than throwing when the list is empty, like First.
	/// </summary>
	public TElASMessageError Last() {
		TElASMessageError _result;
		if (FList.Count == 0) {
			_result = null;
		} else {
			_result = FList[FList.Count - 1] as TElASMessageError;
		}
		return _result;
	}

	public void Sort() {
		FList.Sort(new TMessageErrorComparer());
	}

	public int Count {
		get {
			int _result = GetCount();
			return _result;
		}
	}

	[System.Runtime.CompilerServices.IndexerName("Items")]
	public TElASMessageError this[int Index] {
		get {
			TElASMessageError _result = GetItem(Index);
			return _result;
		}
		// The setter copies the fields of value into the existing item instead of storing value,
		// so the list keeps ownership of its own object and the caller keeps value.
		set {
			SetItem(Index, value);
		}
	}

	public TSBASDispositionModifier Modifier {
		get {
			return FModifier;
		}
		set {
			FModifier = value;
		}
	}

	public TSBASDispositionStatus Status {
		get {
			return FStatus;
		}
		set {
			FStatus = value;
		}
	}
}

[StructLayout(LayoutKind.Auto)]
public class TElASMessageError : TSBDisposableBase {
	protected internal int FCode;
	protected internal string FDescription;
	protected internal TSBASDispositionModifier FModifier;
	protected internal string FSummary;

	public TElASMessageError() {
		FCode = 0;
		FDescription = SBStrUtils.EmptyString;
		FModifier = TSBASDispositionModifier.dmWarning;
		FSummary = SBStrUtils.EmptyString;
	}

	public TElASMessageError(int ACode, string ASummary, string ADescription, TSBASDispositionModifier AModifier) {
		FCode = ACode;
		FDescription = ADescription;
		FModifier = AModifier;
		FSummary = ASummary;
	}

	public override void Destroy() {
		SBUtils.ReleaseString(ref FDescription);
		SBUtils.ReleaseString(ref FSummary);
		base.Destroy();
	}

	public virtual void Assign(TElASMessageError Source) {
		FCode = Source.FCode;
		FDescription = Source.FDescription;
		FModifier = Source.FModifier;
		FSummary = Source.FSummary;
	}

	public int Code {
		get {
			return FCode;
		}
		set {
			FCode = value;
		}
	}

	public string Description {
		get {
			return FDescription;
		}
		set {
			FDescription = value;
		}
	}

	/// <summary>
	/// Read-only here; the modifier is fixed when the error is constructed or assigned.
	/// </summary>
	public TSBASDispositionModifier Modifier {
		get {
			return FModifier;
		}
	}

	public string Summary {
		get {
			return FSummary;
		}
	}
}

[StructLayout(LayoutKind.Auto)]
public class TElASMessageContentDigests : TSBDisposableBase {
	/// <summary>
	/// Hash algorithm identifiers passed to TElHashFunction, indexed by the
	/// TSBASSignatureDigestAlgorithm value cast to int; the array lengths of 6 below must match
	/// this table.
	/// </summary>
	private static readonly int[] DigestAlgorithms = new int[] { 
	28929, 28930, 28935, 28932, 28933, 28934 };
	private object[] FContexts = new object[6];
	private byte[][] FDigests = new byte[6][];

	public TElASMessageContentDigests() {
		Clear();
	}

	public override void Destroy() {
		Clear();
		base.Destroy();
	}

	private byte[] GetValue(TSBASSignatureDigestAlgorithm Algorithm) {
		byte[] _result = FDigests[(int)Algorithm];
		return _result;
	}

	/// <summary>
	/// Only finished digest arrays are cloned; hash contexts are not copied, so the copy cannot
	/// continue hashing data that the source was still receiving.
	/// </summary>
	public void Assign(TElASMessageContentDigests Source) {
		TSBASSignatureDigestAlgorithm Algo;
		Clear();
		for (Algo = TSBASSignatureDigestAlgorithm.sdaSHA1; Algo <= TSBASSignatureDigestAlgorithm.sdaSHA512; Algo++) {
			FDigests[(int)Algo] = SBUtils.CloneArray(Source.FDigests[(int)Algo]);
		}
	}

	/// <summary>
	/// Frees all running contexts and releases all stored digests.
	/// </summary>
	public void Clear() {
		TSBASSignatureDigestAlgorithm Algo;
		for (Algo = TSBASSignatureDigestAlgorithm.sdaSHA1; Algo <= TSBASSignatureDigestAlgorithm.sdaSHA512; Algo++) {
			SBUtils.ReleaseArray(ref FDigests[(int)Algo]);
			SBUtils.FreeAndNil(ref FContexts[(int)Algo]);
		}
	}

	/// <summary>
	/// Stores the result of each running context and frees it; later Update calls then have no
	/// context to feed until Init is called again.
	/// </summary>
	public void Finish()  {
		TSBASSignatureDigestAlgorithm Algo;
		for (Algo = TSBASSignatureDigestAlgorithm.sdaSHA1; Algo <= TSBASSignatureDigestAlgorithm.sdaSHA512; Algo++) {
			if (FContexts[(int)Algo] != null) {
				FDigests[(int)Algo] = (FContexts[(int)Algo] as TElHashFunction).Finish();
				SBUtils.FreeAndNil(ref FContexts[(int)Algo]);
			}
		}
	}

	/// <summary>
	/// Clear comes first, so earlier digests are dropped and a fresh context exists for every
	/// algorithm.
	/// </summary>
	public void Init() {
		TSBASSignatureDigestAlgorithm Algo;
		Clear();
		for (Algo = TSBASSignatureDigestAlgorithm.sdaSHA1; Algo <= TSBASSignatureDigestAlgorithm.sdaSHA512; Algo++) {
			FContexts[(int)Algo] = new TElHashFunction(DigestAlgorithms[(int)Algo], (TElCustomCryptoProvider)null);
		}
	}

	/// <summary>
	/// The same bytes go into every live context, so a single pass over the content yields all
	/// digests at once; a zero Count returns before any context is touched.
	/// </summary>
	public void Update(byte[] Buffer, int Offset, int Count) {
		if (Count == 0) {
			return;
		}
		TSBASSignatureDigestAlgorithm Algo;
		for (Algo = TSBASSignatureDigestAlgorithm.sdaSHA1; Algo <= TSBASSignatureDigestAlgorithm.sdaSHA512; Algo++) {
			if (FContexts[(int)Algo] != null) {
				(FContexts[(int)Algo] as TElHashFunction).Update(Buffer, Offset, Count);
			}
		}
	}

	[System.Runtime.CompilerServices.IndexerName("Value")]
	public byte[] this[TSBASSignatureDigestAlgorithm Algorithm] {
		get {
			byte[] _result = GetValue(Algorithm);
			return _result;
		}
	}
}

} // namespace SBASCommon
