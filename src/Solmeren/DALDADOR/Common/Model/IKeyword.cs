/*
 * A keyword identified by Guid, optionally under a parent, serializable to XML.
 */
using System;
using System.Xml.Linq;
using DALDADOR.Common.Enumerations;

namespace DALDADOR.Common.Model
{
	public interface IKeyword
	{
		Guid Guid { get; }
		Guid? ParentGuid { get; }
		string Name { get; set; }
		KeywordType Type { get; set; }
		XElement ToXml();
	}
}
