/*
 * Declares two message-carrying handler delegates and an enum naming the outcome of a signing
 * attempt.
 */
namespace Solmeren.Security.Forms {
    public delegate void OnCertyficateSelectedHandler(object sender, string message);
    public delegate void OnShowDialogHandler(object sender, string message, bool holdApplicationEvents);

    public enum SignningResult {
        Succes,
        Error,
        Canceled
    }
}
