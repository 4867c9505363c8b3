/*
 * Extends the document detail switches with settings for file processing: whether to skip Aspose,
 * the ARLB service URL, whether to call ARLB for relations, whether relations are gathered outside
 * the act section, and the prefixes recognized text must start with. Most constructors pass the
 * detail switches on to a base constructor and then store the URL and the Aspose switch. Which
 * base constructor is used depends on the overload. Those with only legal basis and relations use
 * the two-argument base, which turns metric on together with relations. PrefixesToIgnore is set
 * only through SetPrefixes or the property.
 */
using System.Collections.Generic;
using System.Linq;

namespace Solmeren.Recognition.Shared.Models.Config
{
    public class FileDetailsConfigModel : DocumentDetailsConfigModel
    {
        public bool DontUseAspose { get; set; }

        public string ARLBServiceUrl { get; set; }

        /// <summary>
        /// This switch starts as true, while every other switch here starts as false.
        /// </summary>
        public bool CallARLBForRelations { get; set; } = true;

        /// <summary>
        /// Get relations not only for "Proces regulacyjny" section
        /// </summary>
        public bool GetRelationsWithoutAct { get; set; }

        /// <summary>
        /// List of signs from which every recognized text must start 
        /// </summary>
        public List<string> PrefixesToIgnore { get; set; }

        /// <summary>
        /// Metric alone is set; legal basis and relations stay off, so GetAll is false only when
        /// getMetric is true.
        /// </summary>
        public FileDetailsConfigModel(bool getMetric)
            : base(getMetric, false, false)
        {
        }

        /// <summary>
        /// Goes through the two-argument base constructor, so getRelations true also sets
        /// GetMetric.
        /// </summary>
        public FileDetailsConfigModel(bool getLegalBasis, bool getRelations)
            : base(getLegalBasis, getRelations)
        {
        }

        public FileDetailsConfigModel(bool getLegalBasis, bool getRelations, bool dontUseAspose)
            : base(getLegalBasis, getRelations)
        {
            DontUseAspose = dontUseAspose;
        }

        /// <summary>
        /// With the URL first, the two-argument base is used and metric follows relations; the
        /// overload with the URL last takes metric explicitly instead.
        /// </summary>
        public FileDetailsConfigModel(string aRLBServiceUrl, bool getLegalBasis, bool getRelations)
            : base(getLegalBasis, getRelations)
        {
            ARLBServiceUrl = aRLBServiceUrl;
        }

        public FileDetailsConfigModel(bool getMetric, bool getLegalBasis, bool getRelations, string aRLBServiceUrl)
            : base(getMetric, getLegalBasis, getRelations)
        {
            ARLBServiceUrl = aRLBServiceUrl;
        }

        /// <summary>
        /// No base arguments are passed, so every detail switch stays false and GetAll is true.
        /// </summary>
        public FileDetailsConfigModel(string aRLBServiceUrl, bool dontUseAspose)
        {
            ARLBServiceUrl = aRLBServiceUrl;
            DontUseAspose = dontUseAspose;
        }

        public FileDetailsConfigModel(string aRLBServiceUrl, bool getLegalBasis, bool getRelations, bool dontUseAspose)
            : base(getLegalBasis, getRelations)
        {
            ARLBServiceUrl = aRLBServiceUrl;
            DontUseAspose = dontUseAspose;
        }

        public FileDetailsConfigModel(bool getMetric, bool getLegalBasis, bool getRelations, string aRLBServiceUrl, bool dontUseAspose)
            : base(getMetric, getLegalBasis, getRelations)
        {
            ARLBServiceUrl = aRLBServiceUrl;
            DontUseAspose = dontUseAspose;
        }

        public FileDetailsConfigModel(bool getMetric, bool getLegalBasis, bool getRelations, bool getEntryIntoForce, string aRLBServiceUrl, bool dontUseAspose)
            : base(getMetric, getLegalBasis, getRelations, getEntryIntoForce)
        {
            ARLBServiceUrl = aRLBServiceUrl;
            DontUseAspose = dontUseAspose;
        }

        public FileDetailsConfigModel(bool getMetric, bool getLegalBasis, bool getRelations, bool getEntryIntoForce, string aRLBServiceUrl, bool dontUseAspose, bool getRelationsWithoutAct)
            : base(getMetric, getLegalBasis, getRelations, getEntryIntoForce)
        {
            ARLBServiceUrl = aRLBServiceUrl;
            DontUseAspose = dontUseAspose;
            GetRelationsWithoutAct = getRelationsWithoutAct;
        }
        /// <summary>
        /// Stores the given list reference itself, so later changes to that list are seen here;
        /// passing null clears the prefixes.
        /// </summary>
        public void SetPrefixes(List<string> prefixes)
        {
            PrefixesToIgnore = prefixes;
        }
    }
}
