/*
 * Bit flags over an unsigned 32-bit value; every member except None is a single power of two, so
 * members combine with bitwise OR and are tested by masking or HasFlag.
 */
using System;

namespace Solmeren.CommonClasses.FileAssociation
{
    [Flags]
    public enum EditFlags : uint
    {
        None = 0x0000,
        Exclude = 0x0001,
        Show = 0x0002,
        HasExtension = 0x0004,
        NoEdit = 0x0008,
        NoRemove = 0x0010,
        NoNewVerb = 0x0020,
        NoEditVerb = 0x0040,
        NoRemoveVerb = 0x0080,
        NoEditDesc = 0x0100,
        NoEditIcon = 0x0200,
        NoEditDflt = 0x0400,
        NoEditVerbCmd = 0x0800,
        NoEditVerbExe = 0x1000,
        NoDDE = 0x2000,
        NoEditMIME = 0x8000,
        OpenIsSafe = 0x10000,
        AlwaysUnsafe = 0x20000,
        AlwaysShowExtension = 0x40000,
        NoRecentDocuments = 0x100000
    }
}
