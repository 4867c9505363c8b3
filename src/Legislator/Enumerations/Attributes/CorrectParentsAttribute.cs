/*
 * Records which LegalActUnit values may enclose the marked unit, together with a Level.
 * EnumExtensions reads both back through GetCorrectParents and GetLevel, and only one may be
 * applied per target.
 */
using System;
using System.Collections.Generic;

namespace Legislator.Enumerations.Attributes
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public class CorrectParentsAttribute : Attribute
    {
        /// <summary>
        /// No constructor sets Level, so it stays 0 unless given as a named argument where the
        /// attribute is applied.
        /// </summary>
        public int Level { get; set; }
        public List<LegalActUnit> Parents { get; private set; }
        public bool HasParents
        {
            get
            {
                return Parents.IsNotNull() && Parents.Count > 0;
            }
        }

        private CorrectParentsAttribute() : base()
        {
            Parents = new List<LegalActUnit>();
        }

        /// <summary>
        /// Stores the given list itself; if it is null, HasParents reports false.
        /// </summary>
        public CorrectParentsAttribute(List<LegalActUnit> parents)
        {
            Parents = parents;
        }

        public CorrectParentsAttribute(params LegalActUnit[] parents) : this()
        {
            Parents.AddRange(parents);
        }
    }
}
