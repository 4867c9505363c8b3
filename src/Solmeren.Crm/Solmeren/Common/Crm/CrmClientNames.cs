/*
 * Gives CRM message classes a second, PascalCase name for some of their lower-case members,
 * through partial class declarations. Each alias reads the lower-case member, and all but one also
 * write it, so the two names share one value and a change made through one is seen through the
 * other. JsonIgnore and ScriptIgnore keep both Json.NET and JavaScriptSerializer from reading or
 * writing the aliases, so the serialized message carries only the lower-case names and no field
 * appears twice.
 */
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using Newtonsoft.Json;

namespace Solmeren.Common.Crm
{
    // The names the CRM client (Solmeren.Crm.Client) gives the fields of these messages. The messages
    // travel under their own (lower-case) names; these are the same values under the client's names
    // and are not serialized.

    public partial class Attachment
    {
        /// <summary>
        /// Assigning Id changes attachmentId, which is the name that goes on the wire.
        /// </summary>
        [JsonIgnore, ScriptIgnore] public string Id { get => attachmentId; set => attachmentId = value; }
        [JsonIgnore, ScriptIgnore] public string Name { get => attachmentName; set => attachmentName = value; }
        [JsonIgnore, ScriptIgnore] public string Extension { get => attachmentExtension; set => attachmentExtension = value; }
        [JsonIgnore, ScriptIgnore] public int Size { get => attachmentSize; set => attachmentSize = value; }
        [JsonIgnore, ScriptIgnore] public string OriginalName { get => attachmentOriginalName; set => attachmentOriginalName = value; }
    }

    public partial class AttachmentRequest
    {
        /// <summary>
        /// This Id is a string, like Attachment.Id, while the Id of CorespondenceRegistered and
        /// CorespondencesIsReadedRequest is an int.
        /// </summary>
        [JsonIgnore, ScriptIgnore] public string Id { get => attachmentId; set => attachmentId = value; }
    }

    public partial class AttachmentResponse
    {
        [JsonIgnore, ScriptIgnore] public string Content { get => fileContent; set => fileContent = value; }
    }

    public partial class Corespondence
    {
        /// <summary>
        /// The getter hands back the list object itself, so items added through Attachments land in
        /// corespondenceAttachment.
        /// </summary>
        [JsonIgnore, ScriptIgnore] public List<Attachment> Attachments { get => corespondenceAttachment; set => corespondenceAttachment = value; }
    }

    public partial class CorespondenceRegistered
    {
        [JsonIgnore, ScriptIgnore] public int Id { get => corespondenceId; set => corespondenceId = value; }
        [JsonIgnore, ScriptIgnore] public string NotificationNumber { get => notificationNumber; set => notificationNumber = value; }
        [JsonIgnore, ScriptIgnore] public DateTime Date { get => corespondenceDate; set => corespondenceDate = value; }
        [JsonIgnore, ScriptIgnore] public string Subject { get => corespondenceSubject; set => corespondenceSubject = value; }
        [JsonIgnore, ScriptIgnore] public string Content { get => corespondenceContent; set => corespondenceContent = value; }
        [JsonIgnore, ScriptIgnore] public string User { get => corespondenceUser; set => corespondenceUser = value; }
        /// <summary>
        /// TypeText has only a getter, so corespondencetypeText cannot be set through this name.
        /// </summary>
        [JsonIgnore, ScriptIgnore] public string TypeText => corespondencetypeText;
        /// <summary>
        /// This Attachments maps to attachments, not to corespondenceAttachment as in
        /// Corespondence.
        /// </summary>
        [JsonIgnore, ScriptIgnore] public List<Attachment> Attachments { get => attachments; set => attachments = value; }
    }

    public partial class CorespondencesIsReadedRequest
    {
        /// <summary>
        /// Email stands for corespondenceClientReadEmail, not for a member named email.
        /// </summary>
        [JsonIgnore, ScriptIgnore] public string Email { get => corespondenceClientReadEmail; set => corespondenceClientReadEmail = value; }
        [JsonIgnore, ScriptIgnore] public int Id { get => corespondenceId; set => corespondenceId = value; }
    }

    public partial class CorespondencesListRequest
    {
        [JsonIgnore, ScriptIgnore] public string NotificationNumber { get => notificationNumber; set => notificationNumber = value; }
    }

    public partial class CorespondencesUnreadedRequest
    {
        [JsonIgnore, ScriptIgnore] public string Email { get => email; set => email = value; }
        /// <summary>
        /// TaxId maps to taxid.
        /// </summary>
        [JsonIgnore, ScriptIgnore] public string TaxId { get => taxid; set => taxid = value; }
    }

    public partial class KeyCheck
    {
        [JsonIgnore, ScriptIgnore] public string Key { get => checkKey; set => checkKey = value; }
    }

    public partial class KeyCheckResult
    {
        [JsonIgnore, ScriptIgnore] public string Message { get => message; set => message = value; }
    }

    public partial class Notification
    {
        /// <summary>
        /// Returns the notificationAttachments list object itself, as the other Attachments aliases
        /// do.
        /// </summary>
        [JsonIgnore, ScriptIgnore] public List<Attachment> Attachments { get => notificationAttachments; set => notificationAttachments = value; }
    }

    public partial class NotificationListRequest
    {
        [JsonIgnore, ScriptIgnore] public string Email { get => email; set => email = value; }
        [JsonIgnore, ScriptIgnore] public string Status { get => status; set => status = value; }
    }

    public partial class NotificationResult
    {
        [JsonIgnore, ScriptIgnore] public string Result { get => result; set => result = value; }
    }
}
