/*
 * Accumulates document metadata in one OpisDokumentuTyp instance through chained setters, each
 * returning the builder itself. The three identifier setters append a typed entry to the
 * Identyfikator array and keep earlier entries in call order, while SetCID replaces the CID array
 * outright. Build hands back the same live instance held by the builder, so setter calls made
 * after Build still change it.
 */
using Solmeren.ePUAP.Builders;
using Solmeren.ePUAP.Models.Generated;
using System;
using System.Collections.Generic;
using System.Linq;
using Solmeren.OfficeMailbox.Common;

namespace Solmeren.ePUAP.Builders
{
    public class DocumentMetaBuilder : IDocumentMetaBuilder
    {
        public OpisDokumentuTyp DocumentDescription { get; set; }

        public DocumentMetaBuilder()
        {
            DocumentDescription = new OpisDokumentuTyp();
        }

        /// <summary>
        /// Ustawia w metadanych nr wnioska
        /// </summary>
        /// <param name="documentId">Nr wniosku</param>
        public IDocumentMetaBuilder SetIssueNumber(string documentId)
        {
            // A null array is replaced with an empty one so that ToList below does not throw.
            if (DocumentDescription.Identyfikator is null || DocumentDescription.Identyfikator.Length == 0)
            {
                DocumentDescription.Identyfikator = new IdentyfikatorTyp[0];
            }

            // Arrays are fixed-size, so the entry is appended by copying to a list and back.
            // Calling this twice adds two "Nr wniosku" entries rather than overwriting the first.
            List<IdentyfikatorTyp> list = DocumentDescription.Identyfikator.ToList();
            IdentyfikatorTyp identyfikatorTyp = new IdentyfikatorTyp();
            identyfikatorTyp.typIdentyfikatora = "Nr wniosku";
            // documentId must not be null, since Trim is called on it; for example " A-7 " is
            // stored as "A-7".
            identyfikatorTyp.Wartosc = documentId.Trim();
            list.Add(identyfikatorTyp);
            DocumentDescription.Identyfikator = list.ToArray();
            return this;
        }

        /// <summary>
        /// Ustawia w metadanych symbol
        /// </summary>
        /// <param name="symbol">Symbol</param>
        public IDocumentMetaBuilder SetIssueSymbol(string symbol)
        {
            if (DocumentDescription.Identyfikator is null || DocumentDescription.Identyfikator.Length == 0)
            {
                DocumentDescription.Identyfikator = new IdentyfikatorTyp[0];
            }

            List<IdentyfikatorTyp> list = DocumentDescription.Identyfikator.ToList();
            IdentyfikatorTyp identyfikatorTyp = new IdentyfikatorTyp();
            identyfikatorTyp.typIdentyfikatora = "Symbol";
            identyfikatorTyp.Wartosc = symbol.Trim();
            list.Add(identyfikatorTyp);
            DocumentDescription.Identyfikator = list.ToArray();
            return this;
        }

        public IDocumentMetaBuilder SetIssueEndzorType(string issueEndzorType)
        {
            if (DocumentDescription.Identyfikator is null || DocumentDescription.Identyfikator.Length == 0)
            {
                DocumentDescription.Identyfikator = new IdentyfikatorTyp[0];
            }

            List<IdentyfikatorTyp> list = DocumentDescription.Identyfikator.ToList();
            IdentyfikatorTyp identyfikatorTyp = new IdentyfikatorTyp();
            identyfikatorTyp.typIdentyfikatora = "TypPismaNadzoru";
            identyfikatorTyp.Wartosc = issueEndzorType.Trim();
            list.Add(identyfikatorTyp);
            DocumentDescription.Identyfikator = list.ToArray();
            return this;
        }

        public IDocumentMetaBuilder SetCID(string cid)
        {
            // Unlike the identifier setters, this discards any earlier CID values and leaves
            // exactly one, the trimmed cid.
            DocumentDescription.CID = new string[1];
            DocumentDescription.CID[0] = cid.Trim();
            return this;
        }

        public OpisDokumentuTyp Build()
        {
            return DocumentDescription;
        }

        public string Serialize<T>(bool format)
        {
            return "";
        }
    }
}
