/*
 * Element base whose Validate rejects a null or empty Value, throwing a plain Exception with a
 * Polish message that names the element.
 */
using System;

namespace Solmeren.ProjectsCommon.ArchivePackages.Metadata
{
    public abstract class NotEmptyValueElementBase : Solmeren.ArchivePackages.Xml.XmlElementBase
    {
        public NotEmptyValueElementBase() 
        { }

        public NotEmptyValueElementBase(string value) : base(value)
        { }

        public override void Validate()
        {
            // A value of only spaces passes.
            if (String.IsNullOrEmpty(Value))
            {
                throw new Exception($"Wartość elementu: {Name} nie może być pusta!");
            }
        }
    }
}
