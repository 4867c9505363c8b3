/*
 * Checks whether a user certificate's issuer appears on a trusted list. The method gets the list
 * index from TslService, picks the list URL for the certificate, and loads that list. It then
 * extracts the listed certificates, installs them in the Root store, and validates the certificate
 * against them.
 */
namespace Solmeren.Tls.Client.Controllers
{
    using System.Security.Cryptography.X509Certificates;
    using Solmeren.Tls.Client.Model;
    using Solmeren.Tls.Client.Services;

    public class CheckUserCertificateIssuerUsingTslServiceController : ICheckUserCertificateIssuerUsingTslServiceController
    {
        public bool CheckUserCertificateIssuerUsingTslService(X509Certificate2 cert)
        {
            var isValid = false;
            using (var tslService = new TslService())
            {
                var xml = tslService.GetTslXmlList();
                var url = tslService.GetUrlForChosenList(cert, xml);
                var tslList = tslService.GetTslXmlListBySchemeTerritory(cert, url);
                var certs = tslService.GetTslCertificates(tslList);

                using (var tslController = new InstallTslCertificatesController())
                {
                    // Installation runs before the validity check, and its boolean result is
                    // ignored.
                    tslController.InstallTslCertificates(certs);
                }

                isValid = tslService.CheckIfCertIsTslValid(cert, certs);
                
            }

            return isValid;
        }

        /// <summary>
        /// Dispose does nothing, because the TslService created inside the method is disposed by
        /// its own using block.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
