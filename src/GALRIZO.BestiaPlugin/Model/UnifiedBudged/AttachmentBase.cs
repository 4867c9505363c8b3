/*
 * Base types of the attachment model. AttachmentBase orders objects by hash code. Attachment holds
 * its positions as "Pozycja" XML elements. It can find a matching position, with null fields
 * acting as wildcards, list the distinct task kinds in use, and find the index of the nearest
 * following position when an exact one is absent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using GALRIZO.BestiaPlugin.Enums;

namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged
{
    public abstract class AttachmentBase : IComparable
    {
        public abstract override string ToString();

        public int CompareTo(object? obj)
        {
            if (obj.IsNull())
                return 1;
            // A null argument returns 1, so this object sorts after null; otherwise only the two
            // hash codes are compared.
            return this.GetHashCode().CompareTo(obj.GetHashCode());
        }
    }
    public abstract class Attachment : AttachmentBase
    {
        [XmlElement("Pozycja")]
        public Position[]? Positions { get; set; }

        public Position? Find(Position other)
        {
            if (Positions.IsNotNull() && other.IsNotNull())
            {
                try
                {
                    // A null field on a stored position matches any value in other, while a
                    // non-null field must be equal. A position with null Chapter and Section "801"
                    // matches any chapter within section 801, and the first match in array order
                    // wins.
                    return Positions!.Where(x => (x.Chapter.IsNotNull() ? x.Chapter.Equals(other.Chapter) : true) &&
                                                (x.Section.IsNotNull() ? x.Section.Equals(other.Section) : true) &&
                                                (x.Paragraph.IsNotNull() ? x.Paragraph.Equals(other.Paragraph) : true) &&
                                                (x.ParagraphExtension.IsNotNull()
                                                    ? x.ParagraphExtension.Equals(other.ParagraphExtension)
                                                    : true) &&
                                                (x.Kind.IsNotNull() ? x.Kind.Equals(other.Kind) : true) &&
                                                (x.TaskSymbol.IsNotNull() ? x.TaskSymbol.Equals(other.TaskSymbol) : true)
                    ).FirstOrDefault();
                }
                catch (Exception ex)
                {
                    // Any exception is written to the console and the method returns null.
                    Console.WriteLine(ex.ToString());
                }
            }
            return null;
        }

        /// <summary>
        /// Zwraca listę wszystkich wykorzystywanych zadań
        /// </summary>
        /// <returns></returns>
        public IEnumerable<TaskKind> GetTaskKindList()
        {
            // Only positions with a Kind count, and duplicates are removed; the result is empty
            // when Positions is null.
            List<TaskKind> result = new List<TaskKind>();
            if (Positions.IsNotNull())
                result.AddRange(Positions!.Where(x => x.Kind.IsNotNull()).Select(x => x.Kind.Kind).Distinct());
            return result;
        }

        /// <summary>
        /// Wyszukuje indeks najbardziej zbliżonej pozycji gdy nie istnieje wskazana
        /// </summary>
        /// <param name="other">Numer wzorcowej wzorcowania</param>
        /// <returns>indeks</returns>
        public int FindSimilarIndex(Position other)
        {
            if (Positions.IsNotNull())
            {
                try
                {
                    // The first pass keeps positions whose section is at least other's, then
                    // chapter at least other's, then paragraph at least other's. It returns the
                    // first survivor of the last non-empty chapter or paragraph filter, in array
                    // order.
                    if (Positions.Length > 0 && other.Section.IsNotNull())
                    {

                        var sectionFiltering = Positions!
                            .Where(x => x.Section.IsNotNull() && x.Section.Value.ToInt() >= other.Section.Value.ToInt()).ToList();

                        if (sectionFiltering.Count > 0 && other.Chapter.IsNotNull())
                        {
                            var chapterFiltering = sectionFiltering
                                .Where(x => x.Chapter.IsNotNull() && x.Chapter.Value.ToInt() >= other.Chapter.Value.ToInt()).ToList();

                            if (chapterFiltering.Count > 0)
                            {
                                var paragraphFiltering = chapterFiltering
                                    .Where(x => x.Paragraph.IsNotNull() &&
                                                x.Paragraph.Value.ToInt() >= other.Paragraph.Value.ToInt()).ToList();

                                if (paragraphFiltering.Count > 0)
                                {
                                    // Example: other = (801, 80101, 4010) with positions [(750,
                                    // 75011, 4010), (801, 80101, 4210)]. Only the second passes
                                    // all three filters, so the result is 1.
                                    return Positions!.ToList().IndexOf(paragraphFiltering.First());
                                }
                                else
                                {
                                    return Positions!.ToList().IndexOf(chapterFiltering.First());
                                }
                            }
                        }
                    }
                    // Fallback: the first position strictly greater in paragraph, and in section
                    // and chapter wherever both sides have them.
                    var result = Positions!
                        .Where(x => (x.Section.IsNotNull() && other.Section.IsNotNull() ? x.Section.Value.ToInt() > other.Section.Value.ToInt() : true) &&
                                    (x.Chapter.IsNotNull() && other.Chapter.IsNotNull() ? x.Chapter.Value.ToInt() > other.Chapter.Value.ToInt() : true) &&
                                    (x.Paragraph.Value.ToInt() > other.Paragraph.Value.ToInt()))
                        .FirstOrDefault();
                    if (result.IsNotNull())
                        return Positions!.ToList().IndexOf(result);
                }
                catch (Exception ex)
                {
                    // Exceptions are printed and the method falls through to -1, which also means
                    // no position was found.
                    Console.WriteLine(ex.ToString());
                }
            }
            return -1;
        }



    }

}
