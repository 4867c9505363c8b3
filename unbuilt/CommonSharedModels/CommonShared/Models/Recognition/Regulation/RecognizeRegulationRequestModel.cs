/*
 * Extends a text request with an optional XML element.
 */
using System.Xml.Linq;

namespace CommonShared.Models.Recognition.Regulation
{
    public class RecognizeRegulationRequestModel : SimpleRecognitionRequestModel
    {
        public XElement XmlElement { get; set; }

        /// <summary>
        /// The element defaults to null when only text is given.
        /// </summary>
        public RecognizeRegulationRequestModel(string text, XElement element = null) : base(text)
        {
            XmlElement = element;
        }

    }
}
