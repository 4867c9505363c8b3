/*
 * Flat record for one tracked change and its status decision. Text fields start as empty strings
 * and dates as DateTime.MinValue, so a fresh instance holds no nulls.
 */
using System;
using Solmeren.Common.LegalActXml.Enumerations;

namespace Solmeren.Zipx.Package.Properties.NotesElements
{
	public class UnitTrackingChangeInfo
	{
		public UnitTrackingChangeStatus Status { get; set; }
		public string RtfText { get; set; } = string.Empty;
		public string AuthorKey { get; set; } = string.Empty;
		public string RemoveChangeUser { get; set; } = string.Empty;
		public DateTime Date { get; set; } = DateTime.MinValue;
		public string StatusAuthor { get; set; } = string.Empty;
		public DateTime StatusDate { get; set; } = DateTime.MinValue;
		public string StatusDescription { get; set; } = string.Empty;
	}
}
