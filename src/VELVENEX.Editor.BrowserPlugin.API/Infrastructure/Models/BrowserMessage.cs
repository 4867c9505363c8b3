/*
 * Implements IMessage over standard input and output, where each message is a 4-byte length
 * followed by that many bytes of UTF-8 JSON. NativeLoopStart opens both streams and reads one
 * message. It deserializes the message into a NativeMessage and passes it synchronously to the
 * callback stored by SetChooserFunction, so that callback must be set first. SendMessage writes
 * replies with the same framing, but only once NativeLoopStart has opened stdout. Any exception
 * inside NativeLoopStart, including one thrown by the callback, is swallowed.
 */
using Infrastructure.Interfaces;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Text;
namespace Infrastructure.Models
{
    public class BrowserMessage : IMessage
    {
        Stream stdin;
        Stream stdout;
        private Action<NativeMessage> MethodChooserAction;

        private string InMessage(Stream stdin)
        {
            if (stdin == null)
            {
                return "";
            }
            try
            {
                int length = 0;
                byte[] lengthBytes = new byte[4];
                int headerRead = 0;
                // Read may return fewer bytes than asked for, so this loops until all four header
                // bytes arrive; end of stream first yields an empty string.
                while (headerRead < 4)
                {
                    int n = stdin.Read(lengthBytes, headerRead, 4 - headerRead);
                    if (n <= 0)
                    {
                        return "";
                    }
                    headerRead += n;
                }
                // BitConverter uses the machine's byte order, so on a little-endian machine bytes
                // 0A 00 00 00 give a length of 10.
                length = BitConverter.ToInt32(lengthBytes, 0);
                if (length <= 0)
                {
                    return "";
                }
                using (MemoryStream buffer = new MemoryStream())
                {
                    // The chunk is capped at 81920 bytes, so a 200000-byte message needs at least
                    // three reads.
                    byte[] chunk = new byte[Math.Min(length, 81920)];
                    int remaining = length;
                    while (remaining > 0)
                    {
                        int n = stdin.Read(chunk, 0, Math.Min(remaining, chunk.Length));
                        if (n <= 0)
                        {
                            // If the stream ends early, the bytes read so far are decoded as the
                            // message.
                            break;
                        }
                        buffer.Write(chunk, 0, n);
                        remaining -= n;
                    }
                    return Encoding.UTF8.GetString(buffer.ToArray());
                }
            }
            catch (Exception e)
            {
                // This text is not JSON, so deserializing it in NativeLoopStart throws and the
                // message is dropped.
                return string.Format("host exception: {0}", e.Message);
            }
        }
        private void OutMesssage(Stream stdout, string stringData)
        {
            if (stdout != null)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(stringData);
                stdout.Write(BitConverter.GetBytes(bytes.Length), 0, 4);
                stdout.Write(bytes, 0, bytes.Length);
                stdout.Flush();
            }

        }
        public void SetChooserFunction(Action<NativeMessage> MethodChooser)
        {
            this.MethodChooserAction = MethodChooser;
        }
        public void SendMessage(string jsonString)
        {
            // Before NativeLoopStart runs, stdout is null and the reply is silently discarded.
            OutMesssage(stdout, jsonString);
        }
        public void NativeLoopStart()
        {
            try
            {
                stdin = Console.OpenStandardInput();
                stdout = Console.OpenStandardOutput();

                NativeMessage nativeMessage;
                string text = InMessage(stdin);
                if (text != null && text != "")
                {
                    nativeMessage = JsonConvert.DeserializeObject<NativeMessage>(text);
                    text = null;
                    this.MethodChooserAction.Invoke(nativeMessage);
                }
               
            }
            catch (Exception)
            {
            }
        }
    }
}
