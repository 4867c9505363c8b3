/*
 * Builds a year-grouped tree of publication numbers from a list of references. It adds one
 * FootnotePublishNumberYear for each distinct PublishNumberYear, sorted by the year string, and
 * each of those fills itself from the same references.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solmeren.Common.Extensions;

namespace Solmeren.Zipx.Package.Properties.RelationsElements
{

    [Obsolete]
    internal sealed class FootnotePublishNumber : List<FootnotePublishNumberYear>
    {
        public void LoadData(MeltazaRelationReferences references)
        {
            var years = references.OrderBy(x => x.PublishNumberYear).DistinctBy(x => x.PublishNumberYear);
            foreach (var year in years)
            {
                var o = new FootnotePublishNumberYear();
                o.LoadData(references, year.PublishNumberYear);
                this.Add(o);
            }
        }
    }
}
