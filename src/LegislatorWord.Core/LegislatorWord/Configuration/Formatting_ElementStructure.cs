/*
 * Holds paragraph and font settings for the heading elements of a legal act (document type, date,
 * issuing body, subject, legal basis, preamble) and for its structural units down to the tiret.
 * The constructor sets the shared defaults. Each static Settings_ method then builds one instance
 * for its element kind and overrides only what differs, such as alignment, weight, spacing, letter
 * case, indent or label word. The instances share no state: every property is an auto-property,
 * and each constructor call creates its own line-spacing rule.
 */
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using static LegislatorWord.DocTree.Logic.Paragraph.RangeFormat;

namespace LegislatorWord.Configuration
{
    /// <summary>
    /// Formatting preset for one structural unit or metadata element. The static Settings_ methods
    /// each return a fresh instance, so callers can change one without affecting others.
    /// </summary>
    public class Formatting_ElementStructure : IFormatting_ElementStructure
    {
        /// <summary>
        /// Bolds only the unit's label. The FontStyle property controls the whole text.
        /// </summary>
        public bool UnitBolded { get; set; }
        /// <summary>
        /// Set from the constructor argument. Each Settings_ method passes its own enum member, so
        /// a preset's ElementType always matches the method that built it.
        /// </summary>
        public ElementTypes ElementType { get; set; }
        /// <summary>
        /// No preset here sets this, so it stays false on every instance these methods return.
        /// </summary>
        public bool WithoutFormatting { get; set; }
        /// <summary>
        /// Label word shown before the number of a unit such as part or chapter. It is null for
        /// units that do not set one.
        /// </summary>
        public string DisplaySymbol { get; set; }
        public float FontSize { get; set; }
        public string FontName { get; set; }
        /// <summary>
        /// Regular by default. The document type, issuing body, subject and all six *Tytul presets
        /// switch it to bold.
        /// </summary>
        public FormattingSettings.FontStyle FontStyle { get; set; }
        /// <summary>
        /// Left at 0 by the constructor. Only the document type and issuing body presets set it, to
        /// 1.10.
        /// </summary>
        public float FontSpacing { get; set; }
        /// <summary>
        /// Never assigned here, so it is false on every preset.
        /// </summary>
        public bool Underlined { get; set; }
        /// <summary>
        /// No preset keeps the constructor's left alignment. Metadata headings and unit headings
        /// are centred; legal basis, preamble and article down to tiret are justified.
        /// </summary>
        public Paragraph_Alignment.AlignmentType Alignment { get; set; }
        /// <summary>
        /// Every preset keeps the one-and-a-half rule created in the constructor.
        /// </summary>
        public IParagraph_LineSpacingRule LineSpacing { get; set; }
        /// <summary>
        /// The presets use 6, 9, 12 or 18 here. For example, the document type takes 18 before and
        /// 12 after, and point takes 6 and 6.
        /// </summary>
        public float SpaceBefore { get; set; }
        public float SpaceAfter { get; set; }
        /// <summary>
        /// The presets use three values: none (the default), all for the issuing body, and
        /// firstLetter for the legal basis and every unit heading and title.
        /// </summary>
        public UpperCaseType UpperCaseType { get; set; }
        /// <summary>
        /// Stays 0 except in the legal basis and preamble presets, which set 0.75.
        /// </summary>
        public float FirstLineIdentInCm { get; set; }
        /// <summary>
        /// No preset sets a left indent, so it is 0 on all of them.
        /// </summary>
        public float LeftIdentInCm { get; set; }

        /// <summary>
        /// Element kinds that have presets. Each unit from part down to division has a paired title
        /// entry, styled separately.
        /// </summary>
        public enum ElementTypes
        {
            /// <summary>
            /// The members have no explicit values, so they number from 0 in declaration order:
            /// typDokumentu is 0 and tiret is 24. Inserting a member renumbers every member after
            /// it.
            /// </summary>
            typDokumentu,
            nrDokumentu,
            dataDokumentu,
            organWydajacy,
            przedmiotRegulacji,
            podstawaPrawna,
            preambula,
            /// <summary>
            /// From czesc to oddzialTytul the members alternate: a unit, then its title. That makes
            /// six pairs, and each member has its own Settings_ method.
            /// </summary>
            czesc,
            czescTytul,
            ksiega,
            ksiegaTytul,
            tytul,
            tytulTytul,
            dzial,
            dzialTytul,
            rozdzial,
            rozdzialTytul,
            oddzial,
            oddzialTytul,
            /// <summary>
            /// Article and the units below it have no title member. Their presets are justified
            /// rather than centred.
            /// </summary>
            artykul,
            paragraf,
            ustep,
            punkt,
            litera,
            tiret
        }

