using Solmeren.Recognition.Shared.Models;
using Solmeren.Recognition.Shared;
using System;
using CommonShared.Enumerations;

namespace Solmeren.Recognition.Shared.Models
{
    /// <summary>
    /// Journal recognition model.
    /// </summary>
    /// <seealso cref="IJournal" />
    public class Journal : IJournal
    {
        /// <summary>
        /// Gets or sets the year.
        /// </summary>
        /// <value>
        /// The year.
        /// </value>

        public int? Year { get; set; }

        /// <summary>
        /// Gets or sets the position.
        /// </summary>
        /// <value>
        /// The position.
        /// </value>

        public int? Position { get; set; }

        /// <summary>
        /// Gets or sets the number.
        /// </summary>
        /// <value>
        /// The number.
        /// </value>

        public int? Number { get; set; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>

        public JournalType? Type { get; set; }

        /// <summary>
        /// Gets or sets the full text.
        /// </summary>
        /// <value>
        /// The full text.
        /// </value>

        public string FullText { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is fully filled.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is fully filled; otherwise, <c>false</c>.
        /// </value>

        public Boolean IsFullyFilled
        {
            get
            {
                // Number is not required; FullText must be non-empty and year, position and type
                // must be set.
                return !String.IsNullOrEmpty(FullText) && Year.HasValue && Position.HasValue && Type.HasValue;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is empty.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is empty; otherwise, <c>false</c>.
        /// </value>

        public Boolean IsEmpty
        {
            get
            {
                // FullText and Number are ignored, so a journal holding only text still counts as
                // empty.
                return !Year.HasValue && !Position.HasValue && !Type.HasValue;
            }
        }

        /// <summary>
        /// Set apart from the constructor; a new instance starts at 0.
        /// </summary>
        public int PositionTextIndex { get; set; }

        public Journal() { }
        public Journal(int year, int? nr, int position, JournalType journalType,
            string journalInfoString)
        {
            Year = year;
            Number = nr;
            Position = position;
            Type = journalType;
            FullText = journalInfoString;
        }
    }
}
