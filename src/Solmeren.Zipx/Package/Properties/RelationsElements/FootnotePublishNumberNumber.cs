/*
 * Holds the distinct positions listed under one year and number pair; FootnotePublishNumberYear
 * fills it through LoadData. Positions are sorted by the ToInt value of their string, and any
 * position already in the list is skipped, so a repeated LoadData call adds only new positions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solmeren.Common.Extensions;

namespace Solmeren.Zipx.Package.Properties.RelationsElements
{
    [System.Obsolete]
    public sealed class FootnotePublishNumberNumber : List<FootnotePublishNumberPosition>
    {
        #region ELEMENTS
        public string Number { get; internal set; }
        #endregion

        internal void LoadData(MeltazaRelationReferences references, string year, string number)
        {
            Number = number;

            var numbers = references
                .Where(x => x.PublishNumberYear == year && x.PublishNumberNumber == number)
                .Select(y => y.PublishNumberPosition)
                .OrderBy(z => z.ToInt());

            foreach (var n in numbers)
            {
                // The match compares the position string exactly, so the same position appearing
                // in several references yields one entry.
                var obj = this.Where(x => x.Position == n).FirstOrDefault();
                if (obj.IsNull())
                {
                    obj = new FootnotePublishNumberPosition();
                    obj.LoadData(n);
                    this.Add(obj);
                }
            }
        }

    }
}
