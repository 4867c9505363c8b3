/*
 * Models one unit of a legal reference, such as an article or a point, as a node in a tree: child
 * units sit in Units, and Parent points upward. The constructors chain, so defaults are set before
 * the caller's type and values: type None, empty value and text, a new lower-cased Guid identifier
 * and an empty child list. CloneUnit copies a node's scalar data without its children.
 * GetSimpleUnitString renders a node as a label and value, descending only through single-child
 * chains.
 */
#region

using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Solmeren.Recognition.LegalBasis.Regulations;
using CommonShared.Enumerations;

#endregion

namespace Solmeren.Recognition.LegalBasis.LegalBasis
{
    public class LegalBasisActUnit : ILegalBasisActUnit
    {
        #region Implementation of IDisposable

        public void Dispose()
        {
        }

        #endregion

        public string Identifier { get; set; }

        /// <summary>
        ///     Type of this unit
        /// </summary>
        public LegalActUnitType Type { get; set; }

        /// <summary>
        ///     As write in regex e.g. 2a, 14, LV i tak dalej
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        ///     2
        /// </summary>
        public int Value_Number { get; set; }

        /// <summary>
        ///     a
        /// </summary>
        public string Value_Text { get; set; }

        public string ValuePrim { get; set; }

        public int ValuePrim_Number { get; set; }

        public string ValuePrim_Text { get; set; }

        /// <summary>
        /// The setter is private and only the constructor assigns it, so this list is never null
        /// after construction and children are added to it rather than replacing it.
        /// </summary>
        public List<ILegalBasisActUnit> Units { get; private set; }

        public Capture Capture { get; set; }

        public string CorrectText { get; set; }

        public string OriginalArticleText { get; set; }

        public ILegalBasisActUnit Parent { get; set; }

        public int StartIndexOfUnitText { get; set; }

        public int LengthOfUnitText { get; set; }

        public ILegalActRegulation BELTETORegulation { get; set; }

        public bool FromRange { get; set; }

        public LegalBasisRelationKind RelationKind { get; set; }

        public LegalBasisActUnit()
        {
            Type = LegalActUnitType.None;
            Units = new List<ILegalBasisActUnit>();
            Value = string.Empty;
            CorrectText = string.Empty;
            // CloneUnit overwrites this value, so a clone carries its source's Identifier.
            Identifier = Guid.NewGuid().ToString().ToLower();
        }

        public LegalBasisActUnit(LegalActUnitType type)
            : this()
        {
            Type = type;
        }

        public LegalBasisActUnit(LegalActUnitType type, string value, string valuePrim)
            : this(type)
        {
            Value = value;
            ValuePrim = valuePrim;
        }

        /// <summary>
        /// A shallow copy: Parent is shared, and child Units, Capture, BELTETORegulation and
        /// RelationKind are not copied. The clone starts with an empty Units list.
        /// </summary>
        public static ILegalBasisActUnit CloneUnit(ILegalBasisActUnit source)
        {
            // The constructor assigns a new Guid and an empty child list. The Guid is then
            // replaced with the source's Identifier, so source and clone share one Identifier.
            ILegalBasisActUnit unit = new LegalBasisActUnit(source.Type, source.Value, source.ValuePrim);
            unit.Parent = source.Parent;
            unit.StartIndexOfUnitText = source.StartIndexOfUnitText;
            unit.LengthOfUnitText = source.LengthOfUnitText;
            unit.Identifier = source.Identifier;
            unit.Value_Number = source.Value_Number;
            unit.Value_Text = source.Value_Text;
            unit.ValuePrim_Number = source.ValuePrim_Number;
            unit.ValuePrim_Text = source.ValuePrim_Text;
            unit.CorrectText = source.CorrectText;
            unit.OriginalArticleText = source.OriginalArticleText;
            unit.FromRange = source.FromRange;
            return unit;
        }

        /// <summary>
        /// Unlike LegalBasisAct.GetUnitString, Value is written bare here, and ValuePrim is wrapped
        /// in the caller's prefix and postfix. For example, article 25 with ValuePrim "a", called
        /// with "(" and ")", gives " art. 25(a)".
        /// </summary>
        public string GetSimpleUnitString(string valuePrimPrefix, string valuePrimPostfix)
        {
            var result = string.Empty;
            var value = Value;
            var valuePrim = !string.IsNullOrEmpty(ValuePrim) ? valuePrimPrefix + ValuePrim + valuePrimPostfix : "";
            value += valuePrim;

            switch (Type)
            {
                case LegalActUnitType.Article:
                    result += (" art. " + value);
                    break;
                case LegalActUnitType.Paragraph:
                    result += (" § " + value);
                    break;
                case LegalActUnitType.SubParagraph:
                    result += (" ust. " + value);
                    break;
                case LegalActUnitType.Letter:
                    result += (" lit. " + value);
                    break;
                case LegalActUnitType.Point:
                    result += (" pkt " + value);
                    break;
                case LegalActUnitType.Dash:
                    result += (" tir. " + value);
                    break;
            }

            // Children are followed only when there is exactly one. An article 25 holding one
            // subparagraph 3, which holds one point 2, renders " art. 25 ust. 3 pkt 2". Two or
            // more children stop the descent at this unit.
            if (Units.Count == 1)
            {
                var subString = Units[0].GetSimpleUnitString(valuePrimPrefix, valuePrimPostfix);
                if (!string.IsNullOrEmpty(subString))
                {
                    result += subString;
                }
            }

            return result;
        }
    }
}
