/*
 * Holds every formatting option for one document and moves it to and from XML through XSerializer,
 * as an element named after the class. Save writes a standalone file, SaveAsNode returns a
 * detached element or merges it into a larger config tree, and Load/LoadNode fill this same
 * instance in place. After filling, both load paths attach a FontChanged handler and only then
 * repair missing or zero values. The repair's font assignments therefore already reach the two
 * table formats. Default builds an instance from an embedded XML resource, and Clone makes a deep
 * copy by a binary serialization round trip.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Linq;
using System.Xml.Serialization;
using Solmeren.Zipx.Properties;
using CommonShared;
using CommonShared.Enumerations;

namespace Solmeren.Zipx.Package.Properties.Formatting
{
    /// <summary>
    /// BinaryFormatter in Clone requires this type and every option type it reaches to carry this
    /// attribute, and each shown option class does.
    /// </summary>
    [Serializable]
    public sealed class DocumentOptionsData : CommonShared.ICloneable<DocumentOptionsData>, System.ICloneable, IProducesXml
    {
        public const string DEFAULT_USER_NAME = "Domyślne";

        /// <summary>
        /// XSerializer names the root element after the runtime type name, so this constant must
        /// stay equal to the class name for SaveAsNode and LoadNode to find their own elements.
        /// </summary>
        public const string NAME = "DocumentOptionsData";

        /// <summary>
        /// Source of the font family and size that both table formats copy whenever either value is
        /// assigned after loading.
        /// </summary>
        public LegalActFormattingOptions LegalActFormatting { get; set; }
        public ProjectNoteOptions ProjectNote { get; set; }
        public PageSetupOptions PageSetup { get; set; }
        public FooterOptions Footer { get; set; }
        public LegalActHeaderOptions LegalActHeader { get; set; }
        public TitleOptions Title { get; set; }
        public ElementFormatting Preambula { get; set; }
        public LegalBasisFormatting PodstawaPrawna { get; set; }
        public RedactionElementFormatting Tiret { get; set; }
        public RedactionElementFormatting PodwojneTiret { get; set; }
        public RedactionElementFormatting PotrojneTiret { get; set; }
        public RedactionElementFormatting PoczworneTiret { get; set; }
        public RedactionElementFormatting PopiatneTiret { get; set; }
        public RedactionElementFormatting Punkt { get; set; }
        public RedactionElementFormatting Litera { get; set; }
        public RedactionElementFormatting WielkaLitera { get; set; }
        public RedactionElementFormatting CyfraRzymska { get; set; }
        public ElementFormatting Srodtytul { get; set; }
        public RedactionElementFormatting Ustep { get; set; }
        public RedactionElementFormatting Paragraf { get; set; }
        public RedactionElementFormatting Artykul { get; set; }
        public ElementFormatting Akapit { get; set; }
        public ElementFormatting Blok { get; set; }
        public CitationElementFormatting Cytowanie { get; set; }
        public ElementFormatting ZnacznikNowelizacyjny { get; set; }
        public HigherOrderElementFormatting Czesc { get; set; }
        public HigherOrderElementFormatting Oddzial { get; set; }
        public HigherOrderElementFormatting Rozdzial { get; set; }
        public HigherOrderElementFormatting Dzial { get; set; }
        public HigherOrderElementFormatting Tyt { get; set; }
        public HigherOrderElementFormatting Ksiega { get; set; }
        public AttachmentElementFormatting Zalacznik { get; set; }
        public BinaryAttachmentElementFormatting ZalacznikBinarny { get; set; }
        /// <summary>
        /// Both table formats take their font from LegalActFormatting, through the FontChanged
        /// handler and through the repair fallback.
        /// </summary>
        public TableElementFormatting TabelaZObramowaniem { get; set; }
        public TableElementFormatting TabelaBezObramowaniem { get; set; }
        public SignatureElementFormatting Podpisy { get; set; }
        public FootNoteElementFormatting TrescPrzypisow { get; set; }
        public HistoricalElementFormatting Historyczny { get; set; }
        public JustificationElementFormatting Uzasadnienie { get; set; }

        /// <summary>
        /// Writes a complete file whose root carries a Name attribute set to userName and a comment
        /// with the entry assembly's product and version; XElement.Save overwrites an existing
        /// file.
        /// </summary>
        public void Save(string configFilePath, string userName)
        {
            var assembly = new AssemblyInformation(Assembly.GetEntryAssembly());
            var xs = new XSerializer() {CommentInfo = string.Format("{0} {1}", assembly.Product, assembly.Version), CustomAttribute = userName};

            if (xs.Serialize(this))
            {
                xs.SerializedObject.Save(configFilePath);
            }
        }

        /// <summary>
        /// Empty CommentInfo and CustomAttribute make XSerializer skip both the comment and the
        /// Name attribute, so the element holds only property children; null is returned only if
        /// Serialize declines.
        /// </summary>
        public XElement SaveAsNode()
        {
            var xs = new XSerializer() {CommentInfo = string.Empty, CustomAttribute = string.Empty};

            if (xs.Serialize(this))
            {
                return xs.SerializedObject;
            }

            return null;
        }

        /// <summary>
        /// Merges the serialized options into configFile and returns the new element, or null if
        /// serialization declines.
        /// </summary>
        public XElement SaveAsNode(XElement configFile, string userName)
        {
            var assembly = new AssemblyInformation(Assembly.GetEntryAssembly());
            var xs = new XSerializer() { CommentInfo = assembly.Product + " " + assembly.Version, CustomAttribute = userName };

            if (xs.Serialize(this))
            {
                // DescendantsAndSelf matches configFile itself too, so passing a bare
                // DocumentOptionsData element replaces the content of that root element.
                var xeTemplates = configFile.DescendantsAndSelf().Where(xe => xe.Name.LocalName == DocumentOptionsData.NAME);

                // The query is lazy and is re-run by each Count and First call, so all of them see
                // the tree as it is before any replacement.
                if (xeTemplates.Count() > 0)
                {
                    // A matching element with no child elements is left untouched, yet the freshly
                    // serialized element is still returned.
                    if (xeTemplates.First().HasElements)
                    {
                        // ReplaceWith needs a parent, so a match that is the tree's root keeps its
                        // own node and has its attributes and content swapped instead.
                        if (xeTemplates.First().Parent == null)
                        {
                            xeTemplates.First().ReplaceAll(xs.SerializedObject.Attributes(), xs.SerializedObject.Nodes());
                        }
                        else
                        {
                            xeTemplates.First().ReplaceWith(xs.SerializedObject);
                        }
                    }
                }
                else
                {
                    // With no match anywhere, the options become a new last child of configFile.
                    configFile.Add(xs.SerializedObject);
                }

                return xs.SerializedObject;
            }

            return null;
        }

        /// <summary>
        /// Fills this instance from a file and returns it; a missing file or any read failure
        /// surfaces as the exception thrown by XSerializer.Deserialize.
        /// </summary>
        public DocumentOptionsData Load(string configFilePath)
        {
            var xs = new XSerializer();
            xs.Deserialize(configFilePath, this);

            // The handler goes on before the repair, so a repaired legal-act font is also pushed
            // to both tables.
            SetFontChangedEvent();
            repairInvalidProperties();

            return this;
        }

        /// <summary>
        /// LegalActFormatting must be non-null here. Each call adds one more handler; every handler
        /// copies the same two values, so repeats give the same result. The handler overwrites both
        /// table fonts whenever the legal-act family or size is set.
        /// </summary>
        private void SetFontChangedEvent()
        {
			LegalActFormatting.FontChanged += (sender, e) =>
			{
				if (TabelaBezObramowaniem.IsNotNull())
				{
					TabelaBezObramowaniem.FontFamily = LegalActFormatting.FontFamily;
					TabelaBezObramowaniem.FontSize = LegalActFormatting.FontSize;
				}

				if (TabelaZObramowaniem.IsNotNull())
				{
					TabelaZObramowaniem.FontFamily = LegalActFormatting.FontFamily;
					TabelaZObramowaniem.FontSize = LegalActFormatting.FontSize;
				}
			};
        }

        /// <summary>
        /// Accepts either the options element itself or any element containing one; the first match
        /// in document order is used.
        /// </summary>
        public bool LoadNode(XElement configFile)
        {
            try
            {
				if (configFile.IsNotNull())
                {
                    var xeTemplates = (configFile.Name.LocalName == NAME ? configFile : configFile.DescendantsAndSelf().Where(x => x.Name.LocalName == NAME).FirstOrDefault());

                    if (xeTemplates.IsNotNull())
                    {
                        var xs = new XSerializer();
                        xs.Deserialize(xeTemplates, this);

                        SetFontChangedEvent();
                        repairInvalidProperties();

                        return true;
                    }
                }
            }
            catch { }

            return false;
        }

		/// <summary>
		/// Replaces unusable values left by an incomplete or older XML. LegalActHeader must be
		/// non-null when its counts are checked.
		/// </summary>
		private void repairInvalidProperties()
		{
			if (LegalActFormatting != null)
			{
				if (LegalActFormatting.FontFamily.IsNullOrEmpty())
				{
					LegalActFormatting.FontFamily = "Times New Roman";
				}

				// Example: a stored FontSize of 0 becomes 9. The setter then fires FontChanged, so
				// both tables are set to 9 as well.
				if (LegalActFormatting.FontSize < 1)
				{
					LegalActFormatting.FontSize = 9;
				}
			}

			// Tables fall back to the legal-act values, which the block above has already
			// repaired.
			if (TabelaBezObramowaniem.IsNotNull())
			{
				if (TabelaBezObramowaniem.FontFamily.IsNullOrEmpty())
				{
					TabelaBezObramowaniem.FontFamily = LegalActFormatting.FontFamily;
				}

				if (TabelaBezObramowaniem.FontSize < 1)
				{
					TabelaBezObramowaniem.FontSize = LegalActFormatting.FontSize;
				}
			}

			if (TabelaZObramowaniem.IsNotNull())
			{
				if (TabelaZObramowaniem.FontFamily.IsNullOrEmpty())
				{
					TabelaZObramowaniem.FontFamily = LegalActFormatting.FontFamily;
				}

				if (TabelaZObramowaniem.FontSize < 1)
				{
					TabelaZObramowaniem.FontSize = LegalActFormatting.FontSize;
				}
			}

			// Only this redaction level gets a built-in default when its element is absent; the
			// other levels stay as deserialized.
			if (this.PodwojneTiret == null)
			{
				this.PodwojneTiret = new RedactionElementFormatting
				{
					Alignment = TextAlignment.Justify,
					FirstLineIndent = -0.4,
					IsBold = false,
					IsCaps = false,
					KeepTogether = true,
					KeepWithNext = false,
					LeftIndent = 0.6,
					RightIndent = 0,
					LeftIndentWithPrior = true,
					NrPosition = NumberPosition.LeftInsideMargins,
					NrIsBold = false,
					NrPrefix = string.Empty,
					NrPostfix = string.Empty,
					LineSpacing = LineSpacingValue.Single,
					SpaceAfter = 0,
					SpaceBefore = 0
				};
			}

			// DefaultValue on these properties is metadata only and XSerializer ignores it, so a
			// missing or zero count is set to 20 here.
			if (this.LegalActHeader.DateEmptySpaceCount == 0)
			{
				this.LegalActHeader.DateEmptySpaceCount = 20;
			}
			if (this.LegalActHeader.NumberEmptySpaceCount == 0)
			{
				this.LegalActHeader.NumberEmptySpaceCount = 20;
			}
		}

        /// <summary>
        /// Default formatting options
        /// </summary>
        public static DocumentOptionsData Default
        {
            // Parses the embedded resource on every access and returns a new instance; unlike
            // Load, it attaches no font handler and runs no repair.
            get
            {
                var templates = new DocumentOptionsData();
                new XSerializer().Deserialize(XElement.Parse(Resources.Default), templates);

                return templates;
            }
        }

        public DocumentOptionsData Clone()
        {
            // Typed wrapper over the explicit ICloneable implementation below.
            return (this as System.ICloneable).Clone() as DocumentOptionsData;
        }

        object System.ICloneable.Clone()
        {
            // A serialize-then-deserialize round trip through memory produces a deep copy with no
            // shared option objects; the Clone streaming context flags the purpose for any type
            // that checks it.
            using (MemoryStream ms = new MemoryStream())
            {
                ISurrogateSelector ss = null;
                var formatter = new BinaryFormatter(ss, new StreamingContext(StreamingContextStates.Clone));

                formatter.Serialize(ms, this);
                // The stream must be rewound before reading back, or Deserialize starts at the
                // end.
                ms.Seek(0, SeekOrigin.Begin);

                return formatter.Deserialize(ms);
            }
        }

        /// <summary>
        /// IProducesXml entry point; gives the same element as the parameterless SaveAsNode, with
        /// no comment or Name attribute.
        /// </summary>
        public XElement GetXml()
        {
            return SaveAsNode();
        }

        /// <summary>
        /// The success flag from LoadNode is dropped, so a failed load leaves no signal here.
        /// </summary>
        public void LoadXml(XElement xml)
        {
            LoadNode(xml);
        }
    }
}
