namespace Solmeren.OfficeMailbox.Enums
{
  /// <summary>
  /// definicje parametrów eNadzór Rio
  /// </summary>
  public class BaseRequestConsts
  {
    /// <summary>
    /// Wniosek Typu RIOOpinia
    /// </summary>
    public const string RioOpinion_REQUEST_SYMBOL = "RioOpinion";

    /// <summary>
    /// Wniosek Typu Rio Protokół
    /// </summary>
    public const string RIO_PROTOCOL = "RioProtocol";

    /// <summary>
    /// Wniosek Typu nadzor
    /// </summary>
    public const string LEGAL_SUPERVISION_REQUEST_SYMBOL = "e_Nadzor";

    /// <summary>
    /// Wniosek do nadzoru z protokołem
    /// </summary>
    public const string LEGAL_SUPERVISION_PROTOCOL_REQUEST_SYMBOL = "e_Nadzor_Protocol";

    /// <summary>
    /// Wniosek Typu Rio
    /// </summary>
    public const string LEGAL_RIO_REQUEST_SYMBOL = "Rio";

    /// <summary>
    /// Wniosek typu E nadzór
    /// </summary>
    public const string LEGAL_SUPERVISION_LETTER_REQUEST_SYMBOL = "e_Nadzor_Letter";

    /// <summary>
    /// NONXML - rodzaj wniosku
    /// </summary>
    public const string NONXML_REQUEST_SYMBOL = "AN_F.W.O.O.A.B";

    /// <summary>
    /// XML - rodzaj wniosku
    /// </summary>
    public const string XML_REQUEST_SYMBOL = "AN_F.W.MELBEREL";

    /// <summary>
    /// WITHDRAWAL - rodzaj wniosku
    /// </summary>
    public const string WITHDRAWAL_REQUEST_SYMBOL = "AN_F.W.A.N";
  }
}
