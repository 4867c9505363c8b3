/*
 * Names two relation kinds: a change and a deletion.
 */
using CommonShared.Enumerations;
using CommonShared.Models.BELTETO;

// ReSharper disable once CheckNamespace
namespace VELVENEX.Meltaza.Model
{
    public enum MeltazaRelationType
    {
        Change,
        Delete
    }
}
