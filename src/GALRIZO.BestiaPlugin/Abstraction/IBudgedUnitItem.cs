/*
 * Describes one entry of a budget unit dictionary: its unit name kind, text, symbol, version
 * number and validity dates.
 */
using GALRIZO.BestiaPlugin.Enums;
using System;

namespace GALRIZO.BestiaPlugin.Abstraction
{
    public interface IBudgedUnitItem
    {
        BudgedUnitName BudgedUnitName
        {
            get;
            set;
        }

        string Text
        {
            get;
            set;
        }

        string Symbol
        {
            get;
            set;
        }

        int Version
        {
            get;
            set;
        }

        /// <summary>
        /// The interface does not require DateFrom to be earlier than DateTo.
        /// </summary>
        DateTime DateFrom
        {
            get;
            set;
        }

        DateTime DateTo
        {
            get;
            set;
        }
    }
}
