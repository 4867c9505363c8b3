/*
 * Lists the kinds of files a LAPX package holds, from the main XML and PDF to signatures,
 * footnotes and inline islands, each labelled by a Polish Description attribute.
 */
using System;
using System.ComponentModel;

namespace Solmeren.Zipx.Common
{
    /// <summary>
    /// Obsolete without the error flag only produces compiler warnings, so existing uses still
    /// build.
    /// </summary>
    [Obsolete("Pozostawione w celach zgodności z e-Redakcją. Należy korzystać ze stałych ZipxFiles.")]
    public enum LapxFileElementType
    {
        /// <summary>
        /// Values are implicit and count from 0 in declaration order, so NONE is the default, and
        /// inserting or reordering members renumbers all later ones.
        /// </summary>
        [Description("Nie określony typ")]
        NONE,

        [Description("Plik główny XML")]
        XML,

        [Description("Plik główny PDF")]
        PDF,

        [Description("Plik załącznika aktu")]
        ATTACHMENT,

        [Description("Plik graficzny włączony w treść aktu")]
        ATTACHMENT_INCLUDED,

        [Description("Plik pomocniczy")]
        OTHER,

        [Description("Plik HTML w wersji do wydruku")]
        HTML_PRINTABLE,

        [Description("Plik LAPX")]
        LAPX,

        [Description("Plik LAPX tekstu źródłowego nowelizacji")]
        SOURCE,

        [Description("Podpis")]
        SIGNATURE,

        [Description("Ustawienia dokumentu XML")]
        DOCUMENT_OPTIONS,

        [Description("Plik HTML w wersji do edycji")]
        HTML_EDITABLE,

        [Description("Plik metadanych aktów źródłowych nowelizacji")]
        FOLDER_METADATA,

        [Description("Plik WordML w wersji do edycji")]
        WORDML,

        [Description("Wiadomość email do instytucji")]
        EMAIL_MESSAGE,

        [Description("Treści przypisów")]
        FOOTNOTES,

        [Description("Plik zip MELBEREL")]
        MELBEREL_ZIP,

        [Description("Plik pomocniczy edycji zipx")]
        ZIPX_EDITION_XML,

        [Description("Wyspa w treści")]
        INLINE_ISLAND,

    }
}
