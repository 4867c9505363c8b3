/*
 * Attribute holding a list of page widths as doubles; the params constructor appends any given
 * values to the list the parameterless constructor creates, so Width starts as an empty list
 * rather than null.
 */
using System;
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast
{
    public class PageWidthAttribute : Attribute
    {
        public List<double> Width { get; set; }

        public PageWidthAttribute()
        {
            this.Width = new List<double>();
        }

        public PageWidthAttribute(params double[] width) : this()
        {
            if (width.IsNotNull() && width.Length > 0)
            {
                this.Width.AddRange(width);
            }
        }
    }
}
