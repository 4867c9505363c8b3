using System;
using System.Collections.Generic;

namespace DALDADOR.Common.Attributes
{
    /// <summary>
    /// Rodzaje elementów, które można utworzyć bezpośrednio pod danym elementem lub rodzajem struktury organizacyjnej.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class ChildrenAttribute : Attribute
    {
        public IEnumerable<OrganizationalStructureElementType> Elements { get; private set; }

        public ChildrenAttribute(params OrganizationalStructureElementType[] elements)
        {
            Elements = elements;
        }
    }
}
