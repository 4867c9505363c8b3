/*
 * Request that hands legal acts over for legal supervision and publication in the official
 * journal. It fixes the symbol, version and description text, and picks the legal-basis sentence
 * of the content from the sender's institution type, which BaseRequest.Create sets before the
 * content is generated.
 */
namespace Solmeren.OfficeMailbox.Request
{
    #region using

    using Solmeren.Common.Enumerations;
    using System;

    #endregion

    /// <summary>
    /// Wniosek przekazania aktów do nadzoru i publikacji w dzienniku urzędowym
    ///
    /// </summary>
    public class LegalRioRequest : BaseRequest
    {
        /// <summary>
        /// Same version as the base; it is written into the content part on Create.
        /// </summary>
        protected override int RequestVersion
        {
            get
            {
                return 1;
            }
        }

        protected override string DocumentDescriptionDescription
        {
            get
            {
                return "Wniosek o przekazanie aktów do nadzoru i publikacji w dzienniku urzędowym";
            }
        }

        protected override string DocumentContentInformation
        {
            get
            {
                string resolve = String.Empty; 
                var body = "przekazuję do nadzoru prawnego niżej wymienione akty normatywne / inne akty prawne:";
                // PowiatSejmik takes the county-law sentence, both voivodeship types share the
                // voivodeship-law sentence, and any other value, including the one held before
                // Create runs, falls to the municipal-law sentence.
                switch (this.SenderInstType)
                {
                    case TerritorialDistrictType.PowiatSejmik:
                        {
                            resolve = "W związku z art. 78 ustawy z dnia 5 czerwca 1998 r. o samorządzie powiatowym (t.j. Dz. U. z 2013 r. poz. 595, poz. 645) " + body;
                            break;
                        }
                    case TerritorialDistrictType.WojewodztwoSejmik:
                    case TerritorialDistrictType.WojewodztwoUrząd:
                        {
                            resolve = "W związku z art. 81 ustawy z dnia 5 czerwca 1998 r. o samorządzie województwa (t.j. Dz. U. z 2013 r. poz. 596, poz. 645) " + body;
                            break;
                        }
                    default:
                        {
                            resolve = "W związku z art. 90 ustawy z dnia 8 marca 1990 r. o samorządzie gminnym (t.j. Dz. U. z 2013 r. poz. 594, poz. 645 i poz. 1318) " + body;
                            break;
                        }
                        
                }
                return resolve;
            }
        }

        /// <summary>
        /// Pobiera symbol wniosku
        ///
        /// </summary>
        public override string Symbol
        {
            // "Rio" maps to RequestTypes.Rio in BaseRequest.Type and is also written as the Symbol
            // id in the header and the description.
            get { return "Rio"; }
        }

    }
}
