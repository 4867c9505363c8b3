/*
 * Carries the legal act data passed to the metric forms. The constructor defaults to a uchwala act
 * with an empty title, author and number, dated with the local time at construction. Authors and
 * AuthorInputType keep their type defaults.
 */
using System;
using System.Collections.Generic;
using VELVENEX.Editor.Plugins.Core.API;
using GALRIZO.BestiaPlugin.Model;

namespace GALRIZO.BestiaPlugin.Forms
{
    public class MetricFormsDataArg : IMetricFormsDataArgs
    {
        public LegalActType LegalActType { get; set; }
        public string LegalActTitle{ get; set; }             
        public IEnumerable<ILegalActAuthor> Authors {get; set;}

        public AuthorInputType AuthorInputType { get; set; }
        public string Author { get; set; }
        public DateTime LegalActDate { get; set; }
        public string LegalActNumber { get; set; }

        public MetricFormsDataArg()
        {
            this.LegalActType = LegalActType.uchwala;
            this.LegalActTitle = string.Empty;
            this.Author = string.Empty;
            this.LegalActDate = DateTime.Now;
            this.LegalActNumber = string.Empty;
        }
     

    }
}
