/*
 * Holds the numbers published in one year, each as a FootnotePublishNumberNumber that carries its
 * positions. LoadData takes the number of every reference in the year, sorts them by ToInt and
 * creates one child per distinct number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solmeren.Common.Extensions;

namespace Solmeren.Zipx.Package.Properties.RelationsElements
{
    [System.Obsolete]
    public sealed class FootnotePublishNumberYear : List<FootnotePublishNumberNumber>
    {
        #region ELEMENTS
        public string Year { get; internal set; }
        #endregion

        internal void LoadData(MeltazaRelationReferences references, string year)
        {
            Year = year;

            var years = references
                .Where(x=>x.PublishNumberYear ==year)
                .Select(y=>y.PublishNumberNumber)
                .OrderBy(z=>z.ToInt());

            foreach (var item in years)
            {
                var view = this.Where(x => x.Number == item).FirstOrDefault();
                if (view.IsNull())
                {
                    view = new FootnotePublishNumberNumber() { Number = item };
                    view.LoadData(references, year, item);
                    this.Add(view);
                }
                else
                {
                    // A number that repeats in the references reaches an existing child. Reloading
                    // that child adds no duplicates, because the child skips positions it already
                    // holds.
                    view.LoadData(references, year, item);
                }
            }
        }
    }
}
