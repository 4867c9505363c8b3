/*
 * Plain mutable data holder with only auto-properties and no logic. It groups a fetched document's
 * identifying fields, its issuing body (as a LegislativeBody object plus an id and two name
 * forms), file names, signature details and an error message.
 */
using System;

namespace Solmeren.ePUAP.Models
{
    public class FetchMetric
    {
        public LegislativeBody CreatedBody { get; set; }
        public string RequestHash { get; set; }
        public string DocIdentifier { get; set; }
        public string DocNumber { get; set; }
        public string Subject { get; set; }
        public DateTime DocDate { get; set; }
        public int DocType { get; set; }
        public int BodyId { get; set; }
        public bool IsSigned { get; set; }
        public string LegislativeBodyNominative { get; set; }
        public string LegislativeBodyGenetive { get; set; }
        public string FileName { get; set; }
        public string OriginalFileName { get; set; }
        public string ErrorMessage { get; set; }
        public string SignerName { get; set; }
    }
}
