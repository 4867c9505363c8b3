namespace SBCompoundFile.Async {
using System;
using System.IO;
using System.Threading.Tasks;
using SBCompoundFile;

	/// <summary>
	/// Task-based extensions for TElCompoundFileStorage.
	/// </summary>
	public static class TElCompoundFileStorage_AsyncExtensions {
		/// <summary>
		/// Executes the TElCompoundFileStorage.Close method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task CloseAsync(this TElCompoundFileStorage obj) {
			// Task.Run queues the call on the thread pool and returns at once. Exceptions thrown
			// by Close, including the NullReferenceException raised when obj is null, do not
			// surface here. They are stored in the task and rethrown only when it is awaited,
			// waited on or its Exception is read.
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				obj.Close();
			});
			// The task is returned without being awaited. The caller decides when to observe
			// completion and faults. No cancellation token is passed, so once queued the call runs
			// to the end.
			return ret;
		}

		/// <summary>
		/// Executes the TElCompoundFileStorage.CreateNew method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task CreateNewAsync(this TElCompoundFileStorage obj, System.IO.Stream Stream, int Version) {
			// Stream and Version are captured by the lambda. The stream is read by CreateNew on a
			// pool thread, possibly after this method has returned, so the caller must keep it
			// open and must not use it concurrently until the task completes.
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				obj.CreateNew(Stream, Version);
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElCompoundFileStorage.CreateNew method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task CreateNewAsync(this TElCompoundFileStorage obj, string FileName, int Version) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				obj.CreateNew(FileName, Version);
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElCompoundFileStorage.CreateNew method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task CreateNewAsync(this TElCompoundFileStorage obj, System.IO.Stream Stream, int Version, bool OwnStream) {
			// OwnStream is forwarded unchanged. Whatever ownership CreateNew assigns to the stream
			// is decided there and takes effect only when the task runs.
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				obj.CreateNew(Stream, Version, OwnStream);
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElCompoundFileStorage.Flush method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task FlushAsync(this TElCompoundFileStorage obj) {
			// Nothing in these wrappers serialises calls on obj. Starting FlushAsync while another
			// task from this class is still running on the same object lets both bodies run at
			// once on different threads. Callers should await each task before starting the next.
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				obj.Flush();
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElCompoundFileStorage.Open method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task OpenAsync(this TElCompoundFileStorage obj, System.IO.Stream Stream) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				obj.Open(Stream);
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElCompoundFileStorage.Open method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task OpenAsync(this TElCompoundFileStorage obj, System.IO.Stream Stream, bool OwnStream) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				obj.Open(Stream, OwnStream);
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElCompoundFileStorage.Open method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task OpenAsync(this TElCompoundFileStorage obj, string FileName, bool ReadOnly) {
			// FileName and ReadOnly are captured as values when the lambda is created. A later
			// change to the caller's variables does not affect this call.
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				obj.Open(FileName, ReadOnly);
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElCompoundFileStorage.Open method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task OpenAsync(this TElCompoundFileStorage obj, System.IO.Stream Stream, bool OwnStream, bool ReadOnly) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				// All three flags are forwarded in the same order as the synchronous overload.
				// Reordering the bool parameters here would silently swap their meaning, since
				// both are bool.
				obj.Open(Stream, OwnStream, ReadOnly);
			});
			return ret;
		}
	}
}

namespace SBOffice.Async {
using System;
using System.IO;
using System.Threading.Tasks;
using SBArcZip;
using SBOfficePackage;

