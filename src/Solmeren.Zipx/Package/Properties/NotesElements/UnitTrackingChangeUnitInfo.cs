/*
 * A node of the change report tree. It is itself the list of its child nodes, holds the tracked
 * changes filed directly at its unit, and links back to its Parent. ToString renders the unit
 * label as used in an amending act, and GetFullNumber joins the labels of all ancestors.
 */
using System;
using System.Collections.Generic;
using Solmeren.Common.Extensions;
using Solmeren.Common.LegalActXml.Enumerations;
using CommonShared.Extensions;

namespace Solmeren.Zipx.Package.Properties.NotesElements
{
	public class UnitTrackingChangeUnitInfo : List<UnitTrackingChangeUnitInfo>
	{
		public RedactionalUnit Unit { get; set; }
		public string UnitNumber { get; set; }
		public List<UnitTrackingChange> Changes { get; private set; }
		public UnitTrackingChangeUnitInfo Parent { get; set; }

		public UnitTrackingChangeUnitInfo()
		{
			Changes = new List<UnitTrackingChange>();
		}

		public UnitTrackingChangeUnitInfo(int capacity) : base(capacity)
		{
			Changes = new List<UnitTrackingChange>();
		}

		public UnitTrackingChangeUnitInfo(IEnumerable<UnitTrackingChangeUnitInfo> collection) : base(collection)
		{
			Changes = new List<UnitTrackingChange>();
		}

		public override string ToString()
		{
			// The default label is the unit's description plus a space. The two checks below may
			// replace it, and their unit sets do not overlap, so at most one of them applies.
			var unitName = Unit.GetDescription() + " ";
			var numberFormat = Unit.GetNumberFormat();
			//format punktu w liście aktu zmieniającego jest uniwersalny - druga litera wielka abcd)
			if (Unit == RedactionalUnit.Subpoint || Unit == RedactionalUnit.Point ||
			    Unit == RedactionalUnit.Action || Unit == RedactionalUnit.DetailsCategory ||
			    Unit == RedactionalUnit.Listing || Unit == RedactionalUnit.ListingPoint ||
			    Unit == RedactionalUnit.ListingAction)
			{
				//Akt zmieniający nie zawsze używa nazwy w liczbie pojedyńczej (np. "punkt" to "pkt")
				if (numberFormat.IsNotNull() && numberFormat.HasAmendmentShortName)
				{
					// The short name replaces the whole label with no space added, so the number
					// follows it directly unless the short name itself ends in a space.
					unitName = numberFormat.AmendmentShortName;
				}
			}

			//Jaki format ma użyć jednostka redakcyjna (inaczej) dla aktu zmieniającego
			if (numberFormat.IsNotNull() && numberFormat.HasAmendmentName)
			{
				if (Unit == RedactionalUnit.Section || Unit == RedactionalUnit.SectionPoint ||
				    Unit == RedactionalUnit.SectionAction || Unit == RedactionalUnit.SectionDetailsCategory)
				{
					//Te jednostki redakcyjne zachowują nazwę+spacja tylko
					unitName = numberFormat.AmendmentName + " ";
				}
			}

			unitName += UnitNumber;
			return unitName;
		}

		public string GetFullNumber()
		{
			var numberName = ToString().Trim();
			// Recurses up the Parent chain. If the parent renders "P 3" and this node renders "Q
			// a", the result is "P 3 Q a". A node without a Parent returns only its own trimmed
			// label.
			if (Parent.IsNotNull())
				numberName = Parent.GetFullNumber().Trim() + " " + numberName;
			return numberName;
		}
	}
}
