/*
 * Splits an act's XML root into its top-level parts, hands each part to the conversion service and
 * gathers the results in one XmlToMagicBoxRecognitionModel. The metric, legal basis, remaining
 * content and attachments are looked up among the root's direct children. They are added to
 * ElementRecognitionModels in that fixed order, whatever their order in the document. Content and
 * attachment conversion both append to one shared Magic Box list, which is stored on the result at
 * the end. The metric-only variant leaves that list empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Recognition.Shared.Models;
using Solmeren.Recognition.Shared.Models.MagicBox;
using MagicBox.MagicBoxRecognitionModelConverter.Interfaces;
using MagicBox.MagicBoxRecognitionModelConverter.Models;
using MagicBox.MagicBoxRecognitionModelConverter.Services;

namespace MagicBox.MagicBoxRecognitionModelConverter
{
	/// <inheritdoc />
	public class MagicBoxRecognitionModelConverterController : IMagicBoxRecognitionModelConverterController
	{
		private IXmlToMagicBoxRecognitionModelService _xmlToMagicBoxRecognitionModelService;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="xmlToMagicBoxRecognitionModelService"></param>
		public MagicBoxRecognitionModelConverterController(IXmlToMagicBoxRecognitionModelService xmlToMagicBoxRecognitionModelService)
		{
			_xmlToMagicBoxRecognitionModelService = xmlToMagicBoxRecognitionModelService;

			// A null service argument falls back to a new XmlToMagicBoxRecognitionModelService, so
			// the field is set before any conversion runs.
			if(_xmlToMagicBoxRecognitionModelService.IsNull())
			{
				_xmlToMagicBoxRecognitionModelService = new XmlToMagicBoxRecognitionModelService();
			}
		}

		/// <inheritdoc />
		public XmlToMagicBoxRecognitionModel ConvertXmlToMagixBoxRecognitionModel(XElement actXml)
		{
			var model = new XmlToMagicBoxRecognitionModel();
			var magicBoxElementRecognitionModels = new List<MagicBoxElementRecognitionModel>();

			// Only direct children are searched, and only the first metryka or metryczka is
			// converted; with none, the result simply has no metric entry.
			var metric = actXml.Elements().Where(x => x.HasName("metryka") || x.HasName("metryczka")).FirstOrDefault();

			if(metric.IsNotNull())
			{
				var metricModel = _xmlToMagicBoxRecognitionModelService.ConvertXmlMetric(metric);

				model.ElementRecognitionModels.Add(metricModel);
			}

			var legalBasis = actXml.Elements().Where(x => x.Name.LocalName == "podstawa-prawna").FirstOrDefault();

			if(legalBasis.IsNotNull())
			{
				var legalBasisModel = _xmlToMagicBoxRecognitionModelService.ConvertXmlLegalBasis(legalBasis);

				model.ElementRecognitionModels.Add(legalBasisModel);
			}

			// Content is every direct child except the metric, legal basis, footnote content,
			// attachments and Signature, kept in document order; if none remain, no ActContent
			// entry is added.
			var actContentElements = actXml.Elements().Where(x => !x.HasName("metryka") && !x.HasName("metryczka") && !x.HasName("podstawa-prawna") && !x.HasName("tresc-przypisow") && !x.HasName("zalaczniki") && !x.HasName("Signature")).ToList();

			if(actContentElements.Any())
			{
				// The shared list is filled in place, so content entries come before the
				// attachment entries added later.
				var actContent = _xmlToMagicBoxRecognitionModelService.ConvertXmlActContent(actContentElements, magicBoxElementRecognitionModels);

				model.ElementRecognitionModels.Add(actContent);
			}

			var attachments = actXml.Elements().Where(x => x.Name.LocalName == "zalaczniki").FirstOrDefault();

			if(attachments.IsNotNull())
			{
				var attachmentsModel = _xmlToMagicBoxRecognitionModelService.ConvertXmlAttachments(attachments, magicBoxElementRecognitionModels);

				model.ElementRecognitionModels.Add(attachmentsModel);
			}			

			model.MagicBoxElementRecognitionModels = magicBoxElementRecognitionModels;

			return model;
		}

		/// <inheritdoc />
		public XmlToMagicBoxRecognitionModel ConvertXmlMetricToMagixBoxRecognitionModel(XElement actXml)
		{
			var model = new XmlToMagicBoxRecognitionModel();
			var magicBoxElementRecognitionModels = new List<MagicBoxElementRecognitionModel>();

			// Same lookup as the full conversion, but nothing else is read, so
			// MagicBoxElementRecognitionModels stays empty.
			var metric = actXml.Elements().Where(x => x.HasName("metryka") || x.HasName("metryczka")).FirstOrDefault();

			if(metric.IsNotNull())
			{
				var metricModel = _xmlToMagicBoxRecognitionModelService.ConvertXmlMetric(metric);

				model.ElementRecognitionModels.Add(metricModel);
			}

			model.MagicBoxElementRecognitionModels = magicBoxElementRecognitionModels;

			return model;
		}

		/// <inheritdoc />
		public XElement ConvertMagixBoxRecognitionModelToXml(XmlToMagicBoxRecognitionModel magicBoxModel)
		{
			return new XElement("root");
		}
	}
}
