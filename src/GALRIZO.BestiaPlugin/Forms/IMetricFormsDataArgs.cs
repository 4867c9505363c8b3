/*
 * Legal-act data passed between forms: type, title, date and number. Authors are carried both as a
 * sequence of ILegalActAuthor and as a single Author string, and setting one does not set the
 * other here. Every property has a public getter and setter.
 */
using System;
using System.Collections.Generic;
using GALRIZO.BestiaPlugin.Model;
using VELVENEX.Editor.Plugins.Core.API;

namespace GALRIZO.BestiaPlugin.Forms
{
    /// <summary>
    /// Extra attributes corresponded to modification of legal act
    /// </summary>
    public interface IMetricFormsDataArgs
    {
        LegalActType LegalActType { get; set; }
        string LegalActTitle { get; set; }
        IEnumerable<ILegalActAuthor> Authors { get; set; }
        string Author { get; set; }
        DateTime LegalActDate { get; set; }
        string LegalActNumber { get; set; }
    }
}
