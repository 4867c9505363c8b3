using System;

namespace Solmeren.ePUAP.Models
{
    /// <summary>
    /// Sender identity data; which id fields are filled depends on whether the sender is a person
    /// or an organisation.
    /// </summary>
    public class EntityData
    {
        /// <summary>
        /// Identyfikator podmiotu (NIP, REGON itp.)
        /// </summary>
        public string EntityId { get; set; }

        /// <summary>
        /// Typ identyfikacji osoby fizycznej.
        /// </summary>
        public string PersonType { get; set; }

        /// <summary>
        /// Imię
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Nazwisko.
        /// </summary>
        public string Surname { get; set; }

        /// <summary>
        /// Numer NIP.
        /// </summary>
        public string TaxPayerId { get; set; }

        /// <summary>
        /// Numer PESEL.
        /// </summary>
        public string PersonalId { get; set; }

        /// <summary>
        /// N RG.
        /// </summary>
        public string CompanyId { get; set; }

        /// <summary>
        /// Czy zaakceptowano przetwarzanie danych.
        /// </summary>
        public bool Acceptance { get; set; }
    }

    /// <summary>
    /// Names the user and the system that sent the item.
    /// </summary>
    public class SenderInfo
    {
        /// <summary>
        ///  Użytkownik ePUAP
        /// </summary>
        public string User { get; set; }

        /// <summary>
        /// System ePUAP
        /// </summary>
        public string System { get; set; }
    }

    /// <summary>
    /// Shares its shape with DocumentModel but is a separate type, so values must be copied between
    /// them field by field.
    /// </summary>
    public class Document
    {

        /// <summary>
        /// Nazwa pliku.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Typ pliku.
        /// </summary>
        public string FileType { get; set; }

        /// <summary>
        /// Zawartość dokumentu.
        /// </summary>
        public byte[] Content { get; set; }
    }

    /// <summary>
    /// One item taken from the mailbox with its sender, addresses, test flag, additional data and
    /// document.
    /// </summary>
    public class PullNextResponseModel : ResponseModel
    {
        /// <summary>
        /// Informacje o nadawcy.
        /// </summary>
        public EntityData EntityData { get; set; }

        /// <summary>
        /// Informacje o systemie i użytkowniku nadawcy.
        /// </summary>
        public SenderInfo SenderInfo { get; set; }

        /// <summary>
        /// Data wysłania.
        /// </summary>
        public DateTime SendDate { get; set; }

        /// <summary>
        /// Nazwa skrytki.
        /// </summary>
        public string PostboxName { get; set; }

        /// <summary>
        /// Adres skrytki.
        /// </summary>
        public string PostboxAddress { get; set; }

        /// <summary>
        /// Adres skrytki do odpowiedzi.
        /// </summary>
        public string ResponsePostboxAddress { get; set; }

        /// <summary>
        /// Czy przesyłka jest testowa.
        /// </summary>
        public bool IsTest { get; set; }

        /// <summary>
        /// Dane dodatkowe.
        /// </summary>
        public byte[] AdditionalData { get; set; }

        /// <summary>
        /// Dokument.
        /// </summary>
        public Document Document { get; set; }

        /// <summary>
        /// Set only by code that saves the document locally; it is not part of the mailbox
        /// response.
        /// </summary>
        public string FilePath { get; set; }

    }
}
