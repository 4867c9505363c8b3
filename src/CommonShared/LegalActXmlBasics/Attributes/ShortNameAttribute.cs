/*
 * Attribute that holds one string, ShortName, which only its constructor sets and outside code can
 * only read.
 */
using System;

namespace CommonShared.LegalActXmlBasics.Attributes
{
    public class ShortNameAttribute : Attribute
    {
        public string ShortName { get; private set; }

        public ShortNameAttribute(string name)
        {
            ShortName = name;
        }
    }
}
