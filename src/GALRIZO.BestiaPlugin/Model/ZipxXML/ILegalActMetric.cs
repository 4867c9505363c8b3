/*
 * Holds legal act metadata (type, number, dates, identifier, author and title) and converts it to
 * the editor API's ILegalActMetadata.
 */
using VELVENEX.Editor.Plugins.Core.API;
using System;

namespace GALRIZO.BestiaPlugin.Model.ZipxXML
{
    public interface ILegalActMetric
    {
        LegalActType ActType { get; set; }
        string ActNumber { get; set; }
        DateTime FileDate { get; set; }
        string ID { get; set; }
        VELVENEX.Editor.Plugins.Core.API.ILegalActAuthor LegalActAutor { get; set; }
        DateTime LegalActDate { get; set; }
        string Title { get; set; }

        ILegalActMetadata GetLegalActMetadata();
    }
}
