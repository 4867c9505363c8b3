/*
 * Describes two kinds of units from external legal sources, both named under the "external" prefix
 * and both with an empty ImportPreviousVersionXml. SolmerenSimilarLegalActUnit carries article and
 * base-act details of a similar act together with its related acts. BeltetoLegalActUnit locates a
 * unit from article down to double tiret, along with its status and editorial title.
 */
using Solmeren.Common;
using CommonShared.Enumerations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Solmeren.Zipx.Package.Properties.RelationsElements
{
	public class SolmerenSimilarLegalActUnit : ZipxXmlBase
	{
		public int ArticleId { get; set; }
		public int LegalActBaseId { get; set; }
		public string Publisher { get; set; }
		public string JournalName { get; set; }
		public string LegalActBaseTitle { get; set; }
		public string Symbol { get; set; }
		public string Url { get; set; }
		public int TotalCount { get; set; }
		public string ArticleNumber { get; set; }
		public SolmerenSimilarLegalActs LegalActs { get; set; }
		public SimilarLegalActUnitType Type { get; set; }

		public SolmerenSimilarLegalActUnit()
		{

		}

		protected override void ImportPreviousVersionXml(XElement xml)
		{
		}

		/// <summary>
		/// Element names for this unit are resolved under the "external" prefix, shared with
		/// BeltetoLegalActUnit.
		/// </summary>
		protected override XName N(string localName)
		{
			return Get(localName, "external");
		}

		/// <summary>
		/// Keeps the acts that have at least one relation of type Amended, WasElectedAs, Dismissed
		/// or Issued, then merges their Relations. The selector passes each act's whole Relations,
		/// so a matching act's relations of other types are not filtered out here.
		/// </summary>
		public IEnumerable<SolmerenSimilarLegalActRelation> GetDecisions()
		{
			return LegalActs.Where(x => x.Relations.IsNotNull() && x.Relations.Where(y => y.RelationType == LegalActRelationType.Amended ||
				y.RelationType == LegalActRelationType.WasElectedAs ||
				y.RelationType == LegalActRelationType.Dismissed ||
				y.RelationType == LegalActRelationType.Issued).Count() > 0 ).MergeResults(t => t.Relations);
		}
	}

	public class BeltetoLegalActUnit : ZipxXmlBase
	{
		public string Identifier { get; set; }

		public LegalActUnitStatus Status { get; set; }

		public string StatusDetails { get; set; }

		public string EditorialTitle { get; set; }

		public string ArticleUnit { get; set; }

		public string ParagraphUnit { get; set; }

		public string SubParagraphUnit { get; set; }

		public string PointUnit { get; set; }

		public string LetterUnit { get; set; }

		public string TiretUnit { get; set; }

		public string DoubleTiretUnit { get; set; }

		public bool IsCommonPart { get; set; }

		public bool FromRange { get; set; }

		public BeltetoLegalActUnit()
		{

		}

		protected override void ImportPreviousVersionXml(XElement xml)
		{
		}

		protected override XName N(string localName)
		{
			return Get(localName, "external");
		}
	}
}
