/*
 * Act with status plus its XML content and XML structure as strings.
 */
namespace CommonShared.Models.BELTETO
{
    public class LegalActWithXmlBeltetoModel : LegalActWithStatusBeltetoModel
    {
        public string ActXmlToString { get; set; }
        public string ActXmlStructureToString { get; set; }
    }
}
