/*
 * Reads per-member attributes of the LegalActRelationType and LegalActRelationKind enums by
 * reflection: each method looks up the enum field named by value.ToString() and inspects its
 * custom attributes. For a value with no named member, GetField returns null, the next call
 * throws, and the catch block turns that into a fallback. The fallbacks differ by method. A
 * missing plural genitive attribute gives the member name, but a failure gives an empty string. A
 * missing Visible attribute means visible, but a failure means hidden. A missing relation kind
 * gives the enum default.
 */
using CommonShared.Attributes;
using CommonShared.Enumerations;

namespace Solmeren.Common.Extensions.LegalAct
{
    public static class LegalActRelationTypeExtensions
    {
        public static string GetPluralGenitiveName(this LegalActRelationType value)
        {
            try
            {
                // Only the first attribute is used, since the loop returns on its first pass.
                foreach (PluralGenitiveAttribute attr in (PluralGenitiveAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(PluralGenitiveAttribute), false))
                {
                    return attr.Name;
                }
                return value.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        public static LegalActRelationKind GetRelationKind(this LegalActRelationType value)
        {
            try
            {
                foreach (RelationKindAttribute attr in (RelationKindAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(RelationKindAttribute), false))
                {
                    return attr.RelationKind;
                }
                return default(LegalActRelationKind);
            }
            catch
            {
                return default(LegalActRelationKind);
            }
        }

        public static bool IsRelationKindVisable(this LegalActRelationKind value)
        {
            try
            {
                foreach (VisibleAttribute attr in (VisibleAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(VisibleAttribute), false))
                {
                    return attr.IsVisible;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static bool IsInvalidating(this LegalActRelationType value)
        {
            try
            {
                // Invalidating and Amendment are marker attributes: their presence alone decides
                // the result.
                return ((InvalidatingAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(InvalidatingAttribute), false)).Length > 0;
            }
            catch
            {
                return false;
            }
        }

        public static bool IsAmendment(this LegalActRelationType value)
        {
            try
            {
                return ((AmendmentAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(AmendmentAttribute), false)).Length > 0;
            }
            catch
            {
                return false;
            }
        }
    }
}
