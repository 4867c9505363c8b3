/*
 * Gives a paper kind its portrait width and height, and derives the landscape variant and the
 * width gap to A4. The constructor fills sizes for A4, A3 and A2. GetLandscape returns a new
 * instance with the two sides swapped and Orientation set to Landscape. The width-difference
 * method compares Width with A4's width in the same orientation.
 */
using CommonShared.Enumerations;
using System;
using System.Drawing.Printing;

namespace CommonShared.Attributes
{
    [AttributeUsage(AttributeTargets.Field)]
    public class PaperKindSizeAttribute : Attribute
    {
        public double Width { get; private set; }
        public double Height { get; private set; }
        public PaperKind Kind { get; set; }
        public PageOrientationOptions Orientation { get; internal set; }
        /// <summary>
        /// The sizes are the ISO 216 portrait dimensions in centimetres. Any other PaperKind leaves
        /// Width and Height at 0.
        /// </summary>
        public PaperKindSizeAttribute(PaperKind kind = PaperKind.A4)
        {
            Kind = kind;

            switch (kind)
            {
                case PaperKind.A4:
                    Width = 21.0;
                    Height = 29.7;
                    break;
                case PaperKind.A3:
                    Width = 29.7;
                    Height = 42.0;
                    break;
                case PaperKind.A2:
                    Width = 42.0;
                    Height = 59.4;
                    break;
            }
        }

        public PaperKindSizeAttribute GetLandscape()
        {
            // The initializer runs after the A4 constructor, so for a Kind other than A4, A3 or A2
            // the result keeps the A4 portrait sides, 21.0 by 29.7, while Orientation reads
            // Landscape.
            var result = new PaperKindSizeAttribute(PaperKind.A4)
            {
                Kind = this.Kind,
                Orientation = PageOrientationOptions.Landscape
            };

            switch (Kind)
            {
                case PaperKind.A4:
                    result.Height = 21.0;
                    result.Width = 29.7;
                    break;
                case PaperKind.A3:
                    result.Height = 29.7;
                    result.Width = 42.0;
                    break;
                case PaperKind.A2:
                    result.Height = 42.0;
                    result.Width = 59.4;
                    break;
            }
            return result;
        }


        /// <summary>
        /// Example: A3 portrait gives 29.7 - 21.0 = 8.7, and A3 landscape gives 42.0 - 29.7 = 12.3.
        /// A4 gives 0 in either orientation.
        /// </summary>
        public double GetDiffrenceBetweenA4WidthAndPaperKindWidth()
        {
            if (this.Orientation == PageOrientationOptions.Landscape)
            {
                return this.Width - 29.7;
            }
            else
            {
                return this.Width - 21.0;
            }
        }
    }
}
