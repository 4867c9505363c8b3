/*
 * Attribute, usable once per target on any kind of target, whose constructor stores an
 * OfficialJournalType value that is read back through Type.
 */
using System;

namespace Solmeren.Common.Attributes
{
    /// <summary>
    /// Rodzaj dziennika urzędowego.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public class JournalTypeAttribute : Attribute
    {
        public Solmeren.Common.Enumerations.OfficialJournalType Type { get; private set; }

        public JournalTypeAttribute(Solmeren.Common.Enumerations.OfficialJournalType value)
        {
            Type = value;
        }
    }
}
