/*
 * Layout of the legal-act header: its type, alignment, the optional parts with their own fonts,
 * the blank space for an unknown number or date, and a stamp. Nested option classes become nested
 * XML elements under this one.
 */
using System;
using CommonShared.Enumerations;
using CommonShared;
using System.ComponentModel;

namespace Solmeren.Zipx.Package.Properties.Formatting
{
	[Serializable]
	public sealed class LegalActHeaderOptions
	{
		public LegalActHeaderType Type { get; set; }
		public TextAlignment Alignment { get; set; }
		public LegalActTypeOptions LegalActType { get; set; }
		public NumberOptions Number { get; set; }
		public LegislativeBodyOptions LegislativeBody { get; set; }
		public DateOptions Date { get; set; }
		public EmptySpaceType NumberEmptySpace { get; set; }
		/// <summary>
		/// This attribute does not set the value; a freshly created instance holds 0 until
		/// DocumentOptionsData's repair turns 0 into 20.
		/// </summary>
		[DefaultValue(20)]
		public int NumberEmptySpaceCount { get; set; }
		/// <summary>
		/// Paired with DateEmptySpaceCount, in the same way as NumberEmptySpace and its count
		/// above.
		/// </summary>
		public EmptySpaceType DateEmptySpace { get; set; }
		/// <summary>
		/// Same as NumberEmptySpaceCount: 0 is replaced by 20 during repair.
		/// </summary>
		[DefaultValue(20)]
		public int DateEmptySpaceCount { get; set; }
		public string CityName { get; set; }
		public bool ShowEmblem { get; set; }
		/// <summary>
		/// Nested element; XSerializer creates the instance with Activator if it is null when its
		/// element is found.
		/// </summary>
		public StampSettings Stamp { get; set; }
		public bool ShowJournalHeader { get; set; }

        /// <summary>
        /// The initializer keeps a new instance non-null even when the XML has no Concerned
        /// element.
        /// </summary>
        public string Concerned { get; set; } = string.Empty;

        /// <summary>
        /// Nested classes must stay [Serializable] for DocumentOptionsData.Clone and need a
        /// parameterless constructor for XSerializer.
        /// </summary>
        [Serializable]
		public sealed class LegalActTypeOptions
		{
			public bool IsBold { get; set; }
			public bool IsCaps { get; set; }
			public string FontFamily {get;set;}
			public int FontSize {get;set;}
		}

		[Serializable]
		public sealed class NumberOptions
		{
			public bool IsBold { get; set; }
			public bool IsCaps { get; set; }
			public bool ShowAlways { get; set; }
			public LegalActNumberPosition NumberPosition { get; set; }
			public bool DontShowPrefix { get; set; }
			public string FontFamily { get; set; }
			public int FontSize { get; set; }
		}

		[Serializable]
		public sealed class LegislativeBodyOptions
		{
			public bool Visible { get; set; }
			public bool IsBold { get; set; }
			public bool IsCaps { get; set; }
			public bool AdditionalBreakLine { get; set; }
			public string FontFamily { get; set; }
			public int FontSize { get; set; }
		}

		[Serializable]
		public sealed class DateOptions
		{
			public bool IsBold { get; set; }
			public bool IsCaps { get; set; }
			public bool ShowAlways { get; set; }
			public double SpaceBefore { get; set; }
			public double SpaceAfter { get; set; }
			public bool WithoutYearShortcut { get; set; }
			public bool WithoutYearWhenDateIsEmpty { get; set; }
			public string FontFamily { get; set; }
			public int FontSize { get; set; }
		}

		[Serializable]
		public sealed class StampSettings
		{
			public bool Visible {get;set;}
			public bool ShowEmblem { get; set; }
			public double SpaceBefore { get; set; }
			public double SpaceAfter { get; set; }
			public LineSpacingValue LineSpacing { get; set; }
			public string FontFamily { get; set; }
			public int FontSize { get; set; }
			public string Text { get; set; }
		}
	}
}
