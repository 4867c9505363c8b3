/*
 * Contract for sending JSON text, starting a native loop, and registering a NativeMessage handler.
 */
using Infrastructure.Models;
using System;

namespace Infrastructure.Interfaces
{
    public interface IMessage
    {
        void SendMessage(string jsonString);
        void NativeLoopStart();
        void SetChooserFunction(Action<NativeMessage> MethodChooser);
    }
}
