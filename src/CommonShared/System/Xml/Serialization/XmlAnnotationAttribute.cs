/*
 * Attribute that attaches a free-text annotation to a class, enum or property. The parameterless
 * constructor leaves Annotation null.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace System.Xml.Serialization {
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Enum | AttributeTargets.Property)]
	public class XmlAnnotationAttribute : Attribute {
		public string Annotation { get; set; }

		public XmlAnnotationAttribute() { }

		public XmlAnnotationAttribute(string annotation) : this() { Annotation = annotation; }
	}

}
