/*
 * Reflection helper that tells whether a member carries XmlIgnoreAttribute; XSerializer uses it to
 * skip such properties both when writing and when reading.
 */
using CommonShared.Extensions;
using System;
using System.Reflection;
using System.Xml.Serialization;

namespace LegislatorWord.Common.Extensions
{

    public static class EnumEx
    {
        public static Boolean HasXmlIgnore(this MemberInfo info)
        {
            XmlIgnoreAttribute[] xattributes = (XmlIgnoreAttribute[])info.GetCustomAttributes(typeof(XmlIgnoreAttribute), false);
            if (xattributes.IsNotNull() && (xattributes.Length > 0))
                return true;
            return false;
        }
    }
}
