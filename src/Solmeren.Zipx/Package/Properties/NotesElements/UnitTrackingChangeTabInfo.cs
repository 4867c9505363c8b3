/*
 * Holds the top-level unit nodes of the change report for one attachment. AttachmentId starts
 * empty rather than null.
 */
using System.Collections.Generic;

namespace Solmeren.Zipx.Package.Properties.NotesElements
{
	public class UnitTrackingChangeTabInfo : List<UnitTrackingChangeUnitInfo>
	{
		public string AttachmentId { get; set; } = string.Empty;

		public UnitTrackingChangeTabInfo()
		{
		}

		public UnitTrackingChangeTabInfo(int capacity) : base(capacity)
		{
		}

		public UnitTrackingChangeTabInfo(IEnumerable<UnitTrackingChangeUnitInfo> collection) : base(collection)
		{
		}
	}
}
