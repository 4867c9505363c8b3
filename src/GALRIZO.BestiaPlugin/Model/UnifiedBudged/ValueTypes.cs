/*
 * Provides the text-backed value wrappers used by the model: StringElement keeps the XML text of
 * an element, and subclasses read that text as a date, integer, boolean or decimal through
 * conversion extensions. CurrencyElement adds a decimal constructor, currency formatting, addition
 * and numeric equality; IntElement adds addition and numeric equality. Two variants add a year or
 * an ID attribute next to the text.
 */
using System;
using System.Xml.Serialization;

namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged
{
    public class DateTimeElement : StringElement
    {
        [XmlIgnore]
        public DateTime DateValue
        {
            get
            {
                return this.Value.ToDateTime();
            }
        }
    }
    /// <summary>
    /// integer value
    /// </summary>
    public class IntElement : StringElement
    {
        [XmlIgnore]
        public int IntValue
        {
            get
            {
                return this.Value.ToInt();
            }
        }

        #region Static methods
        /// <summary>
        /// Sums the parsed values into a new element; both operands must be non-null. Example:
        /// elements holding 2 and 3 give one holding 5.
        /// </summary>
        public static IntElement operator +(IntElement x, IntElement y)
        {
            return new IntElement
            {
                Value = (x.IntValue + y.IntValue).ToString()
            };
        }

        /// <summary>
        /// Overloads rather than overrides Equals, so object.Equals and == still compare
        /// references; the argument must be non-null.
        /// </summary>
        public bool Equals(IntElement value)
        {
            return this.IntValue.Equals(value.IntValue);
        }
        #endregion
    }

    /// <summary>
    /// bool value
    /// </summary>
    public class BoolElement : StringElement
    {
        [XmlIgnore]
        public bool BoolValue
        {
            get
            {
                return this.Value.ToBool();
            }
        }
    }

    /// <summary>
    /// decimal value
    /// </summary>
    public class DecimalElement : StringElement
    {
        [XmlIgnore]
        public decimal DecimalValue
        {
            get
            {
                return this.Value.ToDecimal();
            }
        }
    }

    /// <summary>
    /// decimal currency value
    /// </summary>
    public class CurrencyElement : DecimalElement
    {
        public CurrencyElement() : base()
        { }

        public CurrencyElement(decimal value) : this()
        {
            // decimal.ToString uses the current culture, so 1234.5 is stored as 1234,5 under a
            // culture with a comma decimal separator.
            this.Value = value.ToString();
        }

        #region Properties read-only
        [XmlIgnore]
        public string CurrencyValue
        {
            get
            {
                // The C format takes the symbol, separators and decimal places from the current
                // culture.
                return string.Format("{0:C}", this.DecimalValue);
            }
        }
        #endregion

        #region Static methods
        /// <summary>
        /// Both operands must be non-null; the sum is stored as text in current-culture form.
        /// </summary>
        public static CurrencyElement operator +(CurrencyElement x, CurrencyElement y)
        {
            return new CurrencyElement
            {
                Value = (x.DecimalValue + y.DecimalValue).ToString()
            };
        }

        /// <summary>
        /// Compares parsed decimals, so texts that parse to 1.0 and 1.00 count as equal; a null
        /// argument gives false.
        /// </summary>
        public bool Equals(CurrencyElement obj)
        {
            if (obj.IsNotNull())
                return this.DecimalValue.Equals(obj.DecimalValue);
            return false;
        }
        #endregion
    }

    /// <summary>
    /// string value
    /// </summary>
    public class StringElement : IComparable
    {
        /// <summary>
        /// Mapped as the element's text content and starts as an empty string, so a new element
        /// with no text set reads as empty, not null.
        /// </summary>
        [XmlText]
        public string Value { get; set; } = string.Empty;

        #region Overrided
        public override string ToString()
        {
            return this.Value;
        }

        /// <summary>
        /// Case-sensitive ordinal comparison of the texts; a null argument gives false, and Value
        /// itself must not be null. As an overload, it leaves object.Equals and == unchanged.
        /// </summary>
        public bool Equals(StringElement value)
        {
            if (value != null)
                return this.Value.Equals(value.Value);

            return false;
        }
        #endregion

        #region IComparable
        /// <summary>
        /// StringElement does not override GetHashCode, so this order follows instances, not text.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (__Extensions.IsNull(obj))
                return 1;
            return this.GetHashCode().CompareTo(obj.GetHashCode());
        }
        #endregion
    }
    /// <summary>
    /// Type type degined decimal value with budged year
    /// </summary>
    public class DecimalPositionWithYear : DecimalElement
    {
        /// <summary>
        /// Written as a Rok attribute next to the decimal text; it reads as 0 when the attribute is
        /// absent.
        /// </summary>
        [XmlAttribute("Rok")]
        public int BudgetYear { get; set; }
    }

    /// <summary>
    /// string value
    /// </summary>
    public class StringElementWithGuid : StringElement
    {
        /// <summary>
        /// Written as an ID attribute; it stays null when absent and is then left out on writing.
        /// </summary>
        [XmlAttribute("ID")]
        public string Guid { get; set; }
    }
}
