namespace MagicBox.MagicBoxRecognitionModelConverter.Services
{
	/// <summary>
	/// Konwersja MagicBoxRecognitionModel na XElement
	/// </summary>
	public class MagicBoxRecognitionModelToXmlService
	{
		/// <summary>
		/// The class has no members beyond this constructor.
		/// </summary>
		public MagicBoxRecognitionModelToXmlService()
		{
		}
	}
}
