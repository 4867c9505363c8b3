/*
 * An editable set of legal act fields that produces a LegalActMetadata on demand; each
 * GetLegalActMetadata call builds a new snapshot of the current values.
 */
using System;
using VELVENEX.Editor.Plugins.Core.API;
using VELVENEX.Editor.Plugins.Core;

namespace GALRIZO.BestiaPlugin.Model.ZipxXML
{
    public  class LegalActMetric : ILegalActMetric
    {
        public LegalActMetric()
        {
            // Each instance gets a fresh GUID string as its ID, and the title and number start
            // empty rather than null.
            this.ID = Guid.NewGuid().ToString();
            this.Title= string.Empty;
            this.ActNumber = string.Empty;
        }
        public string ID { get; set; }
        public string ActNumber { get; set; }
        public DateTime FileDate { get; set; }

        public DateTime LegalActDate { get ; set ; }
        public string Title { get; set; }
        public ILegalActAuthor LegalActAutor { get; set; }
        public LegalActType ActType { get; set; }

        public ILegalActMetadata GetLegalActMetadata()
        {
            return new LegalActMetadata(this);
        }
    }

}
