/*
 * Carries the data of one related article, plus an HTML string kept apart from the public
 * properties; XML element names are built by Get with "external".
 */
using System;
using System.Xml.Linq;

namespace Solmeren.Zipx.Package.Properties.RelationsElements
{
    [Obsolete]
    internal sealed class MeltazaRelationArticle
        : ZipxXmlBase
    {
        /// <summary>
        /// Starts as TEXT, so an article whose type is never set reads as a text unit.
        /// </summary>
        public CommonShared.Enumerations.LegalActUnitType Type { get; set; } = CommonShared.Enumerations.LegalActUnitType.TEXT;
        public string Article { get; set; }
        public string ArticleStatus { get; set; }
        public int BeltetoSolmerenId { get; set; }
        public string EditorialTitle { get; set; }
        public string OrginalArticleText { get; set; }
        /// <summary>
        /// Starts empty so GetHtml returns an empty string, not null, before any SetHtml call; only
        /// the two methods below reach it.
        /// </summary>
        private string Html = string.Empty;
        public MeltazaRelationArticle()
        {

        }
        public void SetHtml(string html)
        {
            this.Html = html;
        }
        public string GetHtml()
        {
            return Html;
        }
        #region inheritance
        protected override void ImportPreviousVersionXml(XElement xml)
        {

        }

        protected override XName N(string localName)
        {
            return this.Get(localName, "external");
        }
        #endregion
    }
}
