/*
 * Declares the contract of the request router: a start call, a dispatcher that takes one incoming
 * NativeMessage, and one handler per supported request, each given the request and a callback that
 * takes the serialized reply text.
 */
using Infrastructure.Models;
using System;
namespace Infrastructure.Interfaces
{
    /// <summary>
    /// Entry points of the request router; each handler receives the request and a sender for its
    /// single reply.
    /// </summary>
    public interface INativeMessageLoop
    {
        void NativeLoopStart();
        /// <summary>
        /// The only dispatch point; the implementation picks the handler from the request's
        /// FunctionName and passes its own transport sender.
        /// </summary>
        void MethodChooser(NativeMessage nativeMessage);
        void GetDocumentTypes(NativeMessage message, Action<string> sendMessage);
        void GetLegislativeBodies(NativeMessage message, Action<string> sendMessage);
        void CreateNewEmptyDocument(NativeMessage message, Action<string> sendMessage);
        void CreateNewDocument(NativeMessage message, Action<string> sendMessage);
        void OpenDocument(NativeMessage message, Action<string> sendMessage);
        void SignDocument(NativeMessage message, Action<string> sendMessage);
        void OpenDocumentWithSigning(NativeMessage message, Action<string> sendMessage);
        void PublishInActsDatabase(NativeMessage message,Action<string> sendMessage);
        void PublishDocumentsInJournal(NativeMessage message, Action<string> sendMessage);
        void GetPing(NativeMessage message, Action<string> sendMessage);
    }
}
