using System;
using System.Collections.Generic;
using CommonShared.Enumerations;
using System.Text.RegularExpressions;
using System.Linq;
using Solmeren.Common.DocumentsRepository.Recognition.Regulations;

namespace Solmeren.Common.DocumentsRepository.Recognition.LegalBasis
{
    /// <summary>
    /// Reprezentauje jednostkę podstawy prawnej aktu prawnego dowolnego typu.
    /// </summary>
    public class LegalBasisActUnit : ILegalBasisActUnit
    {
        public void Dispose() { }

        /// <summary>
        /// Zawiera identyfikator jednostki podstawy prawnej utworzony na potrzeby:
        /// sieci semantycznej dokumentu, datasource'ów przechowujących jendostki podstawy prawnej.
        /// </summary>
        public string Identifier { get; set; }

        /// <summary>
        /// Typ jednostki podstawy prawnej aktu prawnego.
        /// </summary>
        public LegalActUnitType Type { get; set; }

        /// <summary>
        /// Wartość jednostki podstawy prawnej aktu prawnego.
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Zawiera na potrzeby datasource'ów wyylczoną wartość liczbową zawartości właściwości <see cref="Value"/> jako int.
        /// </summary>
        public int Value_Number { get; set; }

        /// <summary>
        /// Zawiera na potrzeby datasource'ów wyylczoną wartość tekstową zawartości właściwości <see cref="Value"/>.
        /// </summary>
        public string Value_Text { get; set; }

        /// <summary>
        /// Pierwotna wartość jednostki podstawy prawnej aktu prawnego.
        /// </summary>
        public string ValuePrim { get; set; }

        /// <summary>
        /// Zawiera na potrzeby datasource'ów wyylczoną wartość liczbową zawartości właściwości <see cref="ValuePrim"/>  jako int.
        /// </summary>
        public int ValuePrim_Number { get; set; }

        /// <summary>
        /// Zawiera na potrzeby datasource'ów wyylczoną wartość tekstową zawartości właściwości <see cref="ValuePrim"/> .
        /// </summary>
        public string ValuePrim_Text { get; set; }

        /// <summary>
        /// Lista jednostek podstawy prawnej dla danej jednostki. 
        /// </summary>
        public List<ILegalBasisActUnit> Units { get; private set; }

        /// <summary>
        /// Gets or sets the capture.
        /// </summary>
        /// <value>The capture.</value>
        public Capture Capture { get; set; }

        /// <summary>
        /// Gets or sets the correct text.
        /// </summary>
        /// <value>The correct text.</value>
        public string CorrectText { get; set; }

        /// <summary>
        /// Gets or sets the original article text.
        /// </summary>
        /// <value>The original article text.</value>
        public string OriginalArticleText { get; set; }
        /// <summary>
        /// Gets or sets the parent.
        /// </summary>
        /// <value>The parent.</value>
        public ILegalBasisActUnit Parent { get; set; }
        /// <summary>
        /// Gets or sets the start index of unit text.
        /// </summary>
        /// <value>The start index of unit text.</value>
        public int StartIndexOfUnitText { get; set; }
        /// <summary>
        /// Gets or sets the length of unit text.
        /// </summary>
        /// <value>The length of unit text.</value>
        public int LengthOfUnitText { get; set; }

