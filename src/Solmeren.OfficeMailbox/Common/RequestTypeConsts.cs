/*
 * Holds file-dialog filter strings made of alternating description|pattern pairs: FILTER_FULL has
 * seven pairs ending with all files, FILTER_ZIPX has one, and FILTER_ZIPX_EDAP has two, joined by
 * "|" at compile time.
 */
namespace Solmeren.OfficeMailbox.Common
{
    internal  abstract class RequestTypeConsts
    {
        public const string FILTER_FULL = "Dokumenty programu Legislator (*.zipx)|*.zipx|Archiwum ZIP (*.zip)|*.zip|Dokument PDF (*.pdf)|*.pdf|Dokument Microsoft Word 97-2003 (*.doc)|*.doc|Dokument Microsoft Word (*.docx)|*.docx|Obrazy (*.jpg;*.jpeg;*.png;*.bmp)|*.jpg;*.jpeg;*.png;*.bmp|Wszystkie pliki (*.*)|*.*";
        public const string FILTER_ZIPX = "Dokumenty programu Legislator (*.zipx)|*.zipx";
        public const string FILTER_ZIPX_EDAP = "Dokumenty programu Legislator (*.zipx)|*.zipx" + "|Plik aktu prawnego edytora EDAP (*.zip)|*.zip";
    }
}
