/*
 * Builds a legal-act metric from a planning document's header. It copies the act number and act
 * date, stamps the file date with the current local time, fills the author names, and picks the
 * act type from keywords found in the issuing body's name.
 */
using GALRIZO.BestiaPlugin.Model.ZipxXML;
using VELVENEX.Editor.Plugins.Core.API;
using System;
using System.Linq;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Models
{
    public class MetricFromOptionsWpf
    {
       public ILegalActMetric GetMetric(PlaningDocumentModel model)
        {
            // Header.Body must be non-null here, because ToLower is called on it before anything
            // else.
            var bodyLowerCase = model.Header.Body.ToLower();
            var result = new LegalActMetric();
            result.ActNumber = model.Header.ActNumber;
            result.FileDate = DateTime.Now;
            result.LegalActDate = model.Header.ActDate;
            // When no nominative name is given, the genitive body name is used for both author
            // forms.
            if (!string.IsNullOrEmpty(model.Header.BodyNominativeName))
            {
                result.LegalActAutor = new LegalActAuthor()
                {
                    NameGenetive = model.Header.Body,
                    NameNominative = model.Header.BodyNominativeName
                };
            }
            else
            {
                result.LegalActAutor = new LegalActAuthor()
                {
                    NameGenetive = model.Header.Body,
                    NameNominative = model.Header.Body
                };
            }
            // This is a case-insensitive substring test, so "Zarządu Powiatu" or "Rada Gminy"
            // gives uchwala, and any other body gives zarzadzenie.
            if (bodyLowerCase.Contains("rada") || bodyLowerCase.Contains("zarząd")
                || bodyLowerCase.Contains("rady") || bodyLowerCase.Contains("zarządu")
                )
            {
                result.ActType = Model.LegalActType.uchwala;
            }
            else
            {
                result.ActType = Model.LegalActType.zarzadzenie;
            }
            return result;
        } 
    }
}