        /// <summary>
        /// Defaults for every preset: regular, left-aligned, 1.5 line spacing, no case change. Font
        /// name, font size and indents are left at null or 0, and spacing values stay 0 until a
        /// preset sets them.
        /// </summary>
        public Formatting_ElementStructure(ElementTypes elementType)
        {
            this.ElementType = elementType;
            this.FontStyle = FormattingSettings.FontStyle.regular;
            this.Alignment = LegislatorWord.DocTree.Logic.Paragraph.Paragraph_Alignment.AlignmentType.left;
            // Each instance gets a new rule object, so a change made through one preset's
            // LineSpacing does not reach another preset.
            this.LineSpacing = new Paragraph_LineSpacingRule(Paragraph_LineSpacingRule.SpacingType.OneAndHalf);
            this.UpperCaseType = UpperCaseType.none;
        }


        /// <summary>
        /// Document type preset: centred, bold, slightly wider letter spacing, and extra space
        /// above to separate it from the content before it.
        /// </summary>
        public static Formatting_ElementStructure Settings_TypDokumentu()
        {
            Formatting_ElementStructure formatting = new Formatting_ElementStructure(ElementTypes.typDokumentu);
            formatting.Alignment = LegislatorWord.DocTree.Logic.Paragraph.Paragraph_Alignment.AlignmentType.center;
            formatting.FontStyle = FormattingSettings.FontStyle.bold;
            // 18 is the largest space-before value among the presets. The other metadata presets
            // use 12.
            formatting.SpaceBefore = 18;
            formatting.SpaceAfter = 12;
            formatting.FontSpacing = 1.10f;
            return formatting;
        }

        /// <summary>
        /// Issuing body preset: rendered in upper case, bold and centred, with the same letter
        /// spacing as the document type.
        /// </summary>
        public static Formatting_ElementStructure Settings_OrganWydajacy()
        {
            Formatting_ElementStructure formatting = new Formatting_ElementStructure(ElementTypes.organWydajacy);
            formatting.Alignment = LegislatorWord.DocTree.Logic.Paragraph.Paragraph_Alignment.AlignmentType.center;
            formatting.FontStyle = FormattingSettings.FontStyle.bold;
            formatting.SpaceBefore = 12;
            formatting.SpaceAfter = 12;
            formatting.UpperCaseType = UpperCaseType.all;
            formatting.FontSpacing = 1.10f;
            return formatting;
        }

        /// <summary>
        /// Date preset: centred, regular weight, 12 before and after.
        /// </summary>
        public static Formatting_ElementStructure Settings_DataDokumentu()
        {
            Formatting_ElementStructure formatting = new Formatting_ElementStructure(ElementTypes.dataDokumentu);
            formatting.Alignment = LegislatorWord.DocTree.Logic.Paragraph.Paragraph_Alignment.AlignmentType.center;
            formatting.SpaceBefore = 12;
            formatting.SpaceAfter = 12;
            // This repeats the constructor default, so removing it changes nothing.
            formatting.UpperCaseType = UpperCaseType.none;
            return formatting;
        }

        /// <summary>
        /// Subject preset: bold and centred like the issuing body, but it leaves letter case as
        /// none, so the text keeps the case it was typed in.
        /// </summary>
        public static Formatting_ElementStructure Settings_PrzedmiotRegulacji()
        {
            Formatting_ElementStructure formatting = new Formatting_ElementStructure(ElementTypes.przedmiotRegulacji);
            formatting.FontStyle = FormattingSettings.FontStyle.bold;
            formatting.Alignment = LegislatorWord.DocTree.Logic.Paragraph.Paragraph_Alignment.AlignmentType.center;
            formatting.SpaceBefore = 12;
            formatting.SpaceAfter = 12;
            return formatting;
        }

