/*
 * Migration states with implicit values 0 (NotMigrated) to 5 (Error), fixed by declaration order.
 */
namespace CommonShared.Enumerations
{
    public enum ExternalMigrationStatus
    {
        NotMigrated,
        Success,
        Awaiting,
        MustUpdate,
        Removed,
        Error,
    }
}
