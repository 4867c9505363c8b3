using Solmeren.Recognition.Shared.Enumerations;
using Solmeren.Recognition.Shared.Models.AmendmentRecognition;
using System;
using CommonShared.Enumerations;

namespace Solmeren.Recognition.Shared.Models
{
    /// <summary>
    /// Journal reference recognition model.
    /// </summary>
    public abstract class JournalReferenceBaseModel
    {
        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>

        public JournalType Type { get; set; }

        /// <summary>
        /// Gets or sets the year.
        /// </summary>
        /// <value>
        /// The year.
        /// </value>
        public int Year { get; set; }

        /// <summary>
        /// Gets or sets the number.
        /// </summary>
        /// <value>
        /// The number.
        /// </value>
        public int Number { get; set; }

        /// <summary>
        /// Gets or sets the position.
        /// </summary>
        /// <value>
        /// The position.
        /// </value>
        public int Position { get; set; }

        /// <summary>
        /// Gets or sets the document date.
        /// </summary>
        /// <value>
        /// The date.
        /// </value>

        public DateTime? DocumentDate { get; set; }

        /// <summary>
        /// Gets or sets the position text index.
        /// </summary>
        /// <value>
        /// The position text index.
        /// </value>

        public int PositionTextIndex { get; set; }
    }
}
