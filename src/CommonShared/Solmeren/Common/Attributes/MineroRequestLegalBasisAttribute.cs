/*
 * Attribute, usable once per target on any kind of target, whose constructor stores a string that
 * is read back through LegalBasis.
 */
using System;

namespace Solmeren.Common.Attributes
{
    /// <summary>
    /// Podstawa prawna wniosku.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public class MineroRequestLegalBasisAttribute : Attribute
    {
        public string LegalBasis { get; private set; }

        public MineroRequestLegalBasisAttribute(string value)
        {
            LegalBasis = value;
        }
    }
}
