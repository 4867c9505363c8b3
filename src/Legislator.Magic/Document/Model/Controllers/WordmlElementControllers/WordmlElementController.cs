/*
 * Abstract base for converters that turn one WordprocessingML element into output nodes through
 * GetXml. Each converter holds the source element and the owning BaseWordmlController, so
 * subclasses can reach document-wide parts such as relationships and can pass the same owner to
 * nested controllers. It also offers name helpers for the Office and EDAP namespaces and a
 * page-size check.
 */
using System;
using System.Drawing.Printing;
using System.Xml.Linq;
using Legislator.Common;

namespace Legislator.Magic.Document.Model.Controllers.WordmlElementControllers
{
    public abstract class WordmlElementController: IDisposable
    {
        public abstract XNode[] GetXml();

        public XElement WordmlElementXml { get; protected set; }

        public BaseWordmlController WordmlController { get; protected set; }

        protected WordmlElementController()
        {
        }

        public WordmlElementController(XElement wordmlElementXml, BaseWordmlController wordmlController)
            : this()
        {
            WordmlElementXml = wordmlElementXml;
            WordmlController = wordmlController;
        }

        public void Dispose()
        {
        }

        protected XName W(string localName)
        {
            return OfficeConsts.W(localName);
        }

        protected XName N(string localName)
        {
            return EdapConsts.N(localName);
        }

        /// <summary>
        ///     Pobiera PaperKind na podstawie tagu pgSz
        /// </summary>
        protected PaperKind GetPaperSize(XElement pgSz, out bool landscape)
        {
            // Width and height come from pgSz in twips; landscape is true only when the orient
            // attribute is exactly landscape, and it is assigned before any size check.
            int twipsWidth = CommonSharedXAttributeExtensions.Value(pgSz.Attribute(W("w"))).ToInt();
            int twipsHeight = CommonSharedXAttributeExtensions.Value(pgSz.Attribute(W("h"))).ToInt();
            landscape = CommonSharedXAttributeExtensions.Value(pgSz.Attribute(W("orient"))) == "landscape";

            var widthCm = Math.Round(UnitConverter.TwipsToCentimeters(twipsWidth), 2);
            var heightCm = Math.Round(UnitConverter.TwipsToCentimeters(twipsHeight), 2);

            if (!landscape)
            {
                // Sizes are rounded to hundredths of a centimetre first, so 11906 by 16838 twips
                // becomes 21.0 by 29.7 and matches A4; any other portrait size returns A3.
                if (widthCm == 21.0 && heightCm == 29.7)
                {
                    return PaperKind.A4;
                }

                return PaperKind.A3;
            }

            // In landscape the two dimensions swap roles, so 29.7 wide by 21.0 high is A4 and
            // anything else is A3.
            if (heightCm == 21.0 && widthCm == 29.7)
            {
                return PaperKind.A4;
            }

            return PaperKind.A3;
        }
    }
}
