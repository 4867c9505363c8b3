/*
 * Declares conversions from XML elements for metric, legal basis, act content and attachments into
 * an ElementRecognitionModel each.
 */
using Solmeren.Recognition.Shared.Models;
using Solmeren.Recognition.Shared.Models.MagicBox;
using System.Collections.Generic;
using System.Xml.Linq;

namespace MagicBox.MagicBoxRecognitionModelConverter.Interfaces
{
    public interface IXmlToMagicBoxRecognitionModelService
    {
        ElementRecognitionModel ConvertXmlMetric(XElement metricElement);

        ElementRecognitionModel ConvertXmlLegalBasis(XElement legalBasisElement);

        /// <summary>
        /// Unlike the other conversions, this takes several content elements at once, plus a list
        /// of MagicBox element models.
        /// </summary>
        ElementRecognitionModel ConvertXmlActContent(List<XElement> contentElements, List<MagicBoxElementRecognitionModel> magicBoxElementRecognitionModels);

        ElementRecognitionModel ConvertXmlAttachments(XElement attachmentsElement, List<MagicBoxElementRecognitionModel> magicBoxElementRecognitionModels);
    }
}
