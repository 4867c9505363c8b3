/*
 * Application key variant whose type is fixed at 4; the implicit LicenceKeyApp constructor
 * supplies the template, element count and Raw checksum.
 */
using System;
using Solmeren.Licensing.Extensions;

namespace Solmeren.Licensing
{
    public class LicenceKeyAppRedaction : LicenceKeyApp
    {
        public LicenceKeyAppRedaction()
        {
        }
        public string CreateKey(int version, string taxNumber, System.DateTime expirationDate,  int userLimit)
        {
            
            AddElementVersion(version);
            AddElementTaxNumber(taxNumber);
            AddElementDate(expirationDate);
            AddElementType(4);
            AddElementUserLimit(userLimit);

            return CreateKey();
        }

        public override bool IsCorrectLicenceType()
        {
            // Accepts only type 4, the value this class's CreateKey always writes.
            if (GetLicenceType() == 4)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The tax number string goes through ToInt before AddElement stores it at TAXNUMBER_INDEX.
        /// </summary>
        public override void AddElementTaxNumber(string value)
        {
            AddElement(value.ToInt(), LicenseKey.TAXNUMBER_INDEX);
        }
    }
}