        /// <summary>
        /// Legal basis preset: justified with a 0.75 cm first-line indent, and the first letter
        /// capitalised.
        /// </summary>
        public static Formatting_ElementStructure Settings_PodstawaPrawna()
        {
            Formatting_ElementStructure formatting = new Formatting_ElementStructure(ElementTypes.podstawaPrawna);
            formatting.Alignment = LegislatorWord.DocTree.Logic.Paragraph.Paragraph_Alignment.AlignmentType.justified;
            formatting.SpaceBefore = 12;
            formatting.SpaceAfter = 12;
            formatting.FirstLineIdentInCm = 0.75f;
            formatting.UpperCaseType = UpperCaseType.firstLetter;
            return formatting;
        }

        /// <summary>
        /// Preamble preset: same alignment, spacing and indent as the legal basis, but without the
        /// firstLetter case change.
        /// </summary>
        public static Formatting_ElementStructure Settings_Preambula()
        {
            Formatting_ElementStructure formatting = new Formatting_ElementStructure(ElementTypes.preambula);
            formatting.Alignment = LegislatorWord.DocTree.Logic.Paragraph.Paragraph_Alignment.AlignmentType.justified;
            formatting.SpaceBefore = 12;
            formatting.SpaceAfter = 12;
            formatting.FirstLineIdentInCm = 0.75f;
            return formatting;
        }

        /// <summary>
        /// The unit heading (part, book, title, division, chapter, section) is regular weight with
        /// a label word. The matching title preset is bold and has no label.
        /// </summary>
        public static Formatting_ElementStructure Settings_Czesc()
        {
            Formatting_ElementStructure formatting = new Formatting_ElementStructure(ElementTypes.czesc);
            formatting.Alignment = LegislatorWord.DocTree.Logic.Paragraph.Paragraph_Alignment.AlignmentType.center;
            formatting.SpaceBefore = 12;
            formatting.SpaceAfter = 12;
            // Capitalises only the first letter, unlike the issuing body's full upper case.
            formatting.UpperCaseType = UpperCaseType.firstLetter;
            // Set only on the six unit heading presets. Their title counterparts leave it null.
            formatting.DisplaySymbol = "Część";
            return formatting;
        }

        /// <summary>
        /// Identical to Settings_Czesc except that it is bold and has no DisplaySymbol.
        /// </summary>
        public static Formatting_ElementStructure Settings_CzescTytul()
        {
            Formatting_ElementStructure formatting = new Formatting_ElementStructure(ElementTypes.czescTytul);
            formatting.Alignment = LegislatorWord.DocTree.Logic.Paragraph.Paragraph_Alignment.AlignmentType.center;
            formatting.SpaceBefore = 12;
            formatting.SpaceAfter = 12;
            formatting.UpperCaseType = UpperCaseType.firstLetter;
            formatting.FontStyle = FormattingSettings.FontStyle.bold;
            return formatting;
        }

        /// <summary>
        /// Book heading: same settings as part, with its own label word.
        /// </summary>
        public static Formatting_ElementStructure Settings_Ksiega()
        {
            Formatting_ElementStructure formatting = new Formatting_ElementStructure(ElementTypes.ksiega);
            formatting.Alignment = LegislatorWord.DocTree.Logic.Paragraph.Paragraph_Alignment.AlignmentType.center;
            formatting.SpaceBefore = 12;
            formatting.SpaceAfter = 12;
            formatting.UpperCaseType = UpperCaseType.firstLetter;
            formatting.DisplaySymbol = "Księga";
            return formatting;
        }

        /// <summary>
        /// Book title: the bold, label-free counterpart of Settings_Ksiega.
        /// </summary>
        public static Formatting_ElementStructure Settings_KsiegaTytul()
        {
            Formatting_ElementStructure formatting = new Formatting_ElementStructure(ElementTypes.ksiegaTytul);
            formatting.Alignment = LegislatorWord.DocTree.Logic.Paragraph.Paragraph_Alignment.AlignmentType.center;
            formatting.SpaceBefore = 12;
            formatting.SpaceAfter = 12;
            formatting.UpperCaseType = UpperCaseType.firstLetter;
            formatting.FontStyle = FormattingSettings.FontStyle.bold;
            return formatting;
        }

        /// <summary>
        /// Title unit heading: same settings as part, with its own label word.
        /// </summary>
        public static Formatting_ElementStructure Settings_Tytul()
        {
            Formatting_ElementStructure formatting = new Formatting_ElementStructure(ElementTypes.tytul);
            formatting.Alignment = LegislatorWord.DocTree.Logic.Paragraph.Paragraph_Alignment.AlignmentType.center;
            formatting.SpaceBefore = 12;
            formatting.SpaceAfter = 12;
            formatting.UpperCaseType = UpperCaseType.firstLetter;
            formatting.DisplaySymbol = "Tytuł";
            return formatting;
        }

