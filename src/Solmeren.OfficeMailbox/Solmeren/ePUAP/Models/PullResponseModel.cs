namespace Solmeren.ePUAP.Models
{
    /// <summary>
    /// Adds the number of items still waiting in the mailbox.
    /// </summary>
    public class PullResponseModel : ResponseModel
    {
        /// <summary>
        /// Ilość oczekujących elementów.
        /// </summary>
        public int AwaitingCount { get; set; }
    }
}
