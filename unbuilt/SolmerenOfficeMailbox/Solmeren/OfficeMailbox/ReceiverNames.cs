namespace Solmeren.OfficeMailbox
{
  /// <summary>
  /// Nazwy odbiorców przesyłek
  /// </summary>
  public abstract class ReceiverNames
  {
    /// <summary>
    /// RDU
    /// </summary>
    public const string ReceiverRDU = "RDU";

    /// <summary>
    /// Nadzor
    /// </summary>
    public const string ReceiverSupervision = "Nadzor";

    /// <summary>
    /// RIO
    /// </summary>
    public const string ReceiverRIO = "RIO";
  }
}
