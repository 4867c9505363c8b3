namespace Solmeren.Common.Enumerations.LegalAct
{
    /// <summary>
    /// The values are implicit and positional (LegalAct = 0 … Attachment = 3). Reordering the
    /// members changes stored values.
    /// </summary>
    public enum LegalActDocumentType
    {
        LegalAct,
        Comment,
        JaltavelTemplate,
        Attachment,
        ProjektAktuPrawnego = 100,
        CouncilOfMinisters = 101,
        JaltavelDocument = 102,
        /// <summary>
        /// Whether an act of DALDADOR's act base came from outside the institution or is its own (its
        /// "document-type" attribute holds the name).
        /// </summary>
        external = 200,
        @internal = 201
    }
}
