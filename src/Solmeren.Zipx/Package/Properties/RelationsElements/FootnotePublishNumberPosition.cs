/*
 * Holds a position string that outside code can read but only LoadData inside the assembly sets.
 */
using System;

namespace Solmeren.Zipx.Package.Properties.RelationsElements
{
    [Obsolete]
    public sealed class FootnotePublishNumberPosition
    {
        public string Position { get;internal set; }
        internal void LoadData(string position)
        {
            Position = position;
        }
    }
}
