/*
 * Event data carrying one boolean; LegislatorEditor raises TrackingChangesChanged with the new
 * tracking state.
 */
using System;

namespace Legislator.Editor
{
    public class BoolEventArgs : EventArgs
    {
        public bool Value { get; set; }

        public BoolEventArgs()
            : base()
        {
            
        }

        public BoolEventArgs(bool value)
            : this()
        {
            Value = value;
        }
    }
}
