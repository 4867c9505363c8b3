namespace Legislator.ePUAP.UI.Controls
{
    using Solmeren.OfficeMailbox.Common;
    using Solmeren.Zipx.Package.Properties.MarkElements;
    using CommonShared.Enumerations;
    using System;
    using System.Xml.Linq;

    /// <summary>
    /// Interfejs kontrolki załącznika
    /// </summary>
    internal interface IFileControl
    {
        /// <summary>
        /// Nazwa pliku
        /// </summary>
        string FileName { get; set; }

        /// <summary>
        /// Typ żądania
        /// </summary>
        RequestTypes RequestType { get; set; }

        /// <summary>
        /// Typ pisma UPP
        /// </summary>
        SupervisionLetterType LetterType { get; }

        /// <summary>
        /// Numer załącznika
        /// </summary>
        int AttachmentNo { get; set; }

        /// <summary>
        /// Grupa pliku w której się znajdował
        /// </summary>
        string FileGroupId { get; set; }

        /// <summary>
        /// Rodzaj aktu prawnego
        /// </summary>
        LegalActType LegalActType { get; set; }

        /// <summary>
        /// Numer pisma
        /// </summary>
        string Number { get; set; }

        /// <summary>
        /// Organ legislacyjny 
        /// </summary>
        MarkLegislativeBody LegislativeBody { get; set; }

        /// <summary>
        /// Data pisma
        /// </summary>
        DateTime Date { get; set; }

        /// <summary>
        /// Tytuł pisma
        /// </summary>
        string Title { get; set; }

        /// <summary>
        /// Dodatkowe dane
        /// </summary>
        object Tag { get; set; }

        /// <summary>
        /// Określa czy dany element jest zminimalizowany
        /// </summary>
        bool IsMinimized { get; set; }

        /// <summary>
        /// Dodatkowy adresat jeżeli glówny adresat jest nadzorem 
        /// </summary>
        string AdditionalReciver { get; set; }


        /// <summary>
        /// Zmodyfikowano dane załącznika
        /// </summary>
        event EventHandler Modified;

        /// <summary>
        /// Usunięto plik z listy
        /// </summary>
        event EventHandler DeleteButtonClicked;

        /// <summary>
        /// Pobiera XML'a załącznika
        /// </summary>
        XElement GetXml();

        /// <summary>
        /// Metoda minimalizująca zawartość kontrolki
        /// </summary>
        void SetMinimize();

        /// <summary>
        /// This is declared again here so that implementers have to provide a text form of the
        /// attachment next to ToHtmlString.
        /// </summary>
        string ToString();

        string ToHtmlString();

        /// <summary>
        /// Określa czy plik ma być rekierowany do Epuap jako nadzór
        /// </summary>
        bool IsSupervisionRedirected { get; set; }
    }
}
