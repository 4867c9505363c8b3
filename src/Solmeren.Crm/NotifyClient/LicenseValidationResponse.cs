namespace Solmeren.Crm.NotifyClient
{
    /// <summary>
    /// Wynik żądania o walidację klucza licencyjnego.
    /// </summary>
    public class LicenseValidationResponse
    {
        /// <summary>
        /// Jeśli true to endpoint stwierdził, że klucz jest prawidłowym kluczem licencyjnym.
        /// </summary>
        public bool IsLicenceValid
        {
            get;
            set;
        }

        /// <summary>
        /// Jeśli true to klucz nie został uznany za prawidłowy.
        /// </summary>
        public bool IsLicenceOnBlackList
        {
            get
            {
                return !IsLicenceValid;
            }
        }

        /// <summary>
        /// Opcjonalny dodatem do flagi IsLicenceValid definiujący przyczynę błędu.
        /// </summary>
        public string Message
        {
            get;
            set;
        }
    }
}