        /// <summary>
        /// Title of a title unit: the bold, label-free counterpart of Settings_Tytul.
        /// </summary>
        public static Formatting_ElementStructure Settings_TytulTytul()
        {
            Formatting_ElementStructure formatting = new Formatting_ElementStructure(ElementTypes.tytulTytul);
            formatting.Alignment = LegislatorWord.DocTree.Logic.Paragraph.Paragraph_Alignment.AlignmentType.center;
            formatting.SpaceBefore = 12;
            formatting.SpaceAfter = 12;
            formatting.UpperCaseType = UpperCaseType.firstLetter;
            formatting.FontStyle = FormattingSettings.FontStyle.bold;
            return formatting;
        }

        /// <summary>
        /// Division heading: same settings as part, with its own label word.
        /// </summary>
        public static Formatting_ElementStructure Settings_Dzial()
        {
            Formatting_ElementStructure formatting = new Formatting_ElementStructure(ElementTypes.dzial);
            formatting.Alignment = LegislatorWord.DocTree.Logic.Paragraph.Paragraph_Alignment.AlignmentType.center;
            formatting.SpaceBefore = 12;
            formatting.SpaceAfter = 12;
            formatting.UpperCaseType = UpperCaseType.firstLetter;
            formatting.DisplaySymbol = "Dział";
            return formatting;
        }

        /// <summary>
        /// Division title: the bold, label-free counterpart of Settings_Dzial.
        /// </summary>
        public static Formatting_ElementStructure Settings_DzialTytul()
        {
            Formatting_ElementStructure formatting = new Formatting_ElementStructure(ElementTypes.dzialTytul);
            formatting.Alignment = LegislatorWord.DocTree.Logic.Paragraph.Paragraph_Alignment.AlignmentType.center;
            formatting.SpaceBefore = 12;
            formatting.SpaceAfter = 12;
            formatting.UpperCaseType = UpperCaseType.firstLetter;
            formatting.FontStyle = FormattingSettings.FontStyle.bold;
            return formatting;
        }

        /// <summary>
        /// Chapter heading: same settings as part, with its own label word.
        /// </summary>
        public static Formatting_ElementStructure Settings_Rozdzial()
        {
            Formatting_ElementStructure formatting = new Formatting_ElementStructure(ElementTypes.rozdzial);
            formatting.Alignment = LegislatorWord.DocTree.Logic.Paragraph.Paragraph_Alignment.AlignmentType.center;
            formatting.SpaceBefore = 12;
            formatting.SpaceAfter = 12;
            formatting.UpperCaseType = UpperCaseType.firstLetter;
            formatting.DisplaySymbol = "Rozdział";
            return formatting;
        }

        /// <summary>
        /// Chapter title: the bold, label-free counterpart of Settings_Rozdzial.
        /// </summary>
        public static Formatting_ElementStructure Settings_RozdzialTytul()
        {
            Formatting_ElementStructure formatting = new Formatting_ElementStructure(ElementTypes.rozdzialTytul);
            formatting.Alignment = LegislatorWord.DocTree.Logic.Paragraph.Paragraph_Alignment.AlignmentType.center;
            formatting.SpaceBefore = 12;
            formatting.SpaceAfter = 12;
            formatting.UpperCaseType = UpperCaseType.firstLetter;
            formatting.FontStyle = FormattingSettings.FontStyle.bold;
            return formatting;
        }

        /// <summary>
        /// Section heading: same settings as part, with its own label word.
        /// </summary>
        public static Formatting_ElementStructure Settings_Oddzial()
        {
            Formatting_ElementStructure formatting = new Formatting_ElementStructure(ElementTypes.oddzial);
            formatting.Alignment = LegislatorWord.DocTree.Logic.Paragraph.Paragraph_Alignment.AlignmentType.center;
            formatting.SpaceBefore = 12;
            formatting.SpaceAfter = 12;
            formatting.UpperCaseType = UpperCaseType.firstLetter;
            formatting.DisplaySymbol = "Oddział";
            return formatting;
        }

