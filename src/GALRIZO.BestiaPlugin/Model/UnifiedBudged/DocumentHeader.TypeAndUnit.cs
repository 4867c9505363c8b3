/*
 * Wraps the header type text and parses it into BudgedHeaderType, and describes the budget unit
 * through identifying elements. DocumentHeaderUnit.Equals compares units by the first identifying
 * field set on this instance, while GetHashCode keeps the default object hash.
 */
using System;
using System.Xml.Serialization;

namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged
{
    public class DocumentHeaderType : StringElement
    {
        [XmlIgnore]
        public BudgedHeaderType Type
        {
            get
            {
                // Empty or null text returns None without parsing.
                if (!string.IsNullOrEmpty(Value))
                {
                    BudgedHeaderType headerType = BudgedHeaderType.None;
                    // Enum.TryParse is case-sensitive and also accepts numbers, so 5 parses even
                    // if no member has that value; on failure it sets headerType to the enum's
                    // zero value, which replaces the None set above.
                    Enum.TryParse(this.Value, out headerType);
                    return headerType;
                }
                else
                    return BudgedHeaderType.None;
            }
        }
    }

    public class DocumentHeaderUnit : IComparable
    {
        [XmlElement("Nazwa")]
        public StringElement Name { get; set; }
        /// <summary>
        /// Typed as BudgetUnitType rather than StringElement, so the serializer maps Typ straight
        /// to that type.
        /// </summary>
        [XmlElement("Typ")]
        public BudgetUnitType Type { get; set; }

        [XmlElement("Regon")]
        public StringElement Regon { get; set; }

        [XmlElement("WK")]
        public StringElement WK { get; set; }

        [XmlElement("PK")]
        public StringElement PK { get; set; }

        [XmlElement("GK")]
        public StringElement GK { get; set; }

        [XmlElement("GT")]
        public StringElement GT { get; set; }

        [XmlElement("PT")]
        public StringElement PT { get; set; }

        [XmlElement("KodMelbeRel")]
        public StringElement MelbeRelCode { get; set; }

        [XmlElement("ID")]
        public StringElement ID { get; set; }

        /// <summary>
        /// Orders by hash code, which here is the default object hash, so the order follows
        /// instances, not field values.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (__Extensions.IsNull(obj))
                return 1;
            return this.GetHashCode().CompareTo(obj.GetHashCode());
        }

        #region Override
        public override bool Equals(object obj)
        {
            // Anything that is not a DocumentHeaderUnit, including null, is unequal.
            var item = obj as DocumentHeaderUnit;
            if (__Extensions.IsNull(item))
                return false;

            // Fields are checked in the order Name, Regon, Type, WK, PK, GK, GT, PT. The first
            // field set on this instance decides the result. MelbeRelCode and ID are never compared.
            // When every checked field is null, the result is whether item.PT is also null.
            return Name.IsNotNull() ? Name.Equals(item.Name) :
                   __Extensions.IsNull(item.Name) && Regon.IsNotNull() ? Regon.Equals(item.Regon) :
                   __Extensions.IsNull(item.Regon) && Type.IsNotNull() ? Type.Equals(item.Type) :
                   __Extensions.IsNull(item.Type) && WK.IsNotNull() ? WK.Equals(item.WK) :
                   __Extensions.IsNull(item.WK) && PK.IsNotNull() ? PK.Equals(item.PK) :
                   __Extensions.IsNull(item.PK) && GK.IsNotNull() ? GK.Equals(item.GK) :
                   __Extensions.IsNull(item.GK) && GT.IsNotNull() ? GT.Equals(item.GT) :
                   __Extensions.IsNull(item.GT) && PT.IsNotNull() ? PT.Equals(item.PT) :
                   __Extensions.IsNull(item.PT);
        }

        public override int GetHashCode()
        {
            // Keeps the identity-based hash from object; CompareTo relies on it, so separate
            // instances get different order keys whatever their fields.
            return base.GetHashCode();
        }
        #endregion
    }
}
