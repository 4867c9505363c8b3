/*
 * Four page margins, each serialized as a numeric child element.
 */
using System;

namespace Solmeren.Zipx.Package.Properties.Formatting
{
    [Serializable]
    public sealed class PageMarginOptions
    {
        public double Top { get; set; }
        public double Left { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }
    }
}
