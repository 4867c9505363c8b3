using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using CommonShared.Extensions;

namespace Solmeren.Zipx.Package.Properties.MarkElements
{
	public partial class Mark
	{
		/// <summary>
		/// Takes the header ("metryka") of the act's XML as the Word add-in writes it: kind, number,
		/// date, issuing body and title. When the body is one of the configured authors (by either of
		/// its names), that author stands as the act's body. A missing header changes nothing.
		/// </summary>
		public void LoadFromLegalActMarkXml(XElement mark, List<MarkLegislativeBody> authors)
		{
			if (mark.IsNull())
				return;

			SetLegalActMark(mark);

			var body = mark.Attribute("organ-wydajacy").Value();
			var author = (authors ?? new List<MarkLegislativeBody>()).FirstOrDefault(x =>
				string.Equals(x.Genetive, body, StringComparison.OrdinalIgnoreCase) || string.Equals(x.Nominative, body, StringComparison.OrdinalIgnoreCase));
			if (author.IsNotNull())
			{
				FullTitle.LegislativeBodies.Clear();
				FullTitle.LegislativeBodies.Add(author);
			}
		}
	}
}
