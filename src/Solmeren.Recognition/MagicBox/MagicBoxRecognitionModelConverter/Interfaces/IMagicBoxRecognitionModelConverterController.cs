using System.Xml.Linq;
using MagicBox.MagicBoxRecognitionModelConverter.Models;

namespace MagicBox.MagicBoxRecognitionModelConverter.Interfaces
{
	/// <summary>
	/// Conversion from a legal-act XML element to recognition models, and the reverse direction.
	/// </summary>
	public interface IMagicBoxRecognitionModelConverterController
	{
		/// <summary>
		/// Konwersja pliku zawierającego akt z XElement na XmlToMagicBoxRecognitionModel
		/// </summary>
		/// <param name="actXml">XElement zawierający akt</param>
		/// <returns></returns>
		XmlToMagicBoxRecognitionModel ConvertXmlToMagixBoxRecognitionModel(XElement actXml);

		/// <summary>
		/// Konwersja pliku zawierającego metrykę aktu z XElement na XmlToMagicBoxRecognitionModel
		/// </summary>
		/// <param name="actXml">XElement zawierający metrykę aktu</param>
		/// <returns></returns>
		XmlToMagicBoxRecognitionModel ConvertXmlMetricToMagixBoxRecognitionModel(XElement actXml);

		/// <summary>
		/// Konwersja XmlToMagicBoxRecognitionModel na XElement
		/// </summary>
		/// <param name="magicBoxModel"></param>
		/// <returns></returns>
		XElement ConvertMagixBoxRecognitionModelToXml(XmlToMagicBoxRecognitionModel magicBoxModel);
	}
}
