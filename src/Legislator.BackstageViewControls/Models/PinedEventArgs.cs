/*
 * Event argument types carrying a file path, with PinedEventArgs adding a Checked flag. The
 * parameterless constructors leave FilePath null and Checked false.
 */
namespace Legislator.BackstageViewControls.Models
{
    using System;

    public class PinedEventArgs : FileNameEventArgs
    {
        public bool Checked
        {
            get;
            set;
        }


        public PinedEventArgs()
        {
            ;
        }

        /// <summary>
        /// The base stores fileName as FilePath.
        /// </summary>
        public PinedEventArgs(string fileName, bool isChecked) : base(fileName)
        {
            Checked = isChecked;
        }
    }

    public class FileNameEventArgs : EventArgs
    {
        public string FilePath
        {
            get;
            set;
        }

        public FileNameEventArgs()
        {
            ;
        }

        public FileNameEventArgs(string fileName):this()
        {
            FilePath = fileName;
        }
    }
}
