/*
 * Validates a certificate in one fixed sequence, each step feeding the next: the general list from
 * TslService selects a URL for the certificate, that URL yields a territory list, and the
 * certificates taken from it are installed and then used for the final check.
 */
using Solmeren.Tsl.Client.Model;
using Solmeren.Tsl.Client.Services;
using System;
using System.Security.Cryptography.X509Certificates;

namespace Solmeren.Tsl.Client
{
    public interface ICheckUserCertificateIssuerUsingTslServiceController : IDisposable
    {
        bool CheckUserCertificateIssuerUsingTslService(X509Certificate2 cert);
    }
}

namespace Solmeren.Tsl.Client.Controllers
{
    public class CheckUserCertificateIssuerUsingTslServiceController : ICheckUserCertificateIssuerUsingTslServiceController
    {
        public bool CheckUserCertificateIssuerUsingTslService(X509Certificate2 cert)
        {
            var result = false;

            using (var tslService = new TslService())
            {
                var generalTslList = tslService.GetTslXmlList();

                var uriForChosenList = tslService.GetUrlForChosenList(cert, generalTslList);

                var tslListBySchemeTerritory = tslService.GetTslXmlListBySchemeTerritory(cert, uriForChosenList);

                var tslCertificates = tslService.GetTslCertificates(tslListBySchemeTerritory);

                // Installation finishes and its controller is disposed before the check below runs
                // against the same certificate list.
                using (var installTslCertificates = new InstallTslCertificatesController())
                {
                    installTslCertificates.InstallTslCertificates(tslCertificates);
                }

                result = tslService.CheckIfCertIsTslValid(cert, tslCertificates);
            }
            // An exception from any service call propagates instead of yielding false.
            return result;
        }

        public void Dispose()
        {
        }
    }
}
