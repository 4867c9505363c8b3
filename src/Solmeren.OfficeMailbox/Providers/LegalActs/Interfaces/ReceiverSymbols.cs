/*
 * Plain holder of a settable Value and Text string, implementing IReceiverSymbols.
 */
namespace Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces
{
    public class ReceiverSymbols :IReceiverSymbols
    {
        public string Value { get; set; }

        public string Text { get; set; }
    }
}
