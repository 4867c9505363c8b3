namespace Solmeren.OfficeMailbox.Request
{
  /// <summary>
  /// Filter strings for the standard file dialog, written as pairs of label and pattern joined by
  /// "|". Multiple patterns share one entry when joined by ";". A label without its pattern breaks
  /// the whole filter.
  /// </summary>
  internal abstract class RequestTypeConsts
  {
    /// <summary>
    /// Filter.
    /// </summary>
    public const string FILTER_FULL = "Dokumenty programu Legislator  (*.zipx)|*.zipx|Dokument PDF (*.pdf)|*.pdf|Dokument Microsoft Word 97-2003 (*.doc)|*.doc|Dokument Microsoft Word (*.docx)|*.docx|Obrazy (*.jpg;*.jpeg;*.png;*.bmp)|*.jpg;*.jpeg;*.png;*.bmp|Wszystkie pliki (*.*)|*.*";

    /// <summary>
    /// Filter paczek (dozwolony typ .zipx)
    /// </summary>
    public const string FILTER_ZIPX = "Dokumenty programu Legislator  (*.zipx)|*.zipx";

    /// <summary>
    /// Filtry dla wniosków o ogłoszenie w DzU (dozwolone typy .zipx i zip).
    /// </summary>
    public const string FILTER_ZIPX_EDAP = "Dokumenty programu Legislator  (*.zipx)|*.zipx|Plik aktu prawnego edytora EDAP (*.zip)|*.zip";
  }
}
