namespace CommonShared.Models.BELTETO
{
    /// <summary>
    /// Keyword as used for ELI, keyed by its BELTETO id.
    /// </summary>
    public class LegalActKeywordELIBeltetoModel
    {
        public int SolmerenBeltetoId { get; set; }
        public string Name { get; set; }
    }
}
