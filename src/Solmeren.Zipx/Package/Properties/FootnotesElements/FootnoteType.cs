/*
 * COM-visible footnote kinds; Normal is 0 and the default.
 */
using System.Runtime.InteropServices;

namespace Solmeren.Zipx.Package.Properties.FootnotesElements
{
    [ComVisible(true)]
    public enum FootnoteType
    {
        Normal,

        LegislativeBody,

        Title
    }
}
