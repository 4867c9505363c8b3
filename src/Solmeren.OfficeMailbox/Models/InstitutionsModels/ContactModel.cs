/*
 * Describes one contact entry of an institution or user; its kind comes from ContactType, which
 * starts at 1 with Invalid.
 */
namespace Solmeren.OfficeMailbox.Models.InstitutionsModels
{
    public enum ContactType { Invalid = 1, Email, Fax, PhoneNumber, MobilePhoneNumber, Uri, Other }
    public class ContactModel
    {
        public int Id { get; set; }
        public ContactType ContactType { get; set; }
        public string ContactData { get; set; }
        public int EntityId { get; set; }
        public EntityType EntityType { get; set; }
    }
}
