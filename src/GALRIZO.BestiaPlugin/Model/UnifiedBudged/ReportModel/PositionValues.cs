/*
 * Holds the four amounts of a report row and combines them with + and -. The amounts are the value
 * before, the negative and positive parts of the change, and the value after. Both operators
 * return a new instance with each amount combined separately, so callers using += or -= replace
 * their reference rather than changing the object in place.
 */
namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged.ReportModel
{
    public class PositionValues
    {
        public PositionValues()
        {
        }

        /// <summary>
        /// Splits the signed change into MinusValue and PlusValue. A change of -250 gives
        /// MinusValue -250 and PlusValue 0, a change of 40 gives 0 and 40, and zero gives both 0.
        /// MinusValue therefore stays negative.
        /// </summary>
        public PositionValues(DocumentChangeGroupedPosition position): this()
        {
            this.AfterValue = position.ValueAfter.DecimalValue;
            this.BeforeValue = position.ValueBefore.DecimalValue;
            this.MinusValue = position.Value.DecimalValue < 0 ? position.Value.DecimalValue : 0;
            this.PlusValue = position.Value.DecimalValue > 0 ? position.Value.DecimalValue : 0;
        }
        
        public PositionValues Clear()
        {
            this.BeforeValue = 0;
            this.MinusValue = 0;
            this.PlusValue = 0;
            this.AfterValue = 0;
            return this;
        }

        /// <summary>
        /// A null operand yields the other operand itself, not a copy. Two nulls give a new zeroed
        /// instance.
        /// </summary>
        public static PositionValues operator +(PositionValues left, PositionValues right)
        {
            if ((null == left) && (null == right))
            {
                return new PositionValues().Clear();
            }
            if ((null == left) && (null != right))
            {
                return right;
            }
            if ((null != left) && (null == right))
            {
                return left;
            }
            return new PositionValues
            {
                AfterValue = left.AfterValue + right.AfterValue,
                BeforeValue = left.BeforeValue + right.BeforeValue,
                MinusValue = left.MinusValue + right.MinusValue,
                PlusValue = left.PlusValue + right.PlusValue
            };
        }

        public decimal BeforeValue { get; set; }

        public decimal MinusValue { get; set; }

        public decimal PlusValue { get; set; }

        public decimal AfterValue { get; set; }

        /// <summary>
        /// Null handling mirrors +, so with a null left operand, right is returned unchanged rather
        /// than negated.
        /// </summary>
        public static PositionValues operator -(PositionValues left, PositionValues right)
        {
            if ((null == left) && (null == right))
            {
                return new PositionValues().Clear();
            }
            if ((null == left) && (null != right))
            {
                return right;
            }
            if ((null != left) && (null == right))
            {
                return left;
            }
            return new PositionValues
            {
                AfterValue = left.AfterValue - right.AfterValue,
                BeforeValue = left.BeforeValue - right.BeforeValue,
                MinusValue = left.MinusValue - right.MinusValue,
                PlusValue = left.PlusValue - right.PlusValue
            };
        }
    }
}
