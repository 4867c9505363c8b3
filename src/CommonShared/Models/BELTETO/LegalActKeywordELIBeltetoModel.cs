namespace CommonShared.Models.BELTETO
{
    /// <summary>
    /// Keyword with its id in the solmeren database.
    /// </summary>
    public class LegalActKeywordELIBeltetoModel
    {
        public int SolmerenBeltetoId { get; set; }
        public string Name { get; set; }
    }
}
