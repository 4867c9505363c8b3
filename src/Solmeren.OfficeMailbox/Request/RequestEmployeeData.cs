/*
 * Holds an employee's name and function for a request and splits the surname into numbered
 * segments for the request XML.
 */
using System;
using System.Collections.Generic;
using Solmeren.OfficeMailbox.Request.Meta;

namespace Solmeren.OfficeMailbox.Request
{
    /// <summary>
    /// Dane pracownika wniosku
    /// </summary>
    public sealed class RequestEmployeeData
    {
        public string FirstName { get; set; }
        public string Surname { get; set; }
        public string Function { get; set; }

        internal List<XPersonSurname> GetSurname()
        {
            var surnames = new List<XPersonSurname>();
            // Splits on space, hyphen and en dash and drops empty pieces. For example, "Abc-Def"
            // gives two entries with segments 0 and 1, since the segment is the piece's position
            // cast to XSurnameSegment. Surname must be non-null.
            string[] parts = Surname.Split(new[] { ' ', '-', '–' }, StringSplitOptions.RemoveEmptyEntries);
            for (int index = 0; index < parts.Length; index++)
            {
                surnames.Add(new XPersonSurname
                {
                    Segment = (XSurnameSegment)index,
                    Value = parts[index]
                });
            }
            return surnames;
        }
    }
}
