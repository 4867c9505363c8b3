namespace Solmeren.Domain.LegalActs.ActXml
{
    using System.Xml.Linq;
    using Solmeren.Domain.LegalActs.Model;

    /// <summary>
    /// Parser metryki aktu z pliku xml
    /// </summary>
    public interface IActXmlReader
    {
        
        /// <summary>
        /// Throws when the file has no act metadata or no act type.
        /// </summary>
        ILegalActMark GetMarkByActXml(string filePath);
        ILegalActMark GetMarkByActXml(XElement xml);
    }
}
