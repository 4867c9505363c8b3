/*
 * Extends LegislatorInfo with DocxFilePath, which the inherited GetXml and LoadXml ignore.
 */
namespace Legislator.Magic.Document.Model.XmlInfoFiles
{
    public class LegislatorInfoEx : LegislatorInfo
    {
        #region [ Properties ]

        public string DocxFilePath { get; set; }

        #endregion
    }
}