        /// <summary>
        /// Gets or sets the BELTETO regulation.
        /// </summary>
        /// <value>The BELTETO regulation.</value>
        public ILegalActRegulation BELTETORegulation { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [from range].
        /// </summary>
        /// <value><c>true</c> if [from range]; otherwise, <c>false</c>.</value>
        public bool FromRange { get; set; }

        /// <summary>
        /// Inicjuje nową instancję klasy <see cref="LegalBasisActUnit"/> pustą instancją klasy <see cref="LegalBasisAct"/>.
        /// </summary>
        public LegalBasisActUnit()
        {
            Type = LegalActUnitType.Undefined;
            Units = new List<ILegalBasisActUnit>();
            // Value starts empty rather than null so string concatenation in renderers never sees
            // null; ValuePrim stays null unless set.
            Value = string.Empty;
            CorrectText = string.Empty;
        }

        /// <summary>
        /// Inicjuje nową instancję klasy <see cref="LegalBasisActUnit"/>.
        /// </summary>
        /// <param name="type">Podany typ jednostki.</param>
        public LegalBasisActUnit(LegalActUnitType type)
            : this()
        {
            Type = type;
        }

        /// <summary>
        /// Inicjuje nową instancję klasy <see cref="LegalBasisActUnit"/>.
        /// </summary>
        /// <param name="type">Podany typ jednostki.</param>
        /// <param name="value">Wartość jednostki.</param>
        /// <param name="valuePrim">Gets or sets the value prim.</param>
        public LegalBasisActUnit(LegalActUnitType type, string value, string valuePrim)
            : this(type)
        {
            Value = value;
            ValuePrim = valuePrim;
        }

        /// <summary>
        /// Tworzy płytką kopię podanego obiektu.
        /// </summary>
        /// <param name="source">Klonowany obiekt.</param>
        /// <returns>Płytką kopia klonowanego obiektu.</returns>
        public static ILegalBasisActUnit CloneUnit(ILegalBasisActUnit source)
        {
            ILegalBasisActUnit clonedInstance = new LegalBasisActUnit(source.Type, source.Value, source.ValuePrim);
            clonedInstance.Parent = source.Parent;
            clonedInstance.StartIndexOfUnitText = source.StartIndexOfUnitText;
            clonedInstance.LengthOfUnitText = source.LengthOfUnitText;
            clonedInstance.Identifier = source.Identifier;
            clonedInstance.Value_Number = source.Value_Number;
            clonedInstance.Value_Text = source.Value_Text;
            clonedInstance.ValuePrim_Number = source.ValuePrim_Number;
            clonedInstance.ValuePrim_Text = source.ValuePrim_Text;
            clonedInstance.CorrectText = source.CorrectText;
            clonedInstance.OriginalArticleText = source.OriginalArticleText;
            clonedInstance.FromRange = source.FromRange;
            return clonedInstance;
        }

        /// <summary>
        /// Wylicza prosty ciąg reprezentacji tej jednostki aktu prawnego z wartościami poziomu nadrzędnego.
        /// Np. "art. 15 ust. 3"
        /// </summary>
        /// <param name="valuePrimPrefix">The value prim prefix.</param>
        /// <param name="valuePrimPostfix">The value prim postfix.</param>
        /// <returns>Prosty ciąg reprezentacji tej jednostki aktu prawnego z wartościami poziomu nadrzędnego</returns>
        public string GetSimpleUnitString(string valuePrimPrefix, string valuePrimPostfix)
        {
            string s = string.Empty;

            string val = Value;
            // Unlike the bracketed rendering in LegalBasisAct, the value appears bare here and the
            // prim is wrapped only in the caller's prefix and postfix. Example: "15" with prim "1"
            // and "^" ... "" gives "15^1".
            string valPrim = string.IsNullOrEmpty(ValuePrim) ? "" : valuePrimPrefix + ValuePrim + valuePrimPostfix;
            val = val + valPrim;
            switch (Type)
            {
                case LegalActUnitType.Article:
                    s = s + " art. " + val;
                    break;
                case LegalActUnitType.Paragraph:
                    s = s + " § " + val;
                    break;
                case LegalActUnitType.Item:
                    s = s + " ust. " + val;
                    break;
                case LegalActUnitType.Point:
                    s = s + " pkt " + val;
                    break;
                case LegalActUnitType.Letter:
                    s = s + " lit. " + val;
                    break;
                case LegalActUnitType.Dash:
                    s = s + " tir. " + val;
                    break;
                default:
                    break;
            }

            // The method descends only while there is exactly one child. With several children, or
            // none, the chain stops at this unit, so the result names a single path such as " art.
            // 15 ust. 3".
            if (Units.Count == 1)
            {
                string subUnits = Units[0].GetSimpleUnitString(valuePrimPrefix, valuePrimPostfix);
                if (!string.IsNullOrEmpty(subUnits))
                {
                    s = s + subUnits;
                }
            }

            return s;
        }
    }
}
