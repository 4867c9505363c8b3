/*
 * Collects shared string constants: HTTP header names, a client name, the JSON media type, Polish
 * error and message texts, and a token separator. The class is abstract and has only const
 * members, so it cannot be instantiated and its values are reached through the type name, for
 * example Consts.MEDIA_TYPE.
 */
namespace Legislator.Server.Common.Utils
{
    public abstract class Consts
    {
        /// <summary>
        /// HTTP header names are case-insensitive, so "token" and "Token" name the same header.
        /// </summary>
        public const string HEADER_CLIENT_NAME = "ClientName";
        public const string HEADER_CONTENT_TYPE = "Content-Type";
        public const string HEADER_LOGIN = "Login";
        public const string HEADER_COMPUTERNAME = "ComputerName";
        public const string HEADER_TOKEN = "token";

        public const string CLIENT_NAME = "Legislator.UI";
        public const string MEDIA_TYPE = "application/json";
        public const string EXCEPTION_BAD_CLIENT = "Zapytanie pochodzi z nieautoryzowanego źródła";
        public const string EXCEPTION_BAD_REQUEST = "Brak danych wejściowych";
        public const string EXCEPTION_SYSTEM_NOT_ACTIVATED = "System nie został aktywowany!";
        public const string EXCEPTION_NUMBER_OF_AVAILABLE_LICENSES_HAS_BEEN_EXHAUSTED = "Ilość dostępnych licencji została wyczerpana!";
        public const string EXCEPTION_NO_AUTH_DATA = "Brak danych autoryzacyjnych";
        public const string EXCEPTION_NO_TOKEN = "Brak żetonu autoryzacyjnego";
        public const string EXCEPTION_TOKEN_EXPIRED = "Żeton autoryzacyjny jest przeterminowany";
        public const string EXCEPTION_BAD_AUTH_DATA = "Niepoprawna nazwa użytkownika lub hasło";
        public const string EXCEPTION_BAD_AUTH_DATA_USER_NOT_FOUND = "Wskazany użytkownik nie istnieje!";
        public const string EXCEPTION_TYPE_NOT_FOUND = "Nie znaleziono żądanego typu";
        public const string EXCEPTION_PUT_NOT_FOUND = "Nie znaleziono obiektu do edycji";
        /// <summary>
        /// Composite format string: string.Format(EXCEPTION_NOT_FOUND, 12) puts 12 where {0}
        /// stands.
        /// </summary>
        public const string EXCEPTION_NOT_FOUND = "Nie znaleziono obiektu o numerze {0}";
        public const string MESSAGE_TYPE_INFO = "Informacja";
        public const string MESSAGE_TYPE_ERROR = "Błąd";
        /// <summary>
        /// Filled the same way, with the number of the deleted object in place of {0}.
        /// </summary>
        public const string MESSAGE_DELETE_SUCCESS = "Usunięto obiekt o numerze {0}";

        /// <summary>
        /// This is three characters long, so splitting on it needs a string separator overload
        /// rather than a char one.
        /// </summary>
        public const string TOKEN_SEPARATOR = "$$$";
        public const string SYSTEM = "System";

    }
}
