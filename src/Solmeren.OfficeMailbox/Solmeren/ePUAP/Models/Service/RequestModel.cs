using System.Security.Cryptography.X509Certificates;

namespace Solmeren.ePUAP.Models.Service
{
    /// <summary>
    /// Model danych wniosku.
    /// </summary>
    public class RequestModel
    {
        /// <summary>
        /// Nazwa pliku.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Nazwa skrytki.
        /// </summary>
        public string PostboxName { get; set; }

        /// <summary>
        /// Ścieżka do zapisu.
        /// </summary>
        public string PathToSaveDocument { get; set; }

        /// <summary>
        /// Dane certyfikatu.
        /// </summary>
        public string ThumbPrint { get; set; }

        /// <summary>
        /// Certyfikat.
        /// </summary>
        public X509Certificate2 Certificate { get; set; }

        /// <summary>
        /// Informacje o sklepie z certyfikatami.
        /// </summary>
        public StoreName StoreName { get; set; }

        /// <summary>
        /// Lokacja sklepu z certyfikatami.
        /// </summary>
        public StoreLocation StoreLocation { get; set; }

        /// <summary>
        /// Nazwa podmiotu.
        /// </summary>
        public string Dns { get; set; }

        /// <summary>
        /// Nazwa użytkownika.
        /// </summary>
        public string EntityName { get; set; }

        /// <summary>
        /// Adres odbiorcy.
        /// </summary>
        public string ReceiverAddress { get; set; }

        /// <summary>
        /// Adres odpowiedzi.
        /// </summary>
        public string ResponseAddress { get; set; }

        /// <summary>
        /// Czy środowisko uruchomieniowe jest sandboxem.
        /// </summary>
        public bool IsTest { get; set; }
    }
}
