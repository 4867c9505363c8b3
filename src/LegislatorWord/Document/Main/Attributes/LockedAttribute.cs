/*
 * Holds the name of the locking attribute and turns a boolean enumeration value into the
 * attribute's stored text, using that value's description from GetDescription.
 */
using CommonShared.Extensions;
using LegislatorWord.Document.Main.Providers.Interfaces;
using LegislatorWord.Document.UserControls;
using LegislatorWord.DocTree;
using System.Windows.Forms;
using LegislatorWord.Document.Main.Models;
using System;
using AttrValue = LegislatorWord.Document.Main.Enumerations.BooleanValues;

namespace LegislatorWord.Document.Main.Attributes
{
    static internal class LockedAttribute
    {
        public const string Name = "zablokowany";

        public static string GetValue(AttrValue valueName)
        {
            return valueName.GetDescription();
        }
    }

}
