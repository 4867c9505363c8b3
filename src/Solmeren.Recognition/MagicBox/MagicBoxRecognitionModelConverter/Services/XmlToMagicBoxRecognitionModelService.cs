/*
 * Turns parts of a legal act's XML into trees of ElementRecognitionModel, each holding a type, the
 * original text and, where the element has one, its id as guid. The metric's text is assembled
 * from attributes and child elements. Act content and each attachment body are walked node by node
 * by a recursive helper that merges loose text into paragraph text and turns structural elements
 * into typed children. Content and attachment conversion also flatten every descendant with a
 * non-empty id into MagicBoxElementRecognitionModel entries, which are appended to the caller's
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Solmeren.Recognition.Shared.Enumerations;
using Solmeren.Recognition.Shared.Helpers;
using Solmeren.Recognition.Shared.Models;
using Solmeren.Recognition.Shared.Models.MagicBox;
using CommonShared.Extensions;
using CommonShared.LegalActXmlBasics.Builders;
using MagicBox.MagicBoxRecognitionModelConverter.Interfaces;

namespace MagicBox.MagicBoxRecognitionModelConverter.Services
{
	/// <summary>
	/// Konwersja XElement na MagicBoxRecognitionModel
	/// </summary>
	public class XmlToMagicBoxRecognitionModelService : IXmlToMagicBoxRecognitionModelService
	{
		/// <inheritdoc />
		public ElementRecognitionModel ConvertXmlMetric(XElement metricElement)
		{
			// GetMetricOriginalText fills this alongside the text; it stays empty for a hidden
			// metric, and then RecognizedElements is left as the model created it.
			var recognizedElements = new List<ElementRecognitionModel>();

			var originalText = GetMetricOriginalText(metricElement, recognizedElements);

			var guid = metricElement.GetAttributeValue("id", "");

			// Only the metric gets a real range: for a 20-character text EndIndex is 19, and for a
			// hidden metric's empty text it is -1.
			var elementRecognitionModel = CreateElementRecognitionModel(LegalActElementType.Metric, originalText, guid, startIndex: 0, endIndex: originalText.Length - 1);

			if(recognizedElements.Any())
			{
				elementRecognitionModel.RecognizedElements = recognizedElements;
			}

			return elementRecognitionModel;
		}

		/// <inheritdoc />
		public ElementRecognitionModel ConvertXmlLegalBasis(XElement legalBasisElement)
		{
			// The legal basis becomes one leaf model with no recognized children.
			var originalText = legalBasisElement.GetElementOriginalText();
			var guid = legalBasisElement.GetAttributeValue("id", "");

			return CreateElementRecognitionModel(LegalActElementType.LegalBasis, originalText, guid);
		}

		/// <inheritdoc />
		public ElementRecognitionModel ConvertXmlActContent(List<XElement> contentElements, List<MagicBoxElementRecognitionModel> magicBoxElementRecognitionModels)
		{
			// Adding elements that already have a parent copies them under this temporary root.
			// The source act is left untouched, and the content can be read as one text and walked
			// as one unit, with an empty guid.
			var tempActContent = new XElement("root");

			tempActContent.Add(contentElements);

			var originalText = tempActContent.GetElementOriginalText();

			var actContentELement = CreateElementRecognitionModel(LegalActElementType.ActContent, originalText, string.Empty);

			var recognizedElements = CreateChildElementsRecognitionModels(tempActContent);

			actContentELement.RecognizedElements = recognizedElements;

			// Magic Box entries come from the original elements, not from the copies under the
			// temporary root.
			var actContentMagicBoxElements = GetMagicBoxRecognitionElements(contentElements);

			magicBoxElementRecognitionModels.AddRange(actContentMagicBoxElements);

			return actContentELement;
		}

		/// <inheritdoc />
		public ElementRecognitionModel ConvertXmlAttachments(XElement attachmentsElement, List<MagicBoxElementRecognitionModel> magicBoxElementRecognitionModels)
		{
			var originalText = attachmentsElement.GetElementOriginalText();
			var guid = attachmentsElement.GetAttributeValue("id", "");

			var attachmentsElementTextModel = CreateElementRecognitionModel(LegalActElementType.Attachments, originalText, guid);

			// Each direct child of the attachments element is treated as one attachment. Its
			// children are added in this order: UnitValue, AttachmentMetric, AttachmentContent.
			var attachmentsElements = attachmentsElement.Elements();

			foreach(var attachmentElement in attachmentsElements)
			{
				var attachmentElementGuid = attachmentElement.GetAttributeValue("id", "");
				var attachmentElementOriginalText = attachmentElement.GetElementOriginalText();
				var attachmentElementTextModel = CreateElementRecognitionModel(LegalActElementType.Attachment, attachmentElementOriginalText, attachmentElementGuid);

				// A non-empty nr attribute becomes the attachment's UnitValue child.
				var attachmentElementNumber = attachmentElement.GetAttributeValue("nr", "");

				if(attachmentElementNumber.IsNotNullOrEmpty())
				{
					attachmentElementTextModel.RecognizedElements.Add(CreateElementRecognitionModel(LegalActElementType.UnitValue, attachmentElementNumber, string.Empty));
				}
				else
				{
					//jako załącznik może zostać zaznaczony kontener [obrazek-kontener|tabela-kontener] z numerem na główny element (np. [wyspa|wyspa-poziom-1] z atrybutem "nr")
					//dlatego należy szukać elementu z numerem w głównym elemencie, jeżeli załącznik nie ma przypisanego numeru
					var attachmentElementIslandElement = attachmentElement.FirstOrDefaultElementByName("wyspa");

					// The fallback takes the number from the first wyspa element, unless that
					// element has w-tresci="tak". An attachment with neither number gets no
					// UnitValue child.
					if(attachmentElementIslandElement.IsNotNull() && attachmentElementIslandElement.HasAttributeWithValue("w-tresci", "tak") == false)
					{
						attachmentElementNumber = attachmentElementIslandElement.GetAttributeValue("nr", "");

						if(attachmentElementNumber.IsNotNullOrEmpty())
						{
							attachmentElementTextModel.RecognizedElements.Add(CreateElementRecognitionModel(LegalActElementType.UnitValue, attachmentElementNumber, string.Empty));
						}
					}
				}

				// Only the first do-aktu child becomes the AttachmentMetric model.
				var actPartElement = attachmentElement.Elements().Where(x => x.Name.LocalName == "do-aktu").FirstOrDefault();

				if(actPartElement.IsNotNull())
				{
					var actPartElementGuid = actPartElement.GetAttributeValue("id", "");
					var actPartOriginalText = actPartElement.GetElementOriginalText();
					var actPartElementTextModel = CreateElementRecognitionModel(LegalActElementType.AttachmentMetric, actPartOriginalText, actPartElementGuid);

					attachmentElementTextModel.RecognizedElements.Add(actPartElementTextModel);
				}

				// All other children are copied under a temporary root as the attachment body; if
				// there are none, no AttachmentContent model is added.
				var contentElement = new XElement("root");
				contentElement.Add(attachmentElement.Elements().Where(x => x.Name.LocalName != "do-aktu").ToList());

				if(contentElement.Elements().Any())
				{
					var contentOriginalText = contentElement.GetElementOriginalText();
					var contentElementTextModel = CreateElementRecognitionModel(LegalActElementType.AttachmentContent, contentOriginalText, string.Empty);
					contentElementTextModel.RecognizedElements = CreateChildElementsRecognitionModels(contentElement);
					attachmentElementTextModel.RecognizedElements.Add(contentElementTextModel);
				}

				attachmentsElementTextModel.RecognizedElements.Add(attachmentElementTextModel);
			}
			
			// This runs once after the loop over the same attachment elements. Each id-bearing
			// attachment and each of its id-bearing descendants is appended to the shared list.
			var mageicBoxAttachmentsevement = GetMagicBoxRecognitionElements(attachmentsElements.ToList());

			magicBoxElementRecognitionModels.AddRange(mageicBoxAttachmentsevement);

			return attachmentsElementTextModel;
		}

		/// <summary>
		/// Pobranie wszystkich zaznaczonych elemntów, których tagi wymagają unikalnego guida (obslugiwane przez Magic Box)
		/// </summary>
		/// <param name="elements"></param>
		/// <returns></returns>
		private List<MagicBoxElementRecognitionModel> GetMagicBoxRecognitionElements(List<XElement> elements)
		{
			// The walk is depth-first, with each parent before its children. An element without an
			// id is not listed, but its children are still searched. Example: a section with an id
			// holding a span without one, which wraps an element with an id, yields [section,
			// inner element].
			var models = new List<MagicBoxElementRecognitionModel>();

			foreach(var element in elements)
			{
				var id = element.GetAttributeValue("id", "");

				if(id.IsNotNullOrEmpty())
				{
					var recognitionElement = new MagicBoxElementRecognitionModel()
					{
						ElementGuid = id,
						ElementName = element.Name.LocalName,
						Attributes = GetAttributesDictionary(element)
					};

					// Tables and akapit elements keep their whole XML markup, attributes and
					// children included, as a string.
					if(element.Name.LocalName == "tabela" || element.Name.LocalName == "tabela-word")
					{
						recognitionElement.TableContent = element.ToString();
					}

					if(element.HasName("akapit"))
					{
						recognitionElement.ParagraphTextContent = element.ToString();
					}

					models.Add(recognitionElement);

					var childRecognitionElements = GetMagicBoxRecognitionElements(element.Elements().ToList());

					models.AddRange(childRecognitionElements);

					//Przypisy bez footnote-referencji nie są możliwe do przetrawienia.
					if(childRecognitionElements.Any(x => x.ElementName == "przypis"))
					{
						if(childRecognitionElements.Any(x => x.Footnotes.Any()))
						{
							continue;
						}
					}
				}
				else
				{
					var childRecognitionElements = GetMagicBoxRecognitionElements(element.Elements().ToList());

					models.AddRange(childRecognitionElements);
				}
			}

			return models;
		}

		/// <summary>
		/// Pobranie kolekcji atrybutów z elementu
		/// </summary>
		/// <param name="element"></param>
		/// <returns></returns>
		private Dictionary<string, string> GetAttributesDictionary(XElement element)
		{
			// id is left out because it is already stored as ElementGuid, and keys use local names
			// only.
			var dictionary = new Dictionary<string, string>();

			foreach(var attribute in element.Attributes().ToList())
			{
				if(attribute.Name.LocalName != "id")
				{
					dictionary.Add(attribute.Name.LocalName, attribute.Value);
				}
			}

			return dictionary;
		}

		/// <summary>
		/// Pobiera collekcję zaznaczonych elementów
		/// </summary>
		/// <param name="parentElement"></param>
		/// <returns></returns>
		private List<ElementRecognitionModel> CreateChildElementsRecognitionModels(XElement parentElement)
		{
			// Builds the recognized children of one element from its direct child nodes, in
			// document order. Nested structure is handled by recursing into child elements.
			var models = new List<ElementRecognitionModel>();

			var nodeElementNumber = parentElement.GetAttributeValue("nr", "");
			
			// The number model comes first, but only if BaseXmlBuilder.GetCorrectNumber returns a
			// non-empty value; the raw nr value is what gets stored.
			if(BaseXmlBuilder.GetCorrectNumber(parentElement, nodeElementNumber).IsNotNullOrEmpty())
			{
				var numberElement = CreateElementRecognitionModel(LegalActElementType.UnitValue, nodeElementNumber, string.Empty);

				models.Add(numberElement);
			}

			var nodes = parentElement.Nodes();
			var actContentBuilder = new StringBuilder();
			var footnotesBuilder = new StringBuilder();
			// Text goes to actContentBuilder until the first structural child element appears.
			// After that, loose text and text elements collect in footnotesBuilder. Example:
			// "intro", <fragment>, <ust>, "tail" gives ParagraphText "intro…", the ust model, then
			// EndnotesContent "tail".
			var actContentIsBuilding = true;

			foreach(var node in nodes)
			{
				// Other node types, such as comments, contribute nothing.
				if(node.NodeType == XmlNodeType.Element || node.NodeType == XmlNodeType.Text)
				{
					var nodeOriginalText = BaseXmlBuilder.GetNodeOriginalText(node, true);

					if(node.NodeType == XmlNodeType.Text) // Wykrywamy i dodajemy elementy, które są bezpośrednio w nodzie i zawierają tekst (np. element) [Rodzaj aktu] [Uregulowanie szczegółowe]
					{
						if(actContentIsBuilding)
						{
							actContentBuilder.Append(nodeOriginalText);
						}
						else
						{
							footnotesBuilder.Append(nodeOriginalText);
						}
					}
					else if(node.NodeType == XmlNodeType.Element)
					{
						var nodeElement = (XElement)node;

						if(BaseXmlBuilder.IsTextElement(nodeElement)) // Dodajemy elementy, które zawierają tekst (np. element [fragment] lub [definiowane])
						{
							if(actContentIsBuilding)
							{
								actContentBuilder.Append(nodeOriginalText);
							}
							else
							{
								footnotesBuilder.Append(nodeOriginalText);
							}
						}
						else
						{
							// The switch to footnote text is permanent for the rest of this
							// element.
							actContentIsBuilding = false;

							// Pending text is flushed first, so its ParagraphText model precedes
							// the structural element's model.
							if(actContentBuilder.Length > 0) // wykrywamy sytuacje kiedy odwiłaniny tekst zawiera dodatkowe spany i wyodrębniamy je
							{
								var actContetElement = CreateElementRecognitionModel(LegalActElementType.ParagraphText, actContentBuilder.ToString(), string.Empty);

								models.Add(actContetElement);
								actContentBuilder.Clear();
							}



							// podpisy gets no model of its own; its children's models are added at
							// this level.
							if(nodeElement.Name.LocalName == "podpisy")
							{
								models.AddRange(CreateChildElementsRecognitionModels(nodeElement));
							}
							else
							{
								var type = ElementRecognitionModelHelper.GetRecognizedElementType(nodeElement);
								var guid = nodeElement.GetAttributeValue("id", string.Empty);
								var recognitionElement = CreateElementRecognitionModel(type, nodeOriginalText, guid);

								// Elements excluded by CanGetRecognizeChildern stay leaves holding
								// only their text.
								if(CanGetRecognizeChildern(nodeElement))
								{
									recognitionElement.RecognizedElements = CreateChildElementsRecognitionModels(nodeElement);
								}

								models.Add(recognitionElement);
							}
						}
					}
				}
			}

			// Text can still be pending here only if no structural element was met, because later
			// text goes to footnotesBuilder.
			if(actContentBuilder.Length > 0)
			{
				var actContetElement = CreateElementRecognitionModel(LegalActElementType.ParagraphText, actContentBuilder.ToString(), string.Empty);

				models.Add(actContetElement);

				actContentBuilder.Clear();
			}

			if(footnotesBuilder.Length > 0)
			{
				var footnotesContetElement = CreateElementRecognitionModel(LegalActElementType.EndnotesContent, footnotesBuilder.ToString(), string.Empty);

				models.Add(footnotesContetElement);

				footnotesBuilder.Clear();
			}

			return models;
		}

		private bool CanGetRecognizeChildern(XElement nodeElement)
		{
			// Signatures, akapit and tables are leaves: their text is kept whole and no nested
			// models are built.
			if(nodeElement.Name.LocalName == "podpis" || nodeElement.Name.LocalName == "akapit" || nodeElement.Name.LocalName == "tabela-word" || nodeElement.Name.LocalName == "tabela")
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Pobranie odwzorowania pełnego tekstu metryki
		/// </summary>
		/// <param name="metricElement"></param>
		/// <param name="recognizedElements">Wykryte elementy</param>
		/// <returns></returns>
		private string GetMetricOriginalText(XElement metricElement, List<ElementRecognitionModel> recognizedElements)
		{
			var metricText = new StringBuilder();

			// The text is built only when widoczny is "tak" or absent; any other value gives an
			// empty string and no recognized parts.
			if(metricElement.HasAttributeWithValue("widoczny", "tak") || metricElement.HasAttribute("widoczny") == false)
			{
				var actType = GetActType(metricElement);
				// Each appended part also becomes its own model. Example: type "ustawa" with numer
				// "5" gives "USTAWA NR 5", plus LegalActType "USTAWA" and LegalActNumber "5".
				metricText.Append(actType.ToUpper());

				var recognitionElement = CreateElementRecognitionModel(LegalActElementType.LegalActType, actType.ToUpper(), string.Empty);
				recognizedElements.Add(recognitionElement);

				var actNumber = metricElement.GetAttributeValue("numer", "");

				if(actNumber.IsNotNullOrEmpty())
				{
					metricText.Append(" NR ").Append(actNumber.ToUpper());

					recognitionElement = CreateElementRecognitionModel(LegalActElementType.LegalActNumber, actNumber.ToUpper(), string.Empty);
					recognizedElements.Add(recognitionElement);
				}

				var legislativeBody = GetLegislativeBody(metricElement);

				if(legislativeBody.IsNotNullOrEmpty())
				{
					metricText.Append("\n").Append(legislativeBody.ToUpper());

					recognitionElement = CreateElementRecognitionModel(LegalActElementType.LegislativeBody, legislativeBody.ToUpper(), string.Empty);
					recognizedElements.Add(recognitionElement);
				}

				var date = GetDate(metricElement);

				if(date.IsNotNullOrEmpty())
				{
					// The date keeps its case in the text but is upper-cased in its model.
					metricText.Append("\nz dnia ").Append(date).Append(" r.");

					recognitionElement = CreateElementRecognitionModel(LegalActElementType.LegalActDate, date.ToUpper(), string.Empty);
					recognizedElements.Add(recognitionElement);
				}

				// The title's text is used as found, with no case change.
				var actTypeOrTitleElement = metricElement.Elements().Where(x => x.Name.LocalName == "tytul").FirstOrDefault();

				if(actTypeOrTitleElement.IsNotNull())
				{
					var title = actTypeOrTitleElement.GetElementOriginalText();
					metricText.Append("\n").Append(title);

					recognitionElement = CreateElementRecognitionModel(LegalActElementType.LegalActTitle, title, string.Empty);
					recognizedElements.Add(recognitionElement);
				}
			}

			return metricText.ToString();
		}

		private string GetDate(XElement metricElement)
		{
			var dateTime = DateTime.MinValue;
			var dateAttribute = metricElement.GetAttributeValue("data", "");

			if(dateAttribute.IsNotNullOrEmpty())
			{
				// A value TryParse can't read leaves dateTime at DateTime.MinValue, and that value
				// is what gets formatted.
				DateTime.TryParse(dateAttribute, out dateTime);

				// TryParse turns a value marked Z into local time, and ToUniversalTime moves it
				// back, so the formatted day matches the written one.
				if(dateAttribute.Contains("Z"))
				{
					// Daty zapisane w formacie UTC są konwertowane na czas UTC
					dateTime = dateTime.ToUniversalTime();
				}

				return dateTime.GenitivePolishDateName();
			}

			return string.Empty;
		}

		private string GetActType(XElement metricElement)
		{
			//XML opisuje jednocześnie atrybutami: [nazwa] która jest wartoscią z listy i [opis-typu] która zawiera jej opis
			//Więc opis-typu zawiera piękniejszy zapis, a nazwa to troche skrócona i zepsuta wersja...

			var typeDescription = metricElement.GetAttributeValue("opis-typu", "");

			// opis-typu takes precedence; only if it is empty is nazwa mapped to a legal act type,
			// whose display name is then used.
			if(typeDescription.IsNullOrEmpty())
			{
				var typeName = metricElement.GetAttributeValue("nazwa", "");

				typeDescription = typeName.GetLegalActTypeByAttributeValue().GetDisplayName();
			}

			return typeDescription;
		}

		private string GetLegislativeBody(XElement metricElement)
		{
			string legislativeBody;
			// A child organ-wydajacy element takes precedence over the attribute of the same name.
			// With neither, the result is empty and the metric gets no LegislativeBody part.
			var legislativeBodyElement = metricElement.Elements().Where(x => x.Name.LocalName == "organ-wydajacy").FirstOrDefault();

			if(legislativeBodyElement.IsNotNull())
			{
				legislativeBody = legislativeBodyElement.GetElementOriginalText();
			}
			else
			{
				legislativeBody = metricElement.GetAttributeValue("organ-wydajacy", "");
			}

			return legislativeBody;
		}

		/// <summary>
		/// Utworzy obieky ElementRecognitionModel
		/// </summary>
		/// <param name="type"></param>
		/// <param name="originalText"></param>
		/// <param name="guid"></param>
		/// <param name="startIndex"></param>
		/// <param name="endIndex"></param>
		/// <returns></returns>
		private ElementRecognitionModel CreateElementRecognitionModel(LegalActElementType type, string originalText, string guid, int startIndex = 0, int endIndex = 0)
		{
			// startIndex and endIndex default to 0, so every model other than the metric has a
			// 0..0 range.
			return new ElementRecognitionModel()
			{
				ElementGuid = guid,
				ElementType = type,
				OriginalText = originalText,
				StartIndex = startIndex,
				EndIndex = endIndex,
			};
		}
	}
}
