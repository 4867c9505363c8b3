/*
 * Declares lookups and loaders for document attributes. Lookups resolve attributes by symbol, by
 * Word field tag or by code and result text, always scoped to a document group and sometimes a
 * document type. The Load methods return nothing, so what they build must be read back later
 * through the lookup methods or the group and type objects they were given.
 */
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic;
using System.Collections.Generic;

namespace LegislatorWord.Document.Main.Providers
{
    public interface IAttributesManager
    {
        /// <summary>
        /// Atrybut na podstawie symbolu lub null
        /// </summary>
        /// <param name="docGroup"></param>
        /// <param name="symbol"></param>
        /// <returns></returns>
        IDocGroupAttribute GetAttribute(DocumentGroup docGroup, string symbol);
        /// <summary>
        /// Resolves an attribute from a field's code text and its displayed result, needing both
        /// type and group for scope.
        /// </summary>
        IDocAttribute GetAttribute(string rangeOfCode, string rangeOfResult, DocumentType documentType, DocumentGroup documentGroup);

        /// <summary>
        /// Pobierz symbol atrybutu na podstawie tagu. 
        /// </summary>
        /// <param name="tag">Np. attr_field_Article</param>
        /// <returns>Np. Article</returns>
        string GetAttributeSymbolByTag(string tag);
        /// <summary>
        /// Overload of the tag lookup with a clearNumber switch; the tags it reads start with
        /// CommonConsts.VARIABLE_PREFIX.
        /// </summary>
        string GetAttributeSymbolByTag(string tag, bool clearNumber);
        List<IDocGroupAttribute> GetAttributesOfDocumentType(DocumentType documentType, DocumentGroup documentGroup);
        List<IDocGroupAttribute> GetAllAttributesOfDocumentGroup(DocumentGroup documentGroup);
        List<IDocGroupAttribute> GetChildAttributesOfAttribute(string attrSymbol, DocumentGroup documentGroup);
        IDocGroupAttribute GetAttributeBySymbol(string attrSymbol, DocumentGroup documentGroup);
        /// <summary>
        /// Answers for one symbol what GetChildAttributesOfAttribute lists in full.
        /// </summary>
        bool IsParentAttribute(string attrSymbol, DocumentGroup documentGroup);


        /// <summary>
        /// The only lookup that also takes the tree, so its fields can depend on the document's
        /// current structure.
        /// </summary>
        List<IDocTypeAttribute> GetFieldsOfAttributes(DocumentGroup documentGroup, DocumentType documentType, ITreeElem<IDocumentElement> tree);

        /// <summary>
        /// Copies attribute values from a regular-expression definition onto one document element.
        /// </summary>
        void SetAttributesFromRegularExpression(IDocumentElement docElem, RegularExpression regEx);
        void SetDocumentTypeAttribute(string attrSymbol, DocumentType documentType);
        /// <summary>
        /// Takes a whole list of types, unlike the single-type loaders below.
        /// </summary>
        void LoadStandardAttributes(List<DocumentType> docTypes, DocumentGroup docGroup);
        void LoadAttributes_DECYZJA_ROZSTRZYGNIECIE(DocumentType docType, DocumentGroup docGroup);
        void LoadAttributes_WYROK(DocumentType docType, DocumentGroup docGroup);
        void LoadAttributes_ZASWIADCZENIE(DocumentType docType, DocumentGroup docGroup);
        void LoadAttributes_POSTANOWIENIE(DocumentType docType, DocumentGroup docGroup);
        void LoadAttributes(DocumentGroup docGroup);
        void LoadDocumentTypeAttributes(DocumentGroup docGroup, DocumentType docType);
    }
}
