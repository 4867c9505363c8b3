/*
 * Holds a complete unit: its type and number, XML node and XML string, change and additional info
 * ids, act ids, optional validity end and consolidation flag. It also holds the full mark, an
 * optional ReplacementFor id and the changing act's publication address.
 */
using CommonShared.Enumerations;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace CommonShared.Models.BELTETO
{
    public class LegalActUnitFullBeltetoModel : LegalActUnitBaseBeltetoModel
    {
        public LegalActUnitType Type { get; set; }
        public string Number { get; set; }

        /// <summary>
        /// Node xThML
        /// </summary>
        public XElement XML { get; set; }

        public string XMLAsString { get; set; }

        public int LegalActChangeId { get; set; }

        public List<int> LegalActChangeAdditionalInfoIds { get; set; }

        public int LegalActId { get; set; }
        public int PrimaryLegalActId { get; set; }
        public DateTime? ValidTo { get; set; }
        public bool IsConsolidationTextWording { get; set; }
        public string FullMark { get; set; }
        public int? ReplacementFor { get; set; }

        public string ChangingActPublicationAddress { get; set; }

        /// <summary>
        /// Only this constructor sets Status to LegalActUnitStatus.Empty. The status constructor
        /// takes Status from its argument, and the type constructors leave it at the enum default.
        /// </summary>
        public LegalActUnitFullBeltetoModel() : base()
        {
            Status = LegalActUnitStatus.Empty;
        }

        public LegalActUnitFullBeltetoModel(LegalActUnitStatus status)
        {
            Status = status;
        }

        public LegalActUnitFullBeltetoModel(LegalActUnitType type, string nr)
        {
            Type = type;
            Number = nr;
        }

        /// <summary>
        /// Runs the type-and-number constructor, then sets Identifier.
        /// </summary>
        public LegalActUnitFullBeltetoModel(LegalActUnitType type, string nr, string identifier) : this(type, nr)
        {
            Identifier = identifier;
        }
    }
}
