/*
 * Contract for a native message loop whose handlers all take a NativeMessage and a string callback
 * for replies.
 */
using Infrastructure.Models;
using System;

namespace Infrastructure.Interfaces
{
    public interface INativeMessageLoop
    {
        /// <summary>
        /// Takes no arguments, so unlike the handlers below it has no reply callback.
        /// </summary>
        void NativeLoopStart();
        /// <summary>
        /// IMessage.SendMessage takes one string, so it can be passed as sendMessage here.
        /// </summary>
        void GetDocumentTypes(NativeMessage message, Action<string> sendMessage);
        void GetLegislativeBodies(NativeMessage message, Action<string> sendMessage);
        void CreateNewEmptyDocument(NativeMessage message, Action<string> sendMessage);
        void CreateNewDocument(NativeMessage message, Action<string> sendMessage);
        void OpenDocument(NativeMessage message, Action<string> sendMessage);
        void SignDocument(NativeMessage message, Action<string> sendMessage);
        void OpenDocumentWithSigning(NativeMessage message, Action<string> sendMessage);
        void PublishDocumentsInJournal(NativeMessage message, Action<string> sendMessage);
        void PublishInActsDatabase(NativeMessage message, Action<string> sendMessage);
        /// <summary>
        /// Shares the handlers' signature, so any caller that can dispatch one handler can dispatch
        /// this one.
        /// </summary>
        void GetPing(NativeMessage message, Action<string> sendMessage);
    }
}
