/*
 * Persists a single change record about another entity and renders it as readable text. The entity
 * is named by its type name and Oid, and optionally by a child and a property. `DisplayString`
 * builds the text in two steps. It first writes a fixed part: an optional field prefix and the
 * `Type` description. It then appends a detail that depends on `Type`, read from `OldValue` and/or
 * `NewValue`. `ToString` puts the entity name and Oid in front of that text.
 */
using System.Text;
using Solmeren.Core.RepositoryFramework;
using DevExpress.Xpo;
using System.ComponentModel;
using CommonShared.Extensions;

namespace Solmeren.Core.ActivityLogs
{
    /// <summary>
    /// Stored in the APP_ActivityLog table rather than one named after the class.
    /// </summary>
    [Persistent("APP_ActivityLog")]
    public class ActivityLog : XPRepositoryObject<ActivityLog>
    {
        /// <summary>
        /// Selects which detail `DisplayString` appends after the common text.
        /// </summary>
        public enum ModificationTypes
        {
            [Description("Dodano")]
            Added,
            [Description("Usunięto")]
            Removed,
            [Description("Zmodyfikowano")]
            Modyfied,
            [Description("Utworzono")]
            Created,
            [Description("Wykasowano")]
            Deleted
        }

        public string DisplayString
        {
            get
            {
                var sb = new StringBuilder();

                // The field prefix is left out when `PropertyName` is null or empty, as for
                // whole-object creation or deletion.
                if (!string.IsNullOrEmpty(this.PropertyName))
                {
                    sb.Append("Pole ");
                    sb.Append(this.PropertyName);
                    sb.Append(". ");
                }

                sb.Append(this.Type.GetDescription());
                sb.Append(" obiekt.");

                // Added shows only `NewValue`, Removed only `OldValue`, Modyfied both, and Created
                // and Deleted fixed text. A value outside these five cases appends nothing more.
                switch (this.Type)
                {
                    case ModificationTypes.Added:
                        AddedString(sb);
                        break;
                    case ModificationTypes.Removed:
                        RemovedString(sb);
                        break;
                    case ModificationTypes.Modyfied:
                        ModyfiedString(sb);
                        break;
                    case ModificationTypes.Created:
                        CreatedString(sb);
                        break;
                    case ModificationTypes.Deleted:
                        DeletedString(sb);
                        break;
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Binds the record to `Session.DefaultSession`. Services create logs through the other
        /// constructor with their own session instead.
        /// </summary>
        public ActivityLog() : this(Session.DefaultSession) { }

        public ActivityLog(Session session)
            : base(session) { }

        /// <summary>
        /// Together with `EntityName`, this is the key that `ActivityLogService.GetAll` matches on.
        /// </summary>
        public int EntityOid { get; set; }

        public string EntityName { get; set; }

        public int? ChildOid { get; set; }

        public string ChildName { get; set; }

        public string PropertyName { get; set; }

        /// <summary>
        /// Unlimited size lets whole serialized values be stored without truncation.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string OldValue { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string NewValue { get; set; }

        public string FormId { get; set; }

        public string UserId { get; set; }

        public ModificationTypes Type { get; set; }

        /// <summary>
        /// An empty string is returned for every log, whatever its content.
        /// </summary>
        public override string CanBeDeleted
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// No rules are checked, so any combination of field values is accepted.
        /// </summary>
        public override void Validate() {}

        public override string ToString()
        {
            var sb = new StringBuilder();

            sb.Append("Dziennik zmian obiektu. ");
            sb.Append(this.EntityName);
            sb.Append(" (");
            sb.Append(this.EntityOid);
            sb.Append("). ");
            sb.Append(this.DisplayString);

            return sb.ToString();
        }

        private void DeletedString(StringBuilder sb)
        {
            sb.Append(" Skasowanie obiektu.");
        }

        private void CreatedString(StringBuilder sb)
        {
            sb.Append(" Utworzenie obiektu.");
        }

        private void ModyfiedString(StringBuilder sb)
        {   
            sb.Append(" Stara wartość: ");
            // A null value appends nothing, leaving the label directly followed by the period.
            sb.Append(this.OldValue);
            sb.Append(". Nowa wartość: ");
            sb.Append(this.NewValue);
            sb.Append(".");
        }

        private void RemovedString(StringBuilder sb)
        {
            sb.Append(" Usunięta wartość: ");
            sb.Append(this.OldValue);
            sb.Append(".");
        }

        private void AddedString(StringBuilder sb)
        {
            sb.Append(" Dodana wartość: ");
            sb.Append(this.NewValue);
            sb.Append(".");
        }
    }
}
