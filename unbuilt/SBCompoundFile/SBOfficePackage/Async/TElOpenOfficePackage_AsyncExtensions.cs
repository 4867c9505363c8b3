/*
 * Lets callers await the synchronous operations of TElOpenOfficePackage by running each one on the
 * thread pool through Task.Run and returning the resulting Task. Each wrapper forwards its
 * arguments unchanged and keeps no state of its own. Nothing here orders or serializes the calls,
 * so a caller that needs one step to finish before another, such as Open before GetStream, must
 * await each task first.
 */
using System.Threading.Tasks;
using SecureBlackbox.Base;

using SBOfficePackage;
using SBArcCommon;
using SBArcZip;
using SBOfficeCommon;

namespace SBOfficePackage.Async
{
    /// <summary>
    /// The package object is captured by each lambda, so it must stay usable until the returned
    /// task completes.
    /// </summary>
    public static class TElOpenOfficePackage_AsyncExtensions
    {
        /// <summary>
        /// If obj is null or Close throws, the exception is not raised here; it is stored in the
        /// returned task and rethrown when the task is awaited.
        /// </summary>
        public static Task CloseAsync(this TElOpenOfficePackage obj)
        {
            Task result = Task.Run(() => { obj.Close(); });
            return result;
        }

        /// <summary>
        /// Forwards to the CloseStream overload that takes a Stream; the overload below passes a
        /// string path instead.
        /// </summary>
        public static Task CloseStreamAsync(this TElOpenOfficePackage obj, System.IO.Stream Stream)
        {
            Task result = Task.Run(() => { obj.CloseStream(Stream); });
            return result;
        }

        public static Task CloseStreamAsync(this TElOpenOfficePackage obj, string Path)
        {
            Task result = Task.Run(() => { obj.CloseStream(Path); });
            return result;
        }

        public static Task CreateEntryAsync(this TElOpenOfficePackage obj, string Path)
        {
            Task result = Task.Run(() => { obj.CreateEntry(Path); });
            return result;
        }

        public static Task CreateNewAsync(this TElOpenOfficePackage obj, System.IO.Stream Stream, bool OwnStream)
        {
            Task result = Task.Run(() => { obj.CreateNew(Stream, OwnStream); });
            return result;
        }

        public static Task<System.IO.Stream> CreateStreamAsync(this TElOpenOfficePackage obj, string Path, ulong ExpectedStreamSize)
        {
            // The stream from CreateStream becomes the task's result, so the caller gets it only
            // after the task completes.
            Task<System.IO.Stream> result = Task.Run(() => { System.IO.Stream asyncResult = obj.CreateStream(Path, ExpectedStreamSize); return asyncResult; });
            return result;
        }

        public static Task DeleteStreamAsync(this TElOpenOfficePackage obj, string Path)
        {
            Task result = Task.Run(() => { obj.DeleteStream(Path); });
            return result;
        }

        public static Task FlushAsync(this TElOpenOfficePackage obj)
        {
            Task result = Task.Run(() => { obj.Flush(); });
            return result;
        }

        public static Task FlushManifestAsync(this TElOpenOfficePackage obj)
        {
            Task result = Task.Run(() => { obj.FlushManifest(); });
            return result;
        }

        public static Task<System.IO.Stream> GetStreamAsync(this TElOpenOfficePackage obj, string Path)
        {
            Task<System.IO.Stream> result = Task.Run(() => { System.IO.Stream asyncResult = obj.GetStream(Path); return asyncResult; });
            return result;
        }

        /// <summary>
        /// Adds the ReadOnly flag; the one-argument overload above forwards only the path.
        /// </summary>
        public static Task<System.IO.Stream> GetStreamAsync(this TElOpenOfficePackage obj, string Path, bool ReadOnly)
        {
            Task<System.IO.Stream> result = Task.Run(() => { System.IO.Stream asyncResult = obj.GetStream(Path, ReadOnly); return asyncResult; });
            return result;
        }

        public static Task OpenAsync(this TElOpenOfficePackage obj, System.IO.Stream Stream)
        {
            Task result = Task.Run(() => { obj.Open(Stream); });
            return result;
        }

        public static Task OpenAsync(this TElOpenOfficePackage obj, System.IO.Stream Stream, bool OwnStream)
        {
            Task result = Task.Run(() => { obj.Open(Stream, OwnStream); });
            return result;
        }

        public static Task OpenAsync(this TElOpenOfficePackage obj, System.IO.Stream Stream, bool OwnStream, bool ReadOnly)
        {
            Task result = Task.Run(() => { obj.Open(Stream, OwnStream, ReadOnly); });
            return result;
        }

        /// <summary>
        /// Forwards all five arguments in order, including the caller's StreamOffset and ZipReader.
        /// </summary>
        public static Task OpenAsync(this TElOpenOfficePackage obj, System.IO.Stream Stream, long StreamOffset, bool OwnStream, bool ReadOnly, TElZipReader ZipReader)
        {
            Task result = Task.Run(() => { obj.Open(Stream, StreamOffset, OwnStream, ReadOnly, ZipReader); });
            return result;
        }

        /// <summary>
        /// The bool from StreamExists becomes the task's result.
        /// </summary>
        public static Task<bool> StreamExistsAsync(this TElOpenOfficePackage obj, string Path)
        {
            Task<bool> result = Task.Run(() => { bool asyncResult = obj.StreamExists(Path); return asyncResult; });
            return result;
        }
    }
}
