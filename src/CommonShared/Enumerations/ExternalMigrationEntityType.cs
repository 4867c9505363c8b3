/*
 * Entity kinds for external migration with implicit values from 0 for Institution to 13 for the
 * last member, so inserting a member shifts every later stored number.
 */
namespace CommonShared.Enumerations
{
    public enum ExternalMigrationEntityType
    {
        Institution,
        Document,
        User,
        Relation,
        Keyword,
        Bag,
        LegislativeBody,
        BusinessOwner,
        BagGroup,
        LegislativeBodyGroup,
        BusinessOwnerGroup,
        AttachmnetLink,
        LegislativeBodyTerm,
        LEgislativeBodyMeeting,
    }
}
