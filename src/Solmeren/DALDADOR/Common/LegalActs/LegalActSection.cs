/*
 * Sections of a legal-act mark, each with a Polish description and an ElementName holding its XML
 * element name. Each ElementName string equals an XNames constant, but nothing links them, so a
 * change must be made in both places.
 */
using System.ComponentModel;
using CommonShared.Attributes;

namespace DALDADOR.Common.LegalActs
{
    public enum LegalActSection
    {
        // Sekcje główne
        [Description("Metryka aktu")] [ElementName("mark")] Mark,
        [Description("Dziennik urzędowy")] [ElementName("journal")] Journal,
        [Description("Daty obowiązywania")] [ElementName("binding")] Binding,
        [Description("Sesja")] [ElementName("session")] Session,
        [Description("Status aktu prawnego")] [ElementName("status")] Status,
        [Description("Zbiory aktów")] [ElementName("collections")] Collections,
        [Description("Słowa kluczowe")] [ElementName("keywords")] Keywords,
        [Description("Załaczniki")] [ElementName("attachments")] Attachments,
        [Description("Relacje")] [ElementName("relations")] Relations,
        [Description("Nowelizacje")] [ElementName("amendments")] Amendments,
        [Description("Historia")] [ElementName("history")] History,
        /// <summary>
        /// The member is singular, but its element name is the plural accesses.
        /// </summary>
        [Description("Dostęp do aktu")] [ElementName("accesses")] Access,
        [Description("Modyfikator")] [ElementName("modifier")] Modifier,
        /// <summary>
        /// The element name is capitalised, unlike the rest; XML names are case-sensitive, so it
        /// must stay Recipients.
        /// </summary>
        [Description("Recipients")] [ElementName("Recipients")] Recipients,
        [Description("AdditionalDocuments")] [ElementName("additional-documents")] AdditionalDocuments
        
    }
}
