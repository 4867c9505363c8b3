/*
 * Generic base for the XML-backed sections of a legal act mark. The constructor takes this
 * section's element from the act's BaseXml as the original and sets Xml from its Clone. Load then
 * fills the subclass properties through Parse, or through SetDefault when Xml is null.
 * GetModifications compares Xml with BaseXml over the elements named by ElementName attributes on
 * T's properties, yielding one modification per added, removed or changed value. The GetString,
 * GetInt, GetDate and GetBool helpers map missing elements to empty, null or false.
 */
using DALDADOR.Common.Base;
using CommonShared.Attributes;
using CommonShared.Extensions;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace DALDADOR.Common.LegalActs.LegalActSections
{
	/// <summary>
	/// T must be the deriving section type itself, since GetElementsName reflects over T's
	/// properties.
	/// </summary>
	public abstract class LegalActSectionBase<T> : XmlFileBase, ILegalActSectionBase
	{
		public LegalActSection Section { get; private set; }

		internal LegalActMark LegalActMark { get; private set; }

		/// <summary>
		/// True when there is no XML, and also for a root with no children, e.g. &lt;mark/&gt;.
		/// </summary>
		public bool IsEmpty
		{
			get { return this.Xml == null || this.Xml.Elements().Count() == 0; }
		}

		public XElement BaseXml { get; private set; }

		/// <summary>
		/// legalActMark must not be null. When the act has no BaseXml, Xml and BaseXml both stay
		/// null and Load applies SetDefault.
		/// </summary>
		internal LegalActSectionBase(LegalActMark legalActMark, LegalActSection section)
		{
			this.Section = section;

			if (legalActMark.BaseXml != null)
			{
				this.BaseXml = legalActMark.BaseXml.Element(this.Section.GetElementName());
				this.Xml = this.BaseXml.Clone();
			}

			this.LegalActMark = legalActMark;
			this.Load();
		}

		/// <summary>
		/// BaseXml is kept, so GetModifications afterwards reports each non-empty original value as
		/// deleted.
		/// </summary>
		public void Remove()
		{
			this.Xml = null;
			this.Load();
		}

		protected void Load()
		{
			if (this.Xml != null)
			{
				this.Parse();
			}
			else
			{
				this.SetDefault();
			}
		}

		/// <summary>
		/// Reads this.Xml, which must not be null; a missing element or id attribute gives null.
		/// </summary>
		protected int? GetAttributeId(string name)
		{
			if (this.Xml.Element(name) == null)
			{
				return null;
			}
			else if (this.Xml.Element(name).Attribute("id") == null)
			{
				return null;
			}
			return this.Xml.Element(name).Attribute("id").Value.ToInt();
		}
		protected int? GetAttributeId(XElement xml, string name)
		{
			if (xml == null)
			{
				return null;
			}
			else if (xml.Element(name) == null)
			{
				return null;
			}
			else if (xml.Element(name).Attribute("id") == null)
			{
				return null;
			}
			return xml.Element(name).Attribute("id").Value.ToInt();
		}
		protected int? GetInt(string name)
		{
			return this.GetInt(this.Xml, name);
		}

		/// <summary>
		/// Unlike the two-argument overload this one trims, so " 12 " reads as "12".
		/// </summary>
		protected string GetString(string name)
		{
			return GetString(this.Xml, name).Trim();
		}

		protected DateTime? GetDate(string name)
		{
			return this.GetDate(this.Xml, name);
		}
		/// <summary>
		/// xml must not be null; a missing element gives null.
		/// </summary>
		protected int? GetInt(XElement xml, string name)
		{
			if (xml.Element(name) == null)
			{
				return null;
			}
			return xml.Element(name).Value.ToInt();
		}

		protected string GetString(XElement xml, string name)
		{
			if (xml == null)
				return string.Empty;
			if (xml.Element(name) == null)
			{
				return string.Empty;
			}
			return xml.Element(name).Value;
		}

		protected DateTime? GetDate(XElement xml, string name)
		{
			if (xml.Element(name) == null)
			{
				return null;
			}
			// Parses with the Polish culture, whose yyyy-MM-dd form the sections write, so the
			// machine's culture and calendar do not change the date; an empty or malformed date
			// element throws here.
			return DateTime.Parse(xml.Element(name).Value, CultureInfo.GetCultureInfo("pl-PL"));
		}

		protected bool GetBool(string name)
		{
			return GetBool(this.Xml, name);
		}

		protected bool GetBool(XElement xml, string name)
		{
			if (xml.Element(name) == null)
			{
				return false;
			}
			return xml.Element(name).Value.ToBool();
		}

		/// <summary>
		/// Lists the element names from the ElementName attributes on T's public properties, each
		/// name once, so a property without that attribute is left out of every change report.
		/// </summary>
		private IEnumerable<string> GetElementsName()
		{
			PropertyInfo[] properties = typeof(T).GetProperties();
			foreach (string elementName in properties.Select(x => x.GetElementName()).Distinct())
			{
				if (!string.IsNullOrEmpty(elementName))
				{
					yield return elementName;
				}
			}
		}

		/// <summary>
		/// Only Xml means a new section, only BaseXml a deleted one, both a field-by-field diff,
		/// and neither an empty list.
		/// </summary>
		internal virtual IEnumerable<LegalActMarkModification> GetModifications()
		{
			if (this.BaseXml == null && this.Xml != null)
			{
				return this.SetNewSection(this.Xml);
			}
			if (this.Xml == null && this.BaseXml != null)
			{
				return this.SetDeletedSection(this.BaseXml);
			}
			if (this.Xml != null && this.BaseXml != null)
			{
				return this.GetDiffer(this.BaseXml, this.Xml);
			}
			return new List<LegalActMarkModification>();
		}

		/// <summary>
		/// A field is reported only when the values differ and at least one is non-empty; number
		/// "5" changed to "6" yields one modification with old "5" and new "6". Results are lazy
		/// and are computed only when enumerated.
		/// </summary>
		protected virtual IEnumerable<LegalActMarkModification> GetDiffer(XElement currentXml, XElement changerXml)
		{
			foreach (var attrName in this.GetElementsName())
			{
				var oldValue = GetValue(currentXml, attrName);

				var newValue = GetValue(changerXml, attrName);

				if (!string.IsNullOrEmpty(oldValue) || !string.IsNullOrEmpty(newValue))
				{
					if (oldValue != newValue)
					{
						yield return new LegalActMarkModification(this.Section, attrName, this.GetPropertyName(attrName), oldValue, newValue);
					}
				}
			}
		}

		/// <summary>
		/// Each tracked element with non-empty text yields its value as old and an empty new value;
		/// SetNewSection below does the same with the two sides swapped.
		/// </summary>
		protected virtual IEnumerable<LegalActMarkModification> SetDeletedSection(XElement xml)
		{
			foreach (var attrName in this.GetElementsName())
			{
				var xmlElement = xml.Element(attrName);
				if (xmlElement != null)
				{
					var value = xmlElement.Value();
					if (!string.IsNullOrEmpty(value))
					{
						yield return new LegalActMarkModification(this.Section, attrName, this.GetPropertyName(attrName), value, string.Empty);
					}
				}
			}
		}

		protected virtual IEnumerable<LegalActMarkModification> SetNewSection(XElement xml)
		{
			foreach (string attrName in this.GetElementsName())
			{
				var xmlElement = xml.Element(attrName);
				if (xmlElement != null)
				{
					var value = xmlElement.Value();
					if (!string.IsNullOrEmpty(value))
					{
						yield return new LegalActMarkModification(this.Section, attrName, this.GetPropertyName(attrName), string.Empty, value);
					}
				}
			}
		}

		protected LegalActMarkModification CreateNewPropertyModification(string name, string value)
		{
			return new LegalActMarkModification(this.Section, name, this.GetPropertyName(name), string.Empty, value);
		}

		protected LegalActMarkModification CreateDeleteProprtyModification(string name, string value)
		{
			return new LegalActMarkModification(this.Section, name, this.GetPropertyName(name), value, string.Empty);
		}

		protected LegalActMarkModification CreateProprtyModification(string name, string oldValue, string newValue)
		{
			return new LegalActMarkModification(this.Section, name, this.GetPropertyName(name), oldValue, newValue);
		}

		protected abstract void SetDefault();


		protected abstract void Parse();

		/// <summary>
		/// Missing elements compare as empty strings.
		/// </summary>
		protected virtual string GetValue(XElement xml, string name)
		{
			XElement xmlElement = xml.Element(name);
			if (xmlElement != null)
			{
				return xmlElement.Value();
			}
			return string.Empty;
		}

		protected abstract string GetPropertyName(string name);
	}
}
