using System;
using System.Linq;
using Aspose.Pdf;
using Solmeren.Common.Extensions;
using Solmeren.Zipx.Common;
using Solmeren.Zipx.Package.Properties.Formatting;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;

namespace VELVENEX.Export.Stampers
{
    /// <summary>
    /// Stamps the header of a binary attachment ("Załącznik Nr … do uchwały Nr … / the body / z dnia …") in the right half
    /// of the first page of its PDF.
    /// </summary>
    public class AttachmentHeaderStamper : IDisposable
    {
        private const double LineHeight = 12;

        /// <summary>The header's lines, joined by new lines; an empty line first when drawEmptyLine is set.</summary>
        public string GetHeaderText(IXmlInfo xmlInfo, DocumentOptionsData documentOptions, Mark mark, bool drawEmptyLine)
        {
            var title = mark?.FullTitle;
            string number = xmlInfo?.Number;
            string type = title == null ? string.Empty : title.Type.GetGenitiveName();
            string actNumber = title?.GetDefaultNumber();
            string header = "Załącznik" + (string.IsNullOrEmpty(number) ? string.Empty : " Nr " + number) + " do " + type
                + (string.IsNullOrEmpty(actNumber) ? string.Empty : " Nr " + actNumber);
            var lines = new[]
            {
                drawEmptyLine ? string.Empty : null,
                header.Trim(),
                title?.GetLegislativeBodyNameGenetive(),
                title == null || title.Date == DateTime.MinValue ? null : title.Date.GetDateName("z dnia")
            };
            return string.Join(Environment.NewLine, lines.Where(x => x != null));
        }

        /// <summary>Stamps the text, line by line, in the right half of the first page from its top margin.</summary>
        public void Add(Document document, DocumentOptionsData documentOptions, string text, InternalRelationType relationType, string binaryAttachmentTitle, bool firstPageOnly)
        {
            if (document.Pages.Count == 0 || string.IsNullOrEmpty(text))
                return;
            double width = PageSize.A4.Width;
            double top = documentOptions?.PageSetup?.Margins?.Top * 72 / 2.54 ?? 36;
            int line = 0;
            foreach (var value in text.Split(new[] { Environment.NewLine }, StringSplitOptions.None))
            {
                var stamp = new TextStamp(value) { TopMargin = top + line++ * LineHeight, LeftMargin = width / 2, HorizontalAlignment = HorizontalAlignment.Left, VerticalAlignment = VerticalAlignment.Top };
                stamp.TextState.FontSize = 10;
                document.Pages[1].AddStamp(stamp);
            }
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Stamps the title of a binary attachment, centred, under its header on the first page of its PDF.
    /// </summary>
    public class AttachmentTitleStamper : IDisposable
    {
        public void Add(Document document, DocumentOptionsData documentOptions, string title, InternalRelationType relationType)
        {
            if (document.Pages.Count == 0 || string.IsNullOrEmpty(title))
                return;
            double top = documentOptions?.PageSetup?.Margins?.Top * 72 / 2.54 ?? 36;
            double width = PageSize.A4.Width;
            // Centred by the title's length, at about half the font size a character.
            var stamp = new TextStamp(title) { TopMargin = top + 60, LeftMargin = Math.Max(0, (width - title.Length * 6) / 2), HorizontalAlignment = HorizontalAlignment.Left, VerticalAlignment = VerticalAlignment.Top };
            stamp.TextState.FontSize = 12;
            document.Pages[1].AddStamp(stamp);
        }

        public void Dispose()
        {
        }
    }
}
