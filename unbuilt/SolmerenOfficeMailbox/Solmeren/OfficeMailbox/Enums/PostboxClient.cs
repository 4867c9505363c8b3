using CommonShared.Attributes;
using System.ComponentModel;

namespace Solmeren.OfficeMailbox.Enums
{
  /// <summary>
  /// Typ klienta skrzynki odbiorczej.
  /// </summary>
  public enum PostboxClient
  {
    /// <summary>
    /// Brak.
    /// </summary>
    [Description("Użytkownik")]
    [Accusative("odbiorcę")]
    [Category("klient MINERO")]
    None,

    /// <summary>
    /// Redakcja Dziennika Urzędowego.
    /// </summary>
    [Description("klient redakcji dziennika")]
    [Accusative("Redakcję Dziennika Urzędowego")]
    [Category("RDU")]
    RDU,

    /// <summary>
    /// Nadzór.
    /// </summary>
    [Description("klient systemu e-Nadzór")]
    [Accusative("e-Nadzór")]
    [Category("e-Nadzór")]
    Nadzor,

    /// <summary>
    /// Rio.
    /// </summary>
    [Description("klient systemu e-Nadzór Rio")]
    [Accusative("e-Nadzór")]
    [Category("e-Nadzór Rio")]
    RIO
  }
}
