/*
 * Adds the act's XML content and its XML structure, both as strings, to an act with status.
 */
namespace CommonShared.Models.BELTETO
{
    public class LegalActWithXmlBeltetoModel : LegalActWithStatusBeltetoModel
    {
        public string ActXmlToString { get; set; }
        public string ActXmlStructureToString { get; set; }
    }
}
