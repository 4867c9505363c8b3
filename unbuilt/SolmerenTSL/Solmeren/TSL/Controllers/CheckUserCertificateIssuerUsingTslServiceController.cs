using Solmeren.TSL.Model;
using Solmeren.TSL.Services;
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Linq;

namespace Solmeren.TSL.Controllers
{
    interface ICheckUserCertificateIssuerUsingTslServiceController : IDisposable
    {
        bool CheckUserCertificateIssuerUsingTslService(X509Certificate2 cert);
    }

    public class CheckUserCertificateIssuerUsingTslServiceController : ICheckUserCertificateIssuerUsingTslServiceController
    {
        /// <summary>
        /// Sprawdza czy certyfikat, którego used chce użyć do podpisu jest zaufany, 
        /// na liście zaufanych certyfikatów TSL: 
        /// https://ec.europa.eu/information_society/policy/esignature/trusted-list/tl-mp.xml
        /// </summary>
        /// <returns></returns>
        public bool CheckUserCertificateIssuerUsingTslService(X509Certificate2 cert)
        {
            bool result = false;
            //1.0 sprawdza czy certyfikat jest zaufany za pomoca tsl
            using (TslService tslService = new TslService())
            {
                //1.1 pobranie tls list
                var tslXmlList = tslService.GetTslXmlList(tslService.TSL_LIST_NAME, tslService.TSL_LIST_URL);

                //1.2 pobranie linku /lokalizacji dla listy
                string url = tslService.GetUrlForChosenList(cert, tslXmlList);

                //1.3 pobranie listy xml na podstawie linku
                XDocument xmlList = tslService.GetTslXmlListBySchemeTerritory(cert, url);

                //1.4 pobranie certyfikatów 
                List<TslCertificate> tslCertificates = tslService.GetTslCertificates(xmlList);

                //1.5 instalacja certyfikatów na użytkowniku
                using (InstallTslCertificatesController installTslCertificatesController
                    = new InstallTslCertificatesController())
                {
                    installTslCertificatesController.InstallTslCertificates(tslCertificates);
                }
                
                //1.6 sprawdzenie czy wystawca certyfikatu
                // który użytkownik używa jest na liście
                result = tslService.CheckIfCertIsTslValid(cert, tslCertificates);

            }
            return result;
        }

        public void Dispose()
        {
            
        }
    }
}