	/// <summary>
	/// Task-based extensions for TElOfficeBinaryDocument.
	/// </summary>
	public static class TElOfficeBinaryDocument_AsyncExtensions {
		/// <summary>
		/// Executes the TElOfficeBinaryDocument.AddSignature method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task<int> AddSignatureAsync(this TElOfficeBinaryDocument obj, TElOfficeBinaryCustomSignatureHandler Handler) {
			// The int from AddSignature becomes the task result unchanged. No value is produced
			// until the task completes, and a fault leaves no result, so reading Result rethrows
			// the stored exception wrapped in an AggregateException.
			System.Threading.Tasks.Task<int> ret = System.Threading.Tasks.Task.Run(() => {
				int retValue = obj.AddSignature(Handler);
				return retValue;
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficeBinaryDocument.AddSignature method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task<int> AddSignatureAsync(this TElOfficeBinaryDocument obj, TElOfficeBinaryCustomSignatureHandler Handler, bool OwnHandler) {
			// Handler is used on a pool thread. The caller must not change or dispose it before
			// the task completes, whatever OwnHandler says about its later ownership.
			System.Threading.Tasks.Task<int> ret = System.Threading.Tasks.Task.Run(() => {
				int retValue = obj.AddSignature(Handler, OwnHandler);
				return retValue;
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficeBinaryDocument.Close method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task CloseAsync(this TElOfficeBinaryDocument obj) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				obj.Close();
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficeBinaryDocument.CompleteAsyncSign method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task CompleteAsyncSignAsync(this TElOfficeBinaryDocument obj, TElOfficeBinaryCustomSignatureHandler Handler, SBDC.TElDCAsyncState State) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				// State is handed to CompleteAsyncSign only when the task runs. It must stay valid
				// until then, and it must not be reused for another completion that is still in
				// flight.
				obj.CompleteAsyncSign(Handler, State);
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficeBinaryDocument.DecryptTo method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task DecryptToAsync(this TElOfficeBinaryDocument obj, System.IO.Stream NewStream) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				// DecryptTo writes to NewStream from a pool thread. The caller should not read,
				// seek or close NewStream until the returned task has completed.
				obj.DecryptTo(NewStream);
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficeBinaryDocument.EncryptTo method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task EncryptToAsync(this TElOfficeBinaryDocument obj, System.IO.Stream NewStream) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				// EncryptTo writes to NewStream from a pool thread. The caller should not read,
				// seek or close NewStream until the returned task has completed.
				obj.EncryptTo(NewStream);
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficeBinaryDocument.Flush method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task FlushAsync(this TElOfficeBinaryDocument obj) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				obj.Flush();
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficeBinaryDocument.Open method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task OpenAsync(this TElOfficeBinaryDocument obj, System.IO.Stream Stream) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				obj.Open(Stream);
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficeBinaryDocument.Open method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task OpenAsync(this TElOfficeBinaryDocument obj, System.IO.Stream Stream, bool OwnStream) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				obj.Open(Stream, OwnStream);
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficeBinaryDocument.Open method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task OpenAsync(this TElOfficeBinaryDocument obj, System.IO.Stream Stream, bool OwnStream, bool ReadOnly) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				obj.Open(Stream, OwnStream, ReadOnly);
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficeBinaryDocument.RemoveSignature method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task RemoveSignatureAsync(this TElOfficeBinaryDocument obj, int Index) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				// Index is captured when the method is called. If other signatures are added or
				// removed before the task runs, Index is applied to the list as it stands at run
				// time.
				obj.RemoveSignature(Index);
			});
			return ret;
		}
	}

	/// <summary>
	/// Task-based extensions for TElOfficeDocument.
	/// </summary>
	public static class TElOfficeDocument_AsyncExtensions {
		/// <summary>
		/// Executes the TElOfficeDocument.AddSignature method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task<int> AddSignatureAsync(this TElOfficeDocument obj, TElOfficeCustomSignatureHandler Handler) {
			System.Threading.Tasks.Task<int> ret = System.Threading.Tasks.Task.Run(() => {
				int retValue = obj.AddSignature(Handler);
				return retValue;
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficeDocument.AddSignature method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task<int> AddSignatureAsync(this TElOfficeDocument obj, TElOfficeCustomSignatureHandler Handler, bool OwnHandler) {
			System.Threading.Tasks.Task<int> ret = System.Threading.Tasks.Task.Run(() => {
				int retValue = obj.AddSignature(Handler, OwnHandler);
				return retValue;
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficeDocument.Close method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task CloseAsync(this TElOfficeDocument obj) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				obj.Close();
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficeDocument.CompleteAsyncSign method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task CompleteAsyncSignAsync(this TElOfficeDocument obj, TElOfficeCustomSignatureHandler Handler, SBDC.TElDCAsyncState State) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				obj.CompleteAsyncSign(Handler, State);
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficeDocument.DecryptTo method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task DecryptToAsync(this TElOfficeDocument obj, System.IO.Stream NewStream) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				obj.DecryptTo(NewStream);
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficeDocument.EncryptTo method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task EncryptToAsync(this TElOfficeDocument obj, System.IO.Stream NewStream) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				obj.EncryptTo(NewStream);
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficeDocument.Flush method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task FlushAsync(this TElOfficeDocument obj) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				obj.Flush();
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficeDocument.Open method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task OpenAsync(this TElOfficeDocument obj, System.IO.Stream Stream) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				obj.Open(Stream);
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficeDocument.Open method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task OpenAsync(this TElOfficeDocument obj, string FileName) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				obj.Open(FileName);
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficeDocument.Open method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task OpenAsync(this TElOfficeDocument obj, System.IO.Stream Stream, bool OwnStream) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				obj.Open(Stream, OwnStream);
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficeDocument.Open method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task OpenAsync(this TElOfficeDocument obj, string FileName, bool ReadOnly) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				obj.Open(FileName, ReadOnly);
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficeDocument.Open method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task OpenAsync(this TElOfficeDocument obj, System.IO.Stream Stream, bool OwnStream, bool ReadOnly) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				obj.Open(Stream, OwnStream, ReadOnly);
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficeDocument.RemoveSignature method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task RemoveSignatureAsync(this TElOfficeDocument obj, int Index) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				// Index is resolved when the task body runs, not when RemoveSignatureAsync is
				// called. Concurrent changes to the signature list can shift which entry it names.
				obj.RemoveSignature(Index);
			});
			return ret;
		}
	}

	/// <summary>
	/// Task-based extensions for TElOfficeOpenXMLDocument.
	/// </summary>
	public static class TElOfficeOpenXMLDocument_AsyncExtensions {
		/// <summary>
		/// Executes the TElOfficeOpenXMLDocument.Close method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task CloseAsync(this TElOfficeOpenXMLDocument obj) {
			// The cast binds the call to the Close declared on TElOfficeOpenXMLPackage. If
			// TElOfficeOpenXMLDocument declares its own Close with the same name, that one is
			// bypassed here. If Close is virtual, the call still dispatches to the most derived
			// override.
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				((SBOffice.TElOfficeOpenXMLPackage)obj).Close();
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficeOpenXMLDocument.EncryptTo method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task EncryptToAsync(this TElOfficeOpenXMLDocument obj, System.IO.Stream NewStream) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				// This wrapper calls EncryptTo directly on the derived type, unlike CloseAsync
				// above, so it binds to the member visible on TElOfficeOpenXMLDocument.
				obj.EncryptTo(NewStream);
			});
			return ret;
		}
	}

