/*
 * Builds separate parts of the XML request document. These are a description block (issue id,
 * creation date, request number, Symbol identifier, structured-data kind, Polish language), a
 * request content block with an optional empty signature slot, and an XML comment naming the
 * generating program. The methods share no state and may be called in any order.
 */
using Solmeren.Common.Extensions;
using System;
using System.Xml.Linq;
using Solmeren.Common;
using Solmeren.OfficeMailbox.Request.Content;
using Solmeren.OfficeMailbox.Request.Meta;

namespace Solmeren.OfficeMailbox.Services.DocumentGenerators
{
    public class GenerateDocumentPartService
    {
        public XDocumentDescription GenerateXDocumentDescription(
            int issueId,
            DateTime requestDate,
            string requestNumber,
            string docDescription,
            string DocumentCategoryKind,
            string symbol)
        {
            // The creation date is stored as text via ToShortDateStringPL.
            // GetDateCreateProposalFromRequest in PdfDataModelService parses such an XDateTime
            // value back with the pl-PL culture, so both sides must agree on the format.
            var dateTimeStringValue = new XDateTime { Value = requestDate.ToShortDateStringPL() };

            var xDocumentDescription = new XDocumentDescription(
                issueId.ToString(),
                new XDate { Type = XDateType.stworzony, Value = dateTimeStringValue },
                new XIdentifier { Type = "Nr wniosku", Value = requestNumber },
                new XAccess { Kind = XAccessKind.wszystko },
                null,
                null,
                new XDocumentKind
                {
                    Category = XDocumentKindCategory.daneStrukturalne,
                    CategoryKind = DocumentCategoryKind
                },
                null,
                new XLanguage { LanguageCode = "pl-PL", Value = "Polski" },
                null,
                docDescription,
                null,
                "");

            // Adds the Symbol identifier to the Identifier collection after construction, so it
            // sits next to the request-number identifier passed above.
            xDocumentDescription.Identifier.Add(new XIdentifier { Type = "Symbol", Value = symbol });
            return xDocumentDescription;
        }

        internal XDocumentContent GenerateDocumentXContent(
            string proposalCity,
            bool isSignRequired,
            string documentContentInformation,
            string documentContentStatement,
            int requestVersion)
        {
            // A null statement becomes an empty string, so Statement always receives one entry.
            // Information is added as given.
            var statement = documentContentStatement == null ? string.Empty : documentContentStatement;

            return new XDocumentContent
            {
                Kind = XDocumentContentKind.wniosek,
                Format = string.Empty,
                Encoding = XDocumentContentEncoding.XML,
                RequestVersion = requestVersion,
                City = proposalCity,
                Information = new XInformation().Add(documentContentInformation),
                Statement = new XStatements().Add(statement),
                Signature = isSignRequired ? new XContentSignature() : null
            };
        }
        /// <summary>
        /// Precedence: a non-empty application name wins, then the product name, then the fallback
        /// text. For example ("", "Tool") gives "Prog Id: Tool", and (null, null) gives the
        /// fallback. Null and empty count the same.
        /// </summary>
        public XComment GetGeneratorVersion(string appliactionName, string productName)
        {
            if (!string.IsNullOrEmpty(appliactionName))
            {
                return new XComment("Prog Id: " + appliactionName);
            }

        
            var productNameText = string.Empty;

            if (string.IsNullOrEmpty(productName))
            {
                productNameText = "Prog Id: Nieznana aplikacja";
            }
            else
            {
                productNameText = "Prog Id: " + productName ;
            }
            return new XComment(productNameText);
        }



    }

    
}
