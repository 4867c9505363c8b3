/*
 * Contract for receiving a message, dispatching it to a callback, and sending replies.
 */
using Infrastructure.Models;
using System;
namespace Infrastructure.Interfaces
{
    public interface IMessage
    {
        void SetChooserFunction(Action<NativeMessage> MethodChooser);
        void SendMessage(string jsonString);
        void NativeLoopStart();
    }
}
