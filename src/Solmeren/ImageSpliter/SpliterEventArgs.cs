using System;

namespace Solmeren.ImageSpliter
{
    /// <summary>
    /// Komunikat o postępie dzielenia obrazu.
    /// </summary>
    public class SpliterEventArgs : EventArgs
    {
        public SpliterEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }
    }
}
