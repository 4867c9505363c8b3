/*
 * A read-only snapshot of a legal act's metadata, taken from an ILegalActMetric at construction.
 * Type, date, title, number and a one-item author list are copied at that point, so later
 * reassignments on the metric do not show here. Status, IsSigned and IsFrozen return fixed values.
 */
using VELVENEX.Editor.Plugins.Core;
using VELVENEX.Editor.Plugins.Core.API;
using System;
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.Model.ZipxXML
{
    public class LegalActMetadata : ILegalActMetadata
    {
        private string type = default;
        private IEnumerable<ILegalActAuthor> authors = default(IEnumerable<ILegalActAuthor>);
        private DateTime date = default;
        private string number = default;
        private string title = default;
        public string Type { get => type; }
        public IEnumerable<ILegalActAuthor> Authors { get => authors; }
        public DateTime Date { get => date; }
        public string Number { get => number;}
        public string Status { get => "projek"; }
        public string Title { get => title; }
        public bool IsSigned { get => false; }
        public bool IsFrozen { get => false; }
        public LegalActMetadata(ILegalActMetric metric)
        {
            // The act type is stored as its enum name text.
            this.type = metric.ActType.ToString();
            this.date = metric.LegalActDate;
            // The author list always has exactly one entry, the metric's author, even when that
            // author is null.
            this.authors = new List<ILegalActAuthor>() { metric.LegalActAutor } ;
            this.title = metric.Title;
            this.number = metric.ActNumber;
            
        }

        public string TypeText => string.Empty;
                  
    }
}
