using Solmeren.Zipx.Package.Properties.RelationsElements;
using System.Drawing.Printing;
using System.Xml.Linq;
using CommonShared.Enumerations;

namespace Solmeren.Zipx.Common
{
    /// <summary>
    /// W wersjach 2.20 oraz 2.21 programu Legislator istniały dwa typy atrybutu number dla elementu binary-link.
    /// Poczynając od wersji 2.21 oraz 2.22 program Legislator może odczytać oba typy atrybutów.
    /// W wersji 2.PreBestia oraz Bestia POC program Legislator odczytuje wyłącznie nowy typ atrybutu number, 
    /// który został ustanowiony od wersji 2.20. Natomiast do wersji LegislatorBestia POC 
    /// program będzie zapisywał dokument w formacie 2.20, tak aby zapewnić kompatybilność z wersjami 2.20, 2.21 oraz 2.22.
    /// </summary>
    public interface IXmlInfo
    {
        /// <summary>
        /// Read-only, while Number and Title can be set after creation.
        /// </summary>
        string FileName { get; }

        string Id { get; }

        string Number { get; set; }

        InternalRelationType RelationType { get; set; }

        string Title { get; set; }

        bool DrawBinaryHeader { get; }

        bool DrawBinaryTitle { get; }

        bool DrawBinaryAsLink { get; }

        XElement Xml { get; set; }

        /// <summary>
        /// Null on a top-level entry, so walking up through Parent ends there.
        /// </summary>
        IXmlInfo Parent { get; }

        /// <summary>
        /// Czy numer został odczytany z nazwy załącznika.
        /// Przeszukiwany jest ciąg pomiędzy znakami /(slash) i kropką, ale tylko jeśli zawiera on co najmniej 
        /// jeden znak.
        /// </summary>
        bool IsNumberExtractedFromAttachmentName { get; }

        /// <summary>
        /// Nullable, so null means no paper size is set for this part.
        /// </summary>
        PaperKind? Kind { get; set; }

        /// <summary>
        /// Nullable, so null means no page orientation is set for this part.
        /// </summary>
        PageOrientationOptions? Orientation { get; set; }

        bool IsJustification { get; set; }

        bool IsOsr { get; set; }

        /// <summary>
        /// Joins this entry's number with those of its parents into the full number.
        /// </summary>
        string GetFullNumber();

        string GetFullNumberFileName();
    }
}
