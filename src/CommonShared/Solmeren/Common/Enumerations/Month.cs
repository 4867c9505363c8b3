/*
 * Months numbered 1 to 12, matching DateTime.Month, so a month number casts straight to a member,
 * e.g. 3 gives March. Each carries its Polish name in Description and the genitive form in
 * GenetiveName.
 */
using System.ComponentModel;
using CommonShared.Attributes;


namespace Solmeren.Common.Enumerations
{
        public enum Month 
        {
            /// <summary>
            /// Zero names no member, so default(Month) is not a month.
            /// </summary>
            [Description("Styczeń")]
            [GenetiveName("Stycznia")]
            January = 1,
            [Description("Luty")]
            [GenetiveName("Lutego")]
            February = 2,
            [Description("Marzec")]
            [GenetiveName("Marca")]
            March = 3,
            [Description("Kwiecień")]
            [GenetiveName("Kwietnia")]
            April = 4,
            [Description("Maj")]
            [GenetiveName("Maja")]
            May = 5,
            [Description("Czerwiec")]
            [GenetiveName("Czerwca")]
            June = 6,
            [Description("Lipiec")]
            [GenetiveName("Lipca")]
            July = 7,
            [Description("Sierpień")]
            [GenetiveName("Sierpnia")]
            August = 8,
            [Description("Wrzesień")]
            [GenetiveName("Września")]
            September = 9,
            [Description("Październik")]
            [GenetiveName("Października")]
            October = 10,
            [Description("Listopad")]
            [GenetiveName("Listopada")]
            November = 11,
            /// <summary>
            /// Both texts are capitalised, so mid-sentence use may need lowering.
            /// </summary>
            [Description("Grudzień")]
            [GenetiveName("Grudnia")]
            December = 12
        }
}
