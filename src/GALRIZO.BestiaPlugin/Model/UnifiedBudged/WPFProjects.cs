/*
 * Holds the repeated Przedsiewziecie XML elements as an array of WPFProject, and orders instances
 * by hash code.
 */
using System;
using System.Xml.Serialization;

namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged
{
    /// <summary>
    /// Przedsięwzięcia
    /// </summary>
    public class WPFProjects : IComparable
    {
        /// <summary>
        /// Pozycje
        /// </summary>
        [XmlElement("Przedsiewziecie")]
        public WPFProject[] Positions { get; set; }
        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            if (obj.IsNull())
                return 1;
            // The order comes from object hash codes, not from content, and equal hashes compare
            // as 0.
            return GetHashCode().CompareTo(obj.GetHashCode());
        }
    }
}
