using CommonShared.Enumerations;
using CommonShared.Models.BELTETO;
using CommonShared.Models.Spartakus;
using System;
using System.Collections.Generic;

namespace CommonShared.Models.Recognition
{
    /// <summary>
    /// Tree node for one cited unit of an act. Units can nest, so a subtree may be any depth.
    /// </summary>
    public class LegalBasisUnitFullCheckModel : LegalBasisFullCheckTreeItemModel
    {
        /// <summary>
        /// Czy jednostka została znaleziona bezpośrednio
        /// czy jednostka jest w drzewie, bo była w zakresie
        /// Parent jest w innym zakresie, Unit był wybrany bezpośrednio
        /// </summary>
        public bool IsGroupUnit { get; set; }

        /// <summary>
        /// Model jednostki aktu prawnego z BELTETO
        /// </summary>
        public LegalActUnitBeltetoModel BeltetoUnitModel { get; set; }

        /// <summary>
        /// Pełny opis jednostki
        /// </summary>
        public string FullUnitMark { get; set; }

        /// <summary>
        /// Wartość sformatowana jednostki
        /// </summary>
        public string UnitValue { get; set; }

        /// <summary>
        /// Paczka spartakusowa
        /// </summary>
        public XmlPackageModel Package { get; set; }

        /// <summary>
        /// Paczka spartakusowa decyzji
        /// Istnieje tylko, gdy jednostką głównego aktu jest np. § 1
        /// </summary>
        public XmlPackageModel DecisionPackage { get; set; }

        /// <summary>
        /// Jednostki podrzędne
        /// </summary>
        public List<LegalBasisUnitFullCheckModel> Units { get; set; }

        /// <summary>
        /// Status jednostki
        /// </summary>
        public LegalActUnitStatus Status { get; set; }

        /// <summary>
        /// Data od której obowiązuje jednostka
        /// </summary>
        public DateTime? ValidFrom { get; set; }

        /// <summary>
        /// Indeks początku cytowanego fragmentu
        /// </summary>
        public int StartIndex { get; set; }

        /// <summary>
        /// Długość cytowanego fragmentu
        /// </summary>
        public int Length { get; set; }

        public LegalBasisUnitFullCheckModel()
            : base()
        {
            // A new unit counts as valid until the check sets another status.
            Status = LegalActUnitStatus.Valid;
        }
    }
}
