/*
 * Top level of the change report: the attachment groups of one named version and the acceptances
 * recorded for it. Every constructor starts DocumentAcceptances as an empty list, and
 * GetReportData replaces it when acceptances exist.
 */
using System.Collections.Generic;

namespace Solmeren.Zipx.Package.Properties.NotesElements
{
	public class UnitTrackingChangeVersion : List<UnitTrackingChangeTabInfo>
	{
		public string VersionName { get; set; } = "Wersja 1";
		public List<DocumentAcceptance> DocumentAcceptances { get; set; }

		public UnitTrackingChangeVersion()
		{
			DocumentAcceptances = new List<DocumentAcceptance>();
		}

		public UnitTrackingChangeVersion(int capacity) : base(capacity)
		{
			DocumentAcceptances = new List<DocumentAcceptance>();
		}

		public UnitTrackingChangeVersion(IEnumerable<UnitTrackingChangeTabInfo> collection) : base(collection)
		{
			DocumentAcceptances = new List<DocumentAcceptance>();
		}
	}
}
