/*
 * Builds a LicenceValidatingModel from a licence object in three checks: a missing serial number,
 * the licence's own validity, and a match between its type and the type the caller requires. Each
 * outcome sets only the message and flags it reaches. Any exception becomes the model's message
 * instead of being thrown.
 */
using GALRIZO.BestiaPlugin.Licensing;
using System;

namespace GALRIZO.BestiaPlugin.CommonServices
{
    /// <summary>
    /// klasa dostarczająca takie informacje jak
    /// </summary>
    public class LicenseValidationService
    {
       
        /// <summary>
        /// metoda zwraca model do formatkowania rodzaju licencji i jej informacji
        /// konieczne zdefinowanie jakiego rodzaju licencję przewidujemy dla naszego dodatku
        /// </summary>
        /// <param name="licenceValidator"></param>
        /// <returns></returns>
        public LicenceValidatingModel GetValidationModel(IBestiaLicense licenceValidator, LicencePluginTypeBestia requiredLicenseType)
        {
            // A new model starts with IsValid false, so every path that does not set it reports an
            // invalid licence.
            var licenceInfo = new LicenceValidatingModel();
            try
            {
                if (string.IsNullOrEmpty(licenceValidator.LicenseSerialNumber))
                {
                    licenceInfo.Message = "Nie znaleziono klucza licencji";
                    return licenceInfo;
                }

                if (licenceValidator.IsValid())
                {
                    licenceInfo.Message = string.Format("Licencja jest ważna do dnia: {0}. Rodzaj licencji: {1} \n zarejestrowana dla nr NIP: {2}",
                        licenceValidator.ExpirationDate.ToShortDateString(), licenceValidator.Version.GetLicenceVersionDisplayText(), licenceValidator.TaxNumber);
                    // The type is stored before the comparison, so on a mismatch the model still
                    // carries the licence's actual type while IsValid is reset to false.
                    licenceInfo.LicenceTypeBestia = (LicencePluginTypeBestia) licenceValidator.Version;
                    licenceInfo.IsValid = true;
                    // sprawdź czy typ licencji jest zgodny 
                    if (licenceInfo.LicenceTypeBestia != requiredLicenseType)
                    {
                        licenceInfo.IsValid = false;
                        licenceInfo.Message = "Typ licencji nie jest zgodny z tym dodatkiem. Ta licencja jest przeznaczona " +
                                              "dla dodatku: " + licenceValidator.Version.GetLicenceVersionDisplayText();
                    }
                }
                else
                {
                    licenceInfo.Message = "Licencja  jest nieważna";
                }
            }
            catch (Exception ex)
            {
                // This includes a null licenceValidator, whose first member access throws; IsValid
                // keeps whatever value was set before the failure.
                licenceInfo.Message = ex.Message;
            }

            return licenceInfo;
        }


    }
}
