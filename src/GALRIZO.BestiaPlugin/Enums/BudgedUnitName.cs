/*
 * Levels of the classification inside one budget position, from Div (0) to ParagraphGroup (3).
 * Each member has two text forms: a Category and a Description.
 */
using System.ComponentModel;

namespace GALRIZO.BestiaPlugin.Enums
{
    /// <summary>
    /// Names of units in single position
    /// </summary>
    public enum BudgedUnitName
    {
        [Category("Dział")]
        [Description(@"Dzial")]
        Div,
        [Category("Rozdzial")]
        [Description(@"Rozdzial")]
        Chapter,
        [Category("Paragraf")]
        [Description(@"Paragraf")]
        Paragraph,
        /// <summary>
        /// Category and Description differ here: the Category is the longer compound word and the
        /// Description is the short form.
        /// </summary>
        [Category("GrupaParagrafu")]
        [Description(@"Grupa")]
        ParagraphGroup
    }
}
