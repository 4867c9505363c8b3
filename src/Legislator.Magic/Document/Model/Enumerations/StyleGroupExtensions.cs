/*
 * Reads the parent group declared on a StyleGroup member through StyleGroupParentAttribute, using
 * the first such attribute found.
 */
using Legislator.Magic.Document.Model.Attributes;

namespace Legislator.Magic.Document.Model.Enumerations
{
    public static class StyleGroupExtensions
    {
        public static StyleGroup GetParent(this StyleGroup value)
        {
            // A member without the attribute gives None. So does a value with no matching field,
            // such as an undefined number, because the null field lookup throws and the exception
            // is caught.
            try
            {
                var fieldInfo = value.GetType().GetField(value.ToString());
                var attribs = (StyleGroupParentAttribute[]) fieldInfo.GetCustomAttributes(
                    typeof(StyleGroupParentAttribute), false);
                return attribs.Length > 0 ? attribs[0].Group : StyleGroup.None;
            }
            catch
            {
                return StyleGroup.None;
            }
        }
    }
}
