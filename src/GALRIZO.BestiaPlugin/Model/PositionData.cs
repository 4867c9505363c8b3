/*
 * A flat, string-based budget position row that also serves as an IBudgedPositonBase. The
 * interface members are implemented explicitly and convert on access. Value and P4 are parsed from
 * their strings on every read, and the task kind is parsed from BudgedKind by name.
 */
using GALRIZO.BestiaPlugin.Abstraction;
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Utils;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace GALRIZO.BestiaPlugin.Model
{
    public class PositionData : IBudgedPositonBase
    {
        public string ValuePos { get; set; }
        public string SymbolOfParagraph { get; set; }
        public string SymbolOfDivision { get; set; }
        public string SymbolOfChapter { get; set; }
        public string TaskName { get; set; }
        public string Grupa { get; set; }
        public string BudgedKind { get; set; }
        public string P4 { get; set; }
        public AttachmentType AttachmentType { get; set; }
        public int BudgetYear { get; set; }

        /// <summary>
        /// Stored only through the interface, with no public counterpart.
        /// </summary>
        ParagraphGroupType IBudgedPositonBase.ParagraphGroupType { get; set; }

        /// <summary>
        /// Setting Value writes the decimal's ToString text back to ValuePos, formatted with the
        /// current culture.
        /// </summary>
        decimal IBudgedPositonBase.Value { get => ValuePos.ToDecimal(); set => ValuePos = value.ToString(); }
        string IBudgedPositonBase.Group { get => Grupa; set => Grupa = value; }
        int IBudgedPositonBase.GetP4 { get => P4.ToInt(); }
        TaskKind IBudgedPositonBase.BudgedKind
        {
            get
            {
                if (BudgedKind.IsNotNullOrEmpty())
                {
                    // An empty BudgedKind reads as TaskKind.Brak, and a name that is not a
                    // TaskKind member makes Enum.Parse throw.
                    return ((TaskKind)Enum.Parse(typeof(TaskKind), BudgedKind));
                }
                else
                {
                    return TaskKind.Brak;
                }
            }

            set
            {
                BudgedKind = value.ToString();
            }
        }

        string IBudgedPositonBase.SymbolParagraph { get => SymbolOfParagraph; set => SymbolOfParagraph = value; }

        string IBudgedPositonBase.ParagraphValue => ValuePos;

        AttachmentType IBudgedPositonBase.AttachmentType => AttachmentType;
    }
}
