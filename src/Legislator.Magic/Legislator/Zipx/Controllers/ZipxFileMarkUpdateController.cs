/*
 * Copies the issue date and number of a legal act from its main XML part into the MARK part of the
 * same archive. Execute loads both parts, sets the title type from the local name of the act's
 * root element, then reads the document-mark element. MARK is written back only when that element
 * exists; otherwise the updated title type stays in memory and is lost.
 */
namespace Legislator.Zipx.Controllers
{
    using System;

    using CommonShared.Extensions;

    using Legislator.Zipx.Package;
    using Properties = Solmeren.Zipx.Package.Properties;
    using System.Xml.Linq;

    public class ZipxFileMarkUpdateController : IDisposable
    {
        public void Dispose()
        {
        }

        public IZipxFile Execute(IZipxFile zipx)
        {
            var docAct = zipx.GetFile(ZipxFiles.XML).ToXElement();
            var mark = new Properties.MarkElements.Mark();
            mark.LoadXml(zipx.GetFile(ZipxFiles.MARK).ToXElement());
            if (mark.FullTitle.IsNull())
            {
                // A missing title is created with empty number and body collections, so the
                // Numbers.Default access below cannot hit a null collection.
                mark.FullTitle = new Properties.MarkElements.MarkFullTitle() { Numbers = new Properties.MarkElements.MarkNumbers(), LegislativeBodies = new Properties.MarkElements.MarkLegislativeBodies() };
            }

            mark.FullTitle.Type = docAct.Name.LocalName.GetEnumByName<CommonShared.Enumerations.LegalActType>();
            var xUnitMain = docAct.Element(this.N(Legislator.Enumerations.LegalActUnit.DocumentMark.GetElementName()));
            if (xUnitMain.IsNotNull())
            {
                // Data wydania
                var strWhere = xUnitMain.Attribute("data").Value();
                if (strWhere.IsNotNullOrEmpty())
                {
                    mark.FullTitle.Date = new Common.Types.XmlDateTime(strWhere).Date;
                }

                // Numer
                var strHow = xUnitMain.Attribute("numer").Value();
                if (strHow.IsNotNullOrEmpty())
                {
                    // An existing default number is overwritten instead of a second default entry
                    // being added; an empty numer attribute leaves the old number in place.
                    if (mark.FullTitle.Numbers.Default.IsNull())
                    {
                        mark.FullTitle.Numbers.Add(Properties.MarkElements.MarkNumberType.Default, strHow);
                    }
                    else
                    {
                        mark.FullTitle.Numbers.Default.Number = strHow;
                    }
                }

                // Save the output file
                zipx.AppendFile(ZipxFiles.MARK, mark.GetXml());
            }

            return zipx;
        }

        private XName N(string localName)
        {
            return Legislator.Common.EdapConsts.N(localName);
        }
    }
}
