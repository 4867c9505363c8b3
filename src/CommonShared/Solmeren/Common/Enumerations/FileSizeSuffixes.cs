/*
 * Byte size units numbered 0 to 5 from bytes upward, each with singular and plural Polish names.
 */
using System.ComponentModel;
using CommonShared.Attributes;
namespace Solmeren.Common.Enumerations
{
    public enum FileSizeSuffixes
    {
        /// <summary>
        /// The index counts unit steps up from bytes, e.g. MB is 2.
        /// </summary>
        [Description("bajt")]
        [PluralName("bajty")]
        B,
        [Description("kilobajt")]
        [PluralName("kilobajty")]
        KB,
        [Description("megabajt")]
        [PluralName("megabajty")]
        MB,
        [Description("gigabajt")]
        [PluralName("gigabajty")]
        GB,
        [Description("terabajt")]
        [PluralName("terabajty")]
        TB,
        [Description("petabajt")]
        [PluralName("petabajty")]
        PB
    }
}