	/// <summary>
	/// Task-based extensions for TElOfficeOpenXMLPackage.
	/// </summary>
	public static class TElOfficeOpenXMLPackage_AsyncExtensions {
		/// <summary>
		/// Executes the TElOfficeOpenXMLPackage.AddSignature method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task<int> AddSignatureAsync(this TElOfficeOpenXMLPackage obj, TElOfficeOpenXMLCustomSignatureHandler Handler) {
			System.Threading.Tasks.Task<int> ret = System.Threading.Tasks.Task.Run(() => {
				int retValue = obj.AddSignature(Handler);
				return retValue;
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficeOpenXMLPackage.AddSignature method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task<int> AddSignatureAsync(this TElOfficeOpenXMLPackage obj, TElOfficeOpenXMLCustomSignatureHandler Handler, bool OwnHandler) {
			System.Threading.Tasks.Task<int> ret = System.Threading.Tasks.Task.Run(() => {
				int retValue = obj.AddSignature(Handler, OwnHandler);
				return retValue;
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficeOpenXMLPackage.Close method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task CloseAsync(this TElOfficeOpenXMLPackage obj) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				obj.Close();
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficeOpenXMLPackage.CompleteAsyncSign method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task CompleteAsyncSignAsync(this TElOfficeOpenXMLPackage obj, TElOfficeOpenXMLCustomSignatureHandler Handler, SBDC.TElDCAsyncState State) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				obj.CompleteAsyncSign(Handler, State);
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficeOpenXMLPackage.Flush method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task FlushAsync(this TElOfficeOpenXMLPackage obj) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				obj.Flush();
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficeOpenXMLPackage.Open method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task OpenAsync(this TElOfficeOpenXMLPackage obj, SBOfficePackage.TElOfficePackage APackage) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				// APackage is used by Open on a pool thread. The caller should not close or change
				// it until the task completes.
				obj.Open(APackage);
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficeOpenXMLPackage.Open method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task OpenAsync(this TElOfficeOpenXMLPackage obj, System.IO.Stream Stream) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				obj.Open(Stream);
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficeOpenXMLPackage.Open method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task OpenAsync(this TElOfficeOpenXMLPackage obj, System.IO.Stream Stream, bool OwnStream) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				obj.Open(Stream, OwnStream);
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficeOpenXMLPackage.Open method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task OpenAsync(this TElOfficeOpenXMLPackage obj, System.IO.Stream Stream, bool OwnStream, bool ReadOnly) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				obj.Open(Stream, OwnStream, ReadOnly);
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficeOpenXMLPackage.RemoveSignature method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task RemoveSignatureAsync(this TElOfficeOpenXMLPackage obj, int Index) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				obj.RemoveSignature(Index);
			});
			return ret;
		}
	}

	/// <summary>
	/// Task-based extensions for TElOfficeOpenXPSDocument.
	/// </summary>
	public static class TElOfficeOpenXPSDocument_AsyncExtensions {
		/// <summary>
		/// Executes the TElOfficeOpenXPSDocument.AddSignatureDefinition method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task<int> AddSignatureDefinitionAsync(this TElOfficeOpenXPSDocument obj, TElOfficeOpenXPSSignatureDefinition SigDef) {
			System.Threading.Tasks.Task<int> ret = System.Threading.Tasks.Task.Run(() => {
				int retValue = obj.AddSignatureDefinition(SigDef);
				return retValue;
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficeOpenXPSDocument.AddSignatureDefinition method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task<int> AddSignatureDefinitionAsync(this TElOfficeOpenXPSDocument obj, string Intent, string SignerName, string SignerLocation, System.DateTime SignBy) {
			System.Threading.Tasks.Task<int> ret = System.Threading.Tasks.Task.Run(() => {
				// The strings and SignBy are captured as values. DateTime is a struct, so later
				// changes to the caller's variable do not reach this call.
				int retValue = obj.AddSignatureDefinition(Intent, SignerName, SignerLocation, SignBy);
				return retValue;
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficeOpenXPSDocument.AddSignatureDefinition method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task<int> AddSignatureDefinitionAsync(this TElOfficeOpenXPSDocument obj, string Intent, string SignerName, string SignerLocation, System.DateTime SignBy, string PageURI, double StartX, double StartY) {
			System.Threading.Tasks.Task<int> ret = System.Threading.Tasks.Task.Run(() => {
				// All seven arguments are forwarded in declaration order. StartX and StartY are
				// both double, so swapping them would still compile.
				int retValue = obj.AddSignatureDefinition(Intent, SignerName, SignerLocation, SignBy, PageURI, StartX, StartY);
				return retValue;
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficeOpenXPSDocument.Close method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task CloseAsync(this TElOfficeOpenXPSDocument obj) {
			// As in the Open XML document wrapper, the cast binds Close to the member declared on
			// TElOfficeOpenXMLPackage rather than to any same-named member declared on
			// TElOfficeOpenXPSDocument.
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				((SBOffice.TElOfficeOpenXMLPackage)obj).Close();
			});
			return ret;
		}
	}

	/// <summary>
	/// Task-based extensions for TElOpenOfficeDocument.
	/// </summary>
	public static class TElOpenOfficeDocument_AsyncExtensions {
		/// <summary>
		/// Executes the TElOpenOfficeDocument.AddSignature method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task<int> AddSignatureAsync(this TElOpenOfficeDocument obj, TElOpenOfficeCustomSignatureHandler Handler) {
			System.Threading.Tasks.Task<int> ret = System.Threading.Tasks.Task.Run(() => {
				int retValue = obj.AddSignature(Handler);
				return retValue;
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOpenOfficeDocument.AddSignature method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task<int> AddSignatureAsync(this TElOpenOfficeDocument obj, TElOpenOfficeCustomSignatureHandler Handler, bool OwnHandler) {
			System.Threading.Tasks.Task<int> ret = System.Threading.Tasks.Task.Run(() => {
				int retValue = obj.AddSignature(Handler, OwnHandler);
				return retValue;
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOpenOfficeDocument.Close method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task CloseAsync(this TElOpenOfficeDocument obj) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				obj.Close();
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOpenOfficeDocument.CompleteAsyncSign method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task CompleteAsyncSignAsync(this TElOpenOfficeDocument obj, TElOpenOfficeCustomSignatureHandler Handler, SBDC.TElDCAsyncState State) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				obj.CompleteAsyncSign(Handler, State);
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOpenOfficeDocument.DecryptTo method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task DecryptToAsync(this TElOpenOfficeDocument obj, System.IO.Stream NewStream) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				obj.DecryptTo(NewStream);
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOpenOfficeDocument.EncryptTo method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task EncryptToAsync(this TElOpenOfficeDocument obj, System.IO.Stream NewStream) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				obj.EncryptTo(NewStream);
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOpenOfficeDocument.Flush method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task FlushAsync(this TElOpenOfficeDocument obj) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				obj.Flush();
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOpenOfficeDocument.Open method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task OpenAsync(this TElOpenOfficeDocument obj, SBOfficePackage.TElOpenOfficePackage APackage) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				obj.Open(APackage);
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOpenOfficeDocument.Open method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task OpenAsync(this TElOpenOfficeDocument obj, System.IO.Stream Stream) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				obj.Open(Stream);
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOpenOfficeDocument.Open method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task OpenAsync(this TElOpenOfficeDocument obj, System.IO.Stream Stream, bool OwnStream) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				obj.Open(Stream, OwnStream);
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOpenOfficeDocument.Open method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task OpenAsync(this TElOpenOfficeDocument obj, System.IO.Stream Stream, bool OwnStream, bool ReadOnly) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				obj.Open(Stream, OwnStream, ReadOnly);
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOpenOfficeDocument.Open method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task OpenAsync(this TElOpenOfficeDocument obj, System.IO.Stream Stream, long StreamOffset, bool OwnStream, bool ReadOnly, SBArcZip.TElZipReader ZipReader) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				// StreamOffset is a long and is passed through unchanged. The stream and ZipReader
				// are read on a pool thread and must stay usable until the task completes.
				obj.Open(Stream, StreamOffset, OwnStream, ReadOnly, ZipReader);
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOpenOfficeDocument.RemoveSignature method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task RemoveSignatureAsync(this TElOpenOfficeDocument obj, int Index) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				obj.RemoveSignature(Index);
			});
			return ret;
		}
	}
}

namespace SBOfficePackage.Async {
using System;
using System.IO;
using System.Threading.Tasks;
using SBArcZip;
using SBOfficePackage;

	/// <summary>
	/// Task-based extensions for TElOfficePackage.
	/// </summary>
	public static class TElOfficePackage_AsyncExtensions {
		/// <summary>
		/// Executes the TElOfficePackage.Close method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task CloseAsync(this TElOfficePackage obj) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				obj.Close();
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficePackage.ClosePackageRelationshipsStream method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task ClosePackageRelationshipsStreamAsync(this TElOfficePackage obj) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				// This runs on a pool thread like every wrapper here. Ordering against
				// GetPackageRelationshipsStreamAsync is kept only if the caller awaits one task
				// before starting the other.
				obj.ClosePackageRelationshipsStream();
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficePackage.CloseZipPackageStream method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task CloseZipPackageStreamAsync(this TElOfficePackage obj) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				obj.CloseZipPackageStream();
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficePackage.CreatePart method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task<TElOfficePackagePart> CreatePartAsync(this TElOfficePackage obj, string URI, string ContentType) {
			System.Threading.Tasks.Task<TElOfficePackagePart> ret = System.Threading.Tasks.Task.Run(() => {
				// The part returned by CreatePart becomes the task result. It is not available
				// until the task completes, and a fault in CreatePart leaves no part.
				TElOfficePackagePart retValue = obj.CreatePart(URI, ContentType);
				return retValue;
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficePackage.CreatePart method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task<TElOfficePackagePart> CreatePartAsync(this TElOfficePackage obj, string URI, string ContentType, ulong ExpectedStreamSize) {
			System.Threading.Tasks.Task<TElOfficePackagePart> ret = System.Threading.Tasks.Task.Run(() => {
				// ExpectedStreamSize is an unsigned long and is forwarded without range checks.
				// Any limits on it are enforced by CreatePart.
				TElOfficePackagePart retValue = obj.CreatePart(URI, ContentType, ExpectedStreamSize);
				return retValue;
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficePackage.DeletePart method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task DeletePartAsync(this TElOfficePackage obj, string URI) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				// URI is forwarded as given, with no normalisation or null check. Any failure
				// surfaces only through the returned task.
				obj.DeletePart(URI);
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficePackage.Flush method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task FlushAsync(this TElOfficePackage obj) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				obj.Flush();
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficePackage.FlushCoreProperties method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task FlushCorePropertiesAsync(this TElOfficePackage obj) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				obj.FlushCoreProperties();
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficePackage.GetPackageRelatedPartByType method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task<TElOfficePackagePart> GetPackageRelatedPartByTypeAsync(this TElOfficePackage obj, string RelType) {
			System.Threading.Tasks.Task<TElOfficePackagePart> ret = System.Threading.Tasks.Task.Run(() => {
				// The part returned by GetPackageRelatedPartByType, including a null one if it
				// returns null, is passed through as the task result.
				TElOfficePackagePart retValue = obj.GetPackageRelatedPartByType(RelType);
				return retValue;
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficePackage.GetPackageRelationshipsStream method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task<System.IO.Stream> GetPackageRelationshipsStreamAsync(this TElOfficePackage obj) {
			System.Threading.Tasks.Task<System.IO.Stream> ret = System.Threading.Tasks.Task.Run(() => {
				// The stream returned by GetPackageRelationshipsStream is passed through as the
				// task result unchanged. Whoever releases it, this wrapper does not.
				System.IO.Stream retValue = obj.GetPackageRelationshipsStream();
				return retValue;
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficePackage.GetPart method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task<TElOfficePackagePart> GetPartAsync(this TElOfficePackage obj, string URI) {
			System.Threading.Tasks.Task<TElOfficePackagePart> ret = System.Threading.Tasks.Task.Run(() => {
				TElOfficePackagePart retValue = obj.GetPart(URI);
				return retValue;
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficePackage.GetRelatedPartByType method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task<TElOfficePackagePart> GetRelatedPartByTypeAsync(this TElOfficePackage obj, TElOfficePackagePart Part, string RelType) {
			System.Threading.Tasks.Task<TElOfficePackagePart> ret = System.Threading.Tasks.Task.Run(() => {
				// Part is read on a pool thread. It should belong to obj and stay unchanged until
				// the task completes.
				TElOfficePackagePart retValue = obj.GetRelatedPartByType(Part, RelType);
				return retValue;
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficePackage.GetZipPackageStream method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task<System.IO.Stream> GetZipPackageStreamAsync(this TElOfficePackage obj) {
			System.Threading.Tasks.Task<System.IO.Stream> ret = System.Threading.Tasks.Task.Run(() => {
				System.IO.Stream retValue = obj.GetZipPackageStream();
				return retValue;
			});
			return ret;
		}
	}

	/// <summary>
	/// Task-based extensions for TElOfficeZipPackage.
	/// </summary>
	public static class TElOfficeZipPackage_AsyncExtensions {
		/// <summary>
		/// Executes the TElOfficeZipPackage.Close method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task CloseAsync(this TElOfficeZipPackage obj) {
			// The cast to TElOfficePackage selects the base declaration of Close. A Close declared
			// with the same name on TElOfficeZipPackage is not the one called. Removing the cast
			// could change which body runs.
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				((SBOfficePackage.TElOfficePackage)obj).Close();
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficeZipPackage.CloseZipPackageStream method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task CloseZipPackageStreamAsync(this TElOfficeZipPackage obj) {
			// The cast selects the CloseZipPackageStream declared on TElOfficePackage, so this
			// runs the same code as the TElOfficePackage extension of the same name.
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				((SBOfficePackage.TElOfficePackage)obj).CloseZipPackageStream();
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficeZipPackage.Flush method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task FlushAsync(this TElOfficeZipPackage obj) {
			// The cast selects the Flush declared on TElOfficePackage, not a same-named member
			// that TElOfficeZipPackage may declare.
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				((SBOfficePackage.TElOfficePackage)obj).Flush();
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficeZipPackage.GetZipPackageStream method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task<System.IO.Stream> GetZipPackageStreamAsync(this TElOfficeZipPackage obj) {
			System.Threading.Tasks.Task<System.IO.Stream> ret = System.Threading.Tasks.Task.Run(() => {
				// The cast selects the base GetZipPackageStream. The returned stream is passed
				// through unchanged as the task result.
				System.IO.Stream retValue = ((SBOfficePackage.TElOfficePackage)obj).GetZipPackageStream();
				return retValue;
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficeZipPackage.Open method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task OpenAsync(this TElOfficeZipPackage obj, System.IO.Stream Stream) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				// This calls Open on TElOfficeZipPackage directly, without the cast used by
				// CloseAsync and FlushAsync. It binds to the overload visible on the derived type.
				obj.Open(Stream);
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficeZipPackage.Open method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task OpenAsync(this TElOfficeZipPackage obj, System.IO.Stream Stream, bool OwnStream) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				obj.Open(Stream, OwnStream);
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficeZipPackage.Open method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task OpenAsync(this TElOfficeZipPackage obj, System.IO.Stream Stream, bool OwnStream, bool ReadOnly) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				obj.Open(Stream, OwnStream, ReadOnly);
			});
			return ret;
		}

		/// <summary>
		/// Executes the TElOfficeZipPackage.Open method asynchronously.
		/// </summary>
		public static System.Threading.Tasks.Task OpenAsync(this TElOfficeZipPackage obj, System.IO.Stream Stream, long StreamOffset, bool OwnStream, bool ReadOnly, SBArcZip.TElZipReader ZipReader) {
			System.Threading.Tasks.Task ret = System.Threading.Tasks.Task.Run(() => {
				// The arguments match the five-parameter TElOpenOfficeDocument wrapper. Stream and
				// ZipReader must stay usable until the task completes.
				obj.Open(Stream, StreamOffset, OwnStream, ReadOnly, ZipReader);
			});
			return ret;
		}
	}
}
