/*
 * Shared user-facing messages and fixed numbers used across the plugin.
 */
namespace GALRIZO.BestiaPlugin
{
    public static class Consts
    {
        /// <summary>
        /// Format string with {0} for the position type and {1} for its symbol, meant to be filled
        /// with string.Format.
        /// </summary>
        public const string EXCEPTION_NOT_FOUND_UNIT_NAME = "Nie znaleziono opisu pozycji budżetu typu {0} o symbolu {1}";
        public const string PLUGIN_APP_NAME = "Finanse Publiczne";
        public const string NOTFOUND_CORRECT_UNIT_FILE = "Nie znaleziono poprawnego pliku słowników klasyfikacji budżetowej";
        public const string FILE_NOT_CORRECT_OPERATION_ABBORTED = "Wybrany plik nie jest prawidłowym plikiem klasyfikacji budżetowej, operacja zapisu przerwana";
        public const string CHOOSE_CLASIFICATION_FILE = "Wybierz plik klasyfikacji budżetowej";
        public const int LICENSE_TYPE_BESTIA = 10;
        public const string FILE_NOT_FOUND_BUDGED_CLASIFICATION = "Nie znaleziono pliku klasyfikacji budżetowej, przejdź do opcji dodatku i wskaż plik.";
        public const string LICENSE_IS_NOT_VALID = "Brak licencji pozwalającej na wygenerowanie aktu";
        /// <summary>
        /// A fixed budget year kept as a named constant.
        /// </summary>
        public const int BUDGET_YEAR_2018 = 2018;
        /// <summary>
        /// The long form requires divisions, chapters and paragraphs in every position; the short
        /// form below requires only divisions and chapters.
        /// </summary>
        public const string EXCEPTION_INCORRECT_STRUCTURE = "Plik xml uchwały ma nieprawidłową strukturę. Wymagane jest aby wszystkie pozycje XML zawierały działy, rozdziały i paragrafy";
        public const string EXCEPTION_INCORRECT_STRUCTURE_SHORT = "Plik xml uchwały ma nieprawidłową strukturę. Wymagane jest aby wszystkie pozycje XML zawierały działy i rozdziały";
        /// <summary>
        /// Ends with a trailing space so text appended after it stays separated.
        /// </summary>
        public const string EXCEPTION_CHAPTER_NOT_FOUND = "Podczas generowania raportu znaleziono pozycje niezawierające numerów rozdziałów. Numery rozdziałów są niezbędne do wykonania grupowania w tym raporcie. Sprawdź dział ";
        public const string EXCEPTION_DIVISION_NOT_FOUND = "Podczas generowania raportu znaleziono pozycje niezawierające numerów działów. Numery działów są niezbędne do wykonania grupowania w tym raporcie.";
        /// <summary>
        /// Ends with a trailing space so text appended after it stays separated.
        /// </summary>
        public const string PARAGRAPH_DESCRIPTION_NOT_FOUND = "Nie znaleziono opisu do paragrafu ";
        public const string INSUFFICIENT_DATA = "Niekompletne dane! Ponownie wygeneruj plik z programu Bestia i zaimportuj do dodatku.";
    }

}
