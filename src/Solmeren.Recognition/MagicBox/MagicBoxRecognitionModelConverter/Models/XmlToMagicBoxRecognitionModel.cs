using System.Collections.Generic;
using Solmeren.Recognition.Shared.Models;
using Solmeren.Recognition.Shared.Models.MagicBox;

namespace MagicBox.MagicBoxRecognitionModelConverter.Models
{
	/// <summary>
	/// Model docelowy konwersji XElement na MagicBoxRecognitionModel
	/// </summary>
	public class XmlToMagicBoxRecognitionModel
	{
		/// <summary>
		/// Elementy rozpoznane w akcie
		/// </summary>
		public List<ElementRecognitionModel> ElementRecognitionModels { get; set; }
		/// <summary>
		/// Elementy rozpoznane w akcie, obsługiwane w Magic Box - posiadają unikalny guid, nazwę taga i atrbuty xml
		/// </summary>
		public List<MagicBoxElementRecognitionModel> MagicBoxElementRecognitionModels { get; set; }

		/// <summary>
		/// Konstruktor
		/// </summary>
		public XmlToMagicBoxRecognitionModel()
		{
			// Both lists start empty, so callers can add to them without checking for null.
			ElementRecognitionModels = new List<ElementRecognitionModel>();
			MagicBoxElementRecognitionModels = new List<MagicBoxElementRecognitionModel>();
		}
	}
}
