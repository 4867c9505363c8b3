/*
 * Declares the conversion contract that TextConverterService implements: HTML node trees become
 * plain text with table and image markers, the markers' lengths can be computed alone, a text
 * model with footnotes can be extracted, and extracted text can be cleaned further.
 */
using Solmeren.Recognition.TextConverter.Models;
using HtmlAgilityPack;
using System.Xml.Linq;

namespace Solmeren.Recognition.TextConverter.Interfaces.Services
{
    public interface ITextConverterService
    {
        string GetText(XElement element);

        string GetText(HtmlNode element);
        string GetTextWithReplaceOnlyMultiCellsTables(HtmlNode element);
        string GetTextWithoutReplaceTables(HtmlNode element);

        TextFromMeltazaModel GetTextModelFromMeltaza(HtmlNode element);

        int GetTableMarkLength(HtmlNode table);
        int GetImgMarkLength(HtmlNode img);

        void AddNewLineSymborForEachElement(HtmlNode cloneElement);

        string GetTextWithoutJournalInfo(string text);

        string MergeLines(string text);

    }
}
