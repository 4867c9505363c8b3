namespace Legislator.Magic.Document.Model.Enumerations
{
    /// <summary>
    /// How a paragraph of the Word document stands in a quotation: outside one, in a quotation
    /// ("Z/", "Z_" styles), in a quotation inside a quotation ("ZZ" styles), or as the paragraph
    /// that opens or closes one.
    /// </summary>
    public enum QuotationKind
    {
        None,
        Simple,
        Multi,
        BeginingOfQuotation,
        EndOfQuotation
    }
}