        /// <summary>
        /// Section title: the bold, label-free counterpart of Settings_Oddzial.
        /// </summary>
        public static Formatting_ElementStructure Settings_OddzialTytul()
        {
            Formatting_ElementStructure formatting = new Formatting_ElementStructure(ElementTypes.oddzialTytul);
            formatting.Alignment = LegislatorWord.DocTree.Logic.Paragraph.Paragraph_Alignment.AlignmentType.center;
            formatting.SpaceBefore = 12;
            formatting.SpaceAfter = 12;
            formatting.UpperCaseType = UpperCaseType.firstLetter;
            formatting.FontStyle = FormattingSettings.FontStyle.bold;
            return formatting;
        }

        /// <summary>
        /// Article and paragraph presets bold their unit label and use more space above than below,
        /// 9 and 6. Sub-units from point down use 6 both ways.
        /// </summary>
        public static Formatting_ElementStructure Settings_Artykul()
        {
            Formatting_ElementStructure formatting = new Formatting_ElementStructure(ElementTypes.artykul);
            formatting.Alignment = LegislatorWord.DocTree.Logic.Paragraph.Paragraph_Alignment.AlignmentType.justified;
            // Bolds only the label, because FontStyle stays regular.
            formatting.UnitBolded = true;
            formatting.SpaceBefore = 9;
            formatting.SpaceAfter = 6;
            return formatting;
        }

        /// <summary>
        /// Matches Settings_Artykul in every setting except ElementType.
        /// </summary>
        public static Formatting_ElementStructure Settings_Paragraf()
        {
            Formatting_ElementStructure formatting = new Formatting_ElementStructure(ElementTypes.paragraf);
            formatting.Alignment = LegislatorWord.DocTree.Logic.Paragraph.Paragraph_Alignment.AlignmentType.justified;
            formatting.UnitBolded = true;
            formatting.SpaceBefore = 9;
            formatting.SpaceAfter = 6;
            return formatting;
        }

        /// <summary>
        /// Subsection keeps the larger space above but leaves its label unbolded.
        /// </summary>
        public static Formatting_ElementStructure Settings_Ustep()
        {
            Formatting_ElementStructure formatting = new Formatting_ElementStructure(ElementTypes.ustep);
            formatting.Alignment = LegislatorWord.DocTree.Logic.Paragraph.Paragraph_Alignment.AlignmentType.justified;
            // Explicitly false, which equals the bool default, so the label is never bolded from
            // this preset.
            formatting.UnitBolded = false;
            formatting.SpaceBefore = 9;
            formatting.SpaceAfter = 6;
            return formatting;
        }

        /// <summary>
        /// Point, letter and tiret presets share every value (justified, label not bolded, 6 before
        /// and after) and differ only in ElementType.
        /// </summary>
        public static Formatting_ElementStructure Settings_Punkt()
        {
            Formatting_ElementStructure formatting = new Formatting_ElementStructure(ElementTypes.punkt);
            formatting.Alignment = LegislatorWord.DocTree.Logic.Paragraph.Paragraph_Alignment.AlignmentType.justified;
            formatting.UnitBolded = false;
            formatting.SpaceBefore = 6;
            formatting.SpaceAfter = 6;
            return formatting;
        }

        /// <summary>
        /// Letter preset: same values as Settings_Punkt.
        /// </summary>
        public static Formatting_ElementStructure Settings_Litera()
        {
            Formatting_ElementStructure formatting = new Formatting_ElementStructure(ElementTypes.litera);
            formatting.Alignment = LegislatorWord.DocTree.Logic.Paragraph.Paragraph_Alignment.AlignmentType.justified;
            formatting.UnitBolded = false;
            formatting.SpaceBefore = 6;
            formatting.SpaceAfter = 6;
            return formatting;
        }

        /// <summary>
        /// Tiret preset: same values as Settings_Punkt and Settings_Litera.
        /// </summary>
        public static Formatting_ElementStructure Settings_Tiret()
        {
            Formatting_ElementStructure formatting = new Formatting_ElementStructure(ElementTypes.tiret);
            formatting.Alignment = LegislatorWord.DocTree.Logic.Paragraph.Paragraph_Alignment.AlignmentType.justified;
            formatting.UnitBolded = false;
            formatting.SpaceBefore = 6;
            formatting.SpaceAfter = 6;
            return formatting;
        }

    }
}
