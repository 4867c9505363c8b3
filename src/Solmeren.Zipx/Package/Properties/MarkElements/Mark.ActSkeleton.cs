using System;
using System.Linq;
using System.Xml.Linq;
using CommonShared.Extensions;
using Solmeren.Common.LegalActXml;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx.Package.RootElements.Common;

namespace Solmeren.Zipx.Package.Properties.MarkElements
{
	public partial class Mark
	{
		/// <summary>
		/// The act skeleton for this mark: the root element named after the act type, with the
		/// mark's id and status, and the "metryka" header as its first child. With namespaces the
		/// root also declares the "a" prefix that the signing XPath filters use.
		/// </summary>
		private XElement getEmptyLegalAct(bool withNamespaces)
		{
			var root = new XElement(NamespaceHelper.N(FullTitle.Type.GetElementName()),
				new XAttribute("widoczny", FullTitle.Visible ? VisibilityAttribute.GetValue(BooleanValues.True) : VisibilityAttribute.GetValue(BooleanValues.False)),
				new XAttribute("status", Status.GetDescription()),
				new XAttribute("uchylony", BooleanValues.False.GetDescription()),
				new XAttribute("id", Id.IsNotNullOrEmpty() ? Id : string.Empty.GenerateId()));

			if (withNamespaces)
			{
				root.Add(new XAttribute(XNamespace.Xmlns + "a", NamespaceHelper.EDAP_NAMESPACE));
			}

			root.Add(GetMarkXml());
			return root;
		}

		/// <summary>
		/// Reads the "tytul" element of a header back into the title: the plain text with "nl"
		/// elements as line breaks, and the element itself as the formatted title.
		/// </summary>
		private void setXmlTitle(XElement title)
		{
			if (title.IsNull())
			{
				FullTitle.Title = string.Empty;
				return;
			}

			FullTitle.Title = string.Concat(title.Nodes().Select(x =>
				x is XText text ? text.Value :
				x is XElement element ? (element.Name.LocalName == "nl" ? "\r\n" : element.Value) : string.Empty));

			if (FullTitle.TitleXml.IsNull())
			{
				FullTitle.TitleXml = new UnitXml();
			}
			FullTitle.TitleXml.Xml = new XElement(title);
		}
	}
}
