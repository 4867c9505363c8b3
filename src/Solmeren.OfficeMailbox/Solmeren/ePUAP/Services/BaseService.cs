using System;
using System.Security.Cryptography.X509Certificates;

namespace Solmeren.ePUAP.Services
{
    /// <summary>
    /// Bazowy serwis do obsługi ePUAP. Umożliwia m.in. logowanie żądań itp.
    /// </summary>
    public abstract class BaseService
    {
        /// <summary>
        /// Akcja na zdarzenie wystąpienia informacji.
        /// </summary>
        protected Action<object> _logInfo;

        /// <summary>
        /// Akcja na zdarzenie wystąpienia błędu.
        /// </summary>
        protected Action<object> _logError;

        /// <summary>
        /// Optional transform applied to the built request XML by Sign; null means the XML is sent
        /// as built.
        /// </summary>
        protected Func<string, string> _singer;

        /// <summary>
        /// Certyfikat do podpisu wniosku.
        /// </summary>
        public X509Certificate2 SigningCertificate { get; set; }

        /// <summary>
        /// Nazwa podmiotu.
        /// </summary>
        public string DNS { get; set; }

        /// <summary>
        /// Czy środowisko jest środowiskiem testowym. Domyślnie false.
        /// </summary>
        public bool Sandbox { get; set; }

        /// <summary>
        /// Url webservice ePUAP
        /// </summary>
        public string ServiceUrl { get; set; }

        /// <summary>
        /// Tryb różowy (do Legisltora)
        /// </summary>
        public bool LegislatorEpuapProxyMode { get; set; }

        /// <summary>
        /// Nazwa proxy (tryb różowy)
        /// </summary>
        public string LegislatorEpuapProxyUrl { get; set; }

        /// <summary>
        /// Logowanie informacji.
        /// </summary>
        /// <param name="message"></param>
        public void Info(object message)
        {
            // Logging is optional; with no callback supplied the message is dropped.
            _logInfo?.Invoke(message);
        }

        /// <summary>
        /// Logowanie błędów.
        /// </summary>
        /// <param name="message"></param>
        public void Error(object message)
        {
            _logError?.Invoke(message);
        }


        /// <summary>
        /// Returns the XML unchanged when no signer was given, so unsigned requests are still sent.
        /// </summary>
        public string Sign(string xml)
        {
            if (_singer != null)
            {
                return _singer?.Invoke(xml);
            }

            return xml;
        }
    }
}
