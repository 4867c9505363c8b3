using CommonShared.Enumerations;

namespace CommonShared.Models.Recognition
{
    /// <summary>
    /// Fields shared by act and unit nodes of the legal-basis check tree.
    /// </summary>
    public class LegalBasisFullCheckTreeItemModel
    {
        /// <summary>
        /// Wyświetlany opis
        /// </summary>
        public string Display { get; set; }

        /// <summary>
        /// Id z aplikacji BELTETO
        /// </summary>
        public int SolmerenBeltetoId { get; set; }

        /// <summary>
        /// Link do Spartakusa
        /// </summary>
        public string Link { get; set; }

        /// <summary>
        /// Rodzaj relacji
        /// </summary>
        public LegalBasisRelationKind RelationKind { get; set; }
    }
}
