/*
 * Attribute tying a target to one LegalActRelationKind value, set only through the constructor
 * because the setter is private.
 */
using CommonShared.Enumerations;
using System;

namespace CommonShared.Attributes
{
    [AttributeUsage(AttributeTargets.All)]
    public class RelationKindAttribute : Attribute
    {
        public LegalActRelationKind RelationKind { get; private set; }
        public RelationKindAttribute(LegalActRelationKind kind)
        {
            RelationKind = kind;
        }
    }
}
