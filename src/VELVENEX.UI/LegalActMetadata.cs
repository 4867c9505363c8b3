/*
 * Copies a package mark's title, status and flags into read-only properties once, at construction,
 * so later changes to the mark do not show here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonShared.Extensions;
using Solmeren.Zipx.Package.Properties.MarkElements;
using VELVENEX.Editor.Plugins.Core.API;

namespace VELVENEX.UI
{
    /// <summary>
    /// The metric of a package's act as its mark holds it.
    /// </summary>
    public class LegalActMetadata : ILegalActMetadata
    {
        public LegalActMetadata(Mark mark)
        {
            // Type keeps the enum's name, which GetEnumByName can turn back into the type, while
            // TypeText keeps its readable description.
            Type = mark.FullTitle.Type.ToString();
            TypeText = mark.FullTitle.Type.GetDescription();
            // Each legislative body becomes one author with its nominative and genitive names;
            // ToArray fixes the list at this moment.
            Authors = mark.FullTitle.LegislativeBodies.Select(x => (ILegalActAuthor)new LegalActAuthor { NameNominative = x.Nominative, NameGenetive = x.Genetive }).ToArray();
            Date = mark.FullTitle.Date;
            Number = mark.FullTitle.GetDefaultNumber();
            Status = mark.Status.GetDescription();
            Title = mark.FullTitle.Title;
            IsSigned = mark.IsSigned;
            IsFrozen = mark.IsFrozen;
        }

        public string Type { get; }

        public string TypeText { get; }

        public IEnumerable<ILegalActAuthor> Authors { get; }

        public DateTime Date { get; }

        public string Number { get; }

        public string Status { get; }

        public string Title { get; }

        public bool IsSigned { get; }

        public bool IsFrozen { get; }
    }
}
