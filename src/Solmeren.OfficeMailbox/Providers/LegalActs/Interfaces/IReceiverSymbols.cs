/*
 * A settable value and display text pair for one receiver choice.
 */
namespace Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces
{
    public interface IReceiverSymbols
    {
        string Value { get; set; }

        string Text { get; set; }
    }

}
