/*
 * Attribute that carries a list of page symbol strings; the params constructor appends any given
 * symbols to the list the parameterless constructor always creates, so Symbols is never null.
 */
using System;
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast
{
    public class PageSymbolsAttribute : Attribute
    {
        public List<String> Symbols { get; }

        public PageSymbolsAttribute()
        {
            this.Symbols = new List<String>();
        }

        public PageSymbolsAttribute(params string[] symbols ) : this()
        {
            if(symbols.IsNotNull() && symbols.Length > 0)
            {
                this.Symbols.AddRange(symbols);
            }

            
        }     

    }
}
