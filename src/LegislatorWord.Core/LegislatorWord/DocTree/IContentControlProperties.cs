/*
 * Contract for the settings of one content control: a title, the symbol with and without its
 * number, Tag and OriginalTag, flags such as Copy and Required, placeholder text and a numeric Nr.
 */
namespace LegislatorWord.DocTree
{
    public interface IContentControlProperties
    {
        string Title { get; set; }
        string Symbol { get; set; }
        string SymbolWithoutNr { get; set; }
        bool Copy { get; set; }
        bool Required { get; set; }
        bool PredefindField { get; set; }
        string EmptyTextDescription { get; set; }
        bool Mulitply { get; set; }
        int Nr { get; set; }
        string Tag { get; set; }
        string OriginalTag { get; set; }
    }
}
