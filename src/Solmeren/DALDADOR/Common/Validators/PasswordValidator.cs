using System;
using System.Text.RegularExpressions;



namespace DALDADOR.Common.Validators

{
    public static class PasswordValidator

    {

        /// <summary>
        /// Requires at least 6 characters of any kind with at least one ASCII digit anywhere, e.g.
        /// "abcde1" passes and "abcdef" fails.
        /// </summary>
        public const string SIMPLE_PASSWORD_PATTERN = @"^(?=.*[0-9]).{6,}$";

        public const string WRONG_PASSWORD_INFORMATION = "Nieprawidłowe hasło. Hasło musi mieć conajmniej 6 znaków, oraz zawierać conajmniej 1 cyfrę.";



        /// <summary>

        /// Metoda sprawdza, czy hasło ma conajmniej 6 znaków oraz 1 cyfrę

        /// </summary>

        /// <param name="password">Hasło w formie niezaszyfrowanej</param>

        /// <returns>true - jeżeli hasło jest poprawne. false - kiedy hasło jest niepoprawne</returns>

        public static bool IsSimplePasswordValid(string password)

        {

            // A null password is passed straight to the IsMatch extension; the result for null
            // depends on that extension.
            return password.IsMatch(SIMPLE_PASSWORD_PATTERN, RegexOptions.None);

        }

    }

}
