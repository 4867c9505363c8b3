/*
 * Holds the formatting configuration for a legal-document tree and applies it to structure
 * elements. LoadDefaultSettings builds a configuration with fixed document font, alignment and
 * flags, plus one entry for each element type it adds. GetSettings finds an element type's entry
 * by linear search. Each LoadSettings_ method looks up its type's entry and returns silently when
 * there is none. Otherwise it copies paragraph-level properties through SetMainProperties and
 * then, unless the element's WithoutFormatting ends up set, applies run formatting. The title
 * loaders also hand the title's paragraph format to a companion unit element, after setting that
 * format in the same call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;

using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;

namespace LegislatorWord.Configuration
{
    /// <summary>
    /// ElementsSettings is a plain list, so GetSettings returns the first entry whose ElementType
    /// matches, and any later entry of the same type is never used.
    /// </summary>
    public class FormattingSettings : IFormattingSettings
    {
        /// <summary>
        /// The numeric values put bold at 1 and italic at 2, so bold_italic is 3, their sum.
        /// GetFormat compares whole values, though, rather than testing bits. Each member carries a
        /// Description attribute for code that reads it through System.ComponentModel.
        /// </summary>
        public enum FontStyle
        {
            [Description("normalny")]
            regular = 0,
            [Description("pogrubienie")]
            bold = 1,
            [Description("kursywa")]
            italic = 2,
            [Description("pogrubienie kursywa")]
            bold_italic = 3
        }

        //Łączne wcięcie od lewego marginesu strony wszystkich elementów struktury normy prawnej włączając symbole normy
        public float GlobalLeftIndentInCm { get; set; }
        /// <summary>
        /// Recomputed from GlobalLeftIndentInCm on every read. With the default of 0.75 cm it
        /// yields 0.75 × 28.429134 ≈ 21.32 points.
        /// </summary>
        public float GlobalLeftIndentInPoints 
        {
            get
            {
                return CentimetersToPoints(GlobalLeftIndentInCm);
            }
        }

        /// <summary>
        /// The constructor fills this with an empty Formatting_Document, and LoadDefaultSettings
        /// replaces it with a populated one.
        /// </summary>
        public IFormatting_Document DocumentSettings { get; set; }
        /// <summary>
        /// Starts empty after the constructor, so every LoadSettings_ method and
        /// SetUnitParentChildBolded changes nothing until entries are added.
        /// </summary>
        public List<IFormatting_ElementStructure> ElementsSettings { get; set; }

        /// <summary>
        /// These switches are only stored here; no method of this class reads them.
        /// </summary>
        public bool AutoAttachment { get; set; }
        public bool AutoAttachments { get; set; }
        public bool AutoAttachmentBreak { get; set; }
        public bool AutoAttachmentsBreak { get; set; }

        public bool FormatUnitErrors { get; set; }
        public bool RemoveOrphansAndWidows { get; set; }

        /// <summary>
        /// Leaves GlobalLeftIndentInCm at 0, all flags false and no element entries. Callers
        /// wanting the standard configuration use LoadDefaultSettings instead.
        /// </summary>
        public FormattingSettings()
        {
            this.DocumentSettings = new Formatting_Document();
            this.ElementsSettings = new List<IFormatting_ElementStructure>();
        }

        /// <summary>
        /// Builds a fresh instance on every call, so one caller can modify the returned settings
        /// without affecting another caller's copy.
        /// </summary>
        public static FormattingSettings LoadDefaultSettings()
        {
            try
            {
                FormattingSettings uSet = new FormattingSettings();
                uSet.GlobalLeftIndentInCm = 0.75f;
                uSet.AutoAttachment = true;
                uSet.AutoAttachments = true;
                uSet.AutoAttachmentBreak = true;
                uSet.AutoAttachmentsBreak = true;
                uSet.FormatUnitErrors = true;
                uSet.RemoveOrphansAndWidows = true;

                // Replaces the empty Formatting_Document that the constructor created on uSet.
                Formatting_Document doc = new Formatting_Document();
                doc.FontSize = 11;
                doc.FontName = "Times New Roman";
                doc.Alignment = Paragraph_Alignment.AlignmentType.justified;
                doc.LineSpacing = new Paragraph_LineSpacingRule(Paragraph_LineSpacingRule.SpacingType.None);
                uSet.DocumentSettings = doc;

                // The order of these entries matters only to GetSettings, which returns the first
                // match. A second entry for a type already in the list would never be found.
                List<IFormatting_ElementStructure> elemList = new List<IFormatting_ElementStructure>();
                elemList.Add(Formatting_ElementStructure.Settings_TypDokumentu());
                elemList.Add(Formatting_ElementStructure.Settings_OrganWydajacy());
                elemList.Add(Formatting_ElementStructure.Settings_DataDokumentu());
                elemList.Add(Formatting_ElementStructure.Settings_PrzedmiotRegulacji());
                elemList.Add(Formatting_ElementStructure.Settings_PodstawaPrawna());
                elemList.Add(Formatting_ElementStructure.Settings_Preambula());
                elemList.Add(Formatting_ElementStructure.Settings_Czesc());
                elemList.Add(Formatting_ElementStructure.Settings_CzescTytul());
                elemList.Add(Formatting_ElementStructure.Settings_Ksiega());
                elemList.Add(Formatting_ElementStructure.Settings_KsiegaTytul());
                elemList.Add(Formatting_ElementStructure.Settings_Dzial());
                elemList.Add(Formatting_ElementStructure.Settings_DzialTytul());
                elemList.Add(Formatting_ElementStructure.Settings_Tytul());
                elemList.Add(Formatting_ElementStructure.Settings_TytulTytul());
                elemList.Add(Formatting_ElementStructure.Settings_Rozdzial());
                elemList.Add(Formatting_ElementStructure.Settings_RozdzialTytul());
                elemList.Add(Formatting_ElementStructure.Settings_Oddzial());
                elemList.Add(Formatting_ElementStructure.Settings_OddzialTytul());
                elemList.Add(Formatting_ElementStructure.Settings_Artykul());
                elemList.Add(Formatting_ElementStructure.Settings_Paragraf());
                elemList.Add(Formatting_ElementStructure.Settings_Ustep());
                elemList.Add(Formatting_ElementStructure.Settings_Punkt());
                elemList.Add(Formatting_ElementStructure.Settings_Litera());
                elemList.Add(Formatting_ElementStructure.Settings_Tiret());

                uSet.ElementsSettings = elemList;

                return uSet;
            }
            catch (Exception ex)
            {
                // Any failure from the element factories reaches the caller as a plain Exception
                // with a fixed prefix on its message, and the original exception is kept as
                // InnerException.
                throw new Exception("LoadDefaultUserSettings: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Scans ElementsSettings in order and returns the first entry whose ElementType equals
        /// elemType, or null when none matches. Every caller in this class treats null as "leave
        /// the element unchanged".
        /// </summary>
        public IFormatting_ElementStructure GetSettings(Formatting_ElementStructure.ElementTypes elemType)
        {
            foreach (IFormatting_ElementStructure elemSet in this.ElementsSettings)
            {
                if (elemType == elemSet.ElementType)
                    return elemSet;
            }

            return null;
        }

        /// <summary>
        /// Replaces the range's whole Format with a new one, so any format the range had before is
        /// discarded.
        /// </summary>
        public static void SetFormat(IFormatting_ElementStructure s, IParagraphRange pRange)
        {
            pRange.Format = GetFormat(s);
        }

        /// <summary>
        /// Maps FontStyle onto the two flags of a new RangeFormat. Bold is set for bold and
        /// bold_italic, italic for italic and bold_italic, and regular sets neither, so bold_italic
        /// yields RangeFormat(true, true). Letter spacing and upper-case handling are then copied
        /// from the entry.
        /// </summary>
        public static IRangeFormat GetFormat(IFormatting_ElementStructure s)
        {
            FontStyle style = s.FontStyle;

            IRangeFormat format = new RangeFormat(
                style == FontStyle.bold
                || style == FontStyle.bold_italic,
                style == FontStyle.italic
                || style == FontStyle.bold_italic
            );
            format.Spacing = s.FontSpacing;
            format.UpperCase = s.UpperCaseType;

            return format;
        }

        /// <summary>
        /// The element's paragraph-wide format set here is what the title loaders later copy to
        /// their companion unit element.
        /// </summary>
        public static void SetFormatOfWholeParagraph(IStructureElement sEl, IFormatting_ElementStructure s)
        {
            IRangeFormat format = GetFormat(s);

            sEl.FormatOfParagraph = format;
        }

        /// <summary>
        /// Every range in DocDisplayValue gets its own RangeFormat instance, because SetFormat
        /// calls GetFormat once for each range.
        /// </summary>
        public static void SetFormatOfDocDisplayValue(IStructureElement sEl, IFormatting_ElementStructure s)
        {
            foreach (IParagraphRange pRange in sEl.DocDisplayValue)
                SetFormat(s, pRange);
        }

        /// <summary>
        /// A null FontName, or a FontSize of zero or less, counts as "not set" and leaves the
        /// element's current value in place.
        /// </summary>
        public static void SetFont(IStructureElement sEl, IFormatting_ElementStructure s)
        {
            if (s.FontName != null)
                sEl.FontName = s.FontName;

            if (s.FontSize > 0)
                sEl.FontSize = s.FontSize;
        }

        /// <summary>
        /// Multiplies by a fixed factor. For example, 2 cm gives 2 × 28.429134 = 56.858268 points.
        /// </summary>
        private static float CentimetersToPoints(float cm)
        {
            //cm to points
            float pt = 28.429134f * cm;

            return pt;
        }

        /// <summary>
        /// WithoutFormatting is copied first because the LoadSettings_ callers read it back from
        /// the element right after this call to decide whether run formatting is applied. Alignment
        /// none and indents of zero or less keep the element's existing values, while line spacing
        /// and space before and after are always overwritten.
        /// </summary>
        public static void SetMainProperties(IStructureElement sEl, IFormatting_ElementStructure s)
        {
            sEl.WithoutFormatting = s.WithoutFormatting;

            SetFont(sEl, s);

            if(s.Alignment != Paragraph_Alignment.AlignmentType.none)
                sEl.Paragraph_Alignment.Type = s.Alignment;

            // Indents are stored in centimetres and converted to points here. For example, 1.25 cm
            // becomes 1.25 × 28.429134 ≈ 35.54 points.
            if (s.FirstLineIdentInCm > 0)
                sEl.Paragraph_FirstLineIndent = new Paragraph_Indent(CentimetersToPoints(s.FirstLineIdentInCm));

            if (s.LeftIdentInCm > 0)
                sEl.Paragraph_LeftIndent = new Paragraph_Indent(CentimetersToPoints(s.LeftIdentInCm));
            
            sEl.LineSpacingRule = s.LineSpacing;
            sEl.SpaceBefore = s.SpaceBefore;
            sEl.SpaceAfter = s.SpaceAfter;
        }

        /// <summary>
        /// Unit elements get alignment and spacing only, with no font, indent, symbol or
        /// WithoutFormatting handling. Only the first range of DocDisplayValue is reformatted, bold
        /// according to UnitBolded and never italic. It assumes DocDisplayValue holds at least one
        /// range.
        /// </summary>
        public static void SetUnitProperties(IStructureElement sEl, IFormatting_ElementStructure s)
        {
            if (s.Alignment != Paragraph_Alignment.AlignmentType.none)
                sEl.Paragraph_Alignment.Type = s.Alignment;

            sEl.LineSpacingRule = s.LineSpacing;
            sEl.SpaceBefore = s.SpaceBefore;
            sEl.SpaceAfter = s.SpaceAfter;

            IParagraphRange pRange = sEl.DocDisplayValue[0];
            pRange.Format = new RangeFormat(s.UnitBolded, false);
        }

        /// <summary>
        /// For an element that carries both a parent and a child unit, sets bold on the first range
        /// of DocDisplayValue from the parent type's UnitBolded, and on the first range of
        /// DocDisplayValue2 from the child type's. If either type has no entry, nothing changes.
        /// Both collections must hold at least one range.
        /// </summary>
        public void SetUnitParentChildBolded(IStructureElement parentChild, Formatting_ElementStructure.ElementTypes parentType, Formatting_ElementStructure.ElementTypes childType)
        {
            IFormatting_ElementStructure sParent = GetSettings(parentType);
            IFormatting_ElementStructure sChild = GetSettings(childType);

            if (sParent != null && sChild != null)
            {
                IParagraphRange pRange = parentChild.DocDisplayValue[0];
                pRange.Format = new RangeFormat(sParent.UnitBolded, false);
                pRange = parentChild.DocDisplayValue2[0];
                pRange.Format = new RangeFormat(sChild.UnitBolded, false);
            }
        }

        /// <summary>
        /// This is the simple loader pattern: paragraph properties always apply, and the
        /// paragraph-wide run format is set only when WithoutFormatting, just copied from the
        /// entry, is false.
        /// </summary>
        public void LoadSettings_TypDokumentu(IStructureElement sEl)
        {
            IFormatting_ElementStructure s = GetSettings(Formatting_ElementStructure.ElementTypes.typDokumentu);
            if (s == null) return;

            SetMainProperties(sEl, s);

            if (!sEl.WithoutFormatting)
            {
                SetFormatOfWholeParagraph(sEl, s);
            }
        }

        /// <summary>
        /// Same pattern as LoadSettings_TypDokumentu, using the organWydajacy entry.
        /// </summary>
        public void LoadSettings_OrganWydajacy(IStructureElement sEl)
        {
            IFormatting_ElementStructure s = GetSettings(Formatting_ElementStructure.ElementTypes.organWydajacy);
            if (s == null) return;

            SetMainProperties(sEl, s);

            if (!sEl.WithoutFormatting)
            {
                SetFormatOfWholeParagraph(sEl, s);
            }
        }

        /// <summary>
        /// Unlike the other simple loaders, it formats each range of DocDisplayValue separately
        /// instead of setting one paragraph-wide format.
        /// </summary>
        public void LoadSettings_DataDokumentu(IStructureElement sEl)
        {
            IFormatting_ElementStructure s = GetSettings(Formatting_ElementStructure.ElementTypes.dataDokumentu);
            if (s == null) return;

            SetMainProperties(sEl, s);

            if (!sEl.WithoutFormatting)
            {
                foreach (IParagraphRange pRange in sEl.DocDisplayValue)
                {
                    FormattingSettings.SetFormat(s, pRange);

                    foreach (IParagraphElement pElem in pRange.ParElems)
                        FormattingSettings.SetFormat(s, pRange);
                }
            }
        }

        /// <summary>
        /// Same pattern as LoadSettings_TypDokumentu, using the przedmiotRegulacji entry.
        /// </summary>
        public void LoadSettings_PrzedmiotRegulacji(IStructureElement sEl)
        {
            IFormatting_ElementStructure s = GetSettings(Formatting_ElementStructure.ElementTypes.przedmiotRegulacji);
            if (s == null) return;

            SetMainProperties(sEl, s);

            if (!sEl.WithoutFormatting)
            {
                SetFormatOfWholeParagraph(sEl, s);
            }
        }

        /// <summary>
        /// Same pattern as LoadSettings_TypDokumentu, using the podstawaPrawna entry.
        /// </summary>
        public void LoadSettings_PodstawaPrawna(IStructureElement sEl)
        {
            IFormatting_ElementStructure s = GetSettings(Formatting_ElementStructure.ElementTypes.podstawaPrawna);
            if (s == null) return;

            SetMainProperties(sEl, s);

            if (!sEl.WithoutFormatting)
            {
                SetFormatOfWholeParagraph(sEl, s);
            }
        }

        /// <summary>
        /// Same pattern as LoadSettings_TypDokumentu, using the preambula entry.
        /// </summary>
        public void LoadSettings_Preambula(IStructureElement sEl)
        {
            IFormatting_ElementStructure s = GetSettings(Formatting_ElementStructure.ElementTypes.preambula);
            if (s == null) return;

            SetMainProperties(sEl, s);

            if (!sEl.WithoutFormatting)
            {
                SetFormatOfWholeParagraph(sEl, s);
            }
        }

        /// <summary>
        /// This is the loader pattern for units with a symbol. When formatting is enabled, the
        /// entry's DisplaySymbol replaces the element's and every range of DocDisplayValue gets the
        /// entry's run format. With WithoutFormatting set, only paragraph properties change and the
        /// existing symbol is kept.
        /// </summary>
        public void LoadSettings_Czesc(IStructureElement sEl)
        {
            IFormatting_ElementStructure s = GetSettings(Formatting_ElementStructure.ElementTypes.czesc);
            if (s == null) return;

            SetMainProperties(sEl, s);

            if (!sEl.WithoutFormatting)
            {
                sEl.DisplaySymbol = s.DisplaySymbol;
                SetFormatOfDocDisplayValue(sEl, s);
            }
        }

        /// <summary>
        /// Formats the title paragraph, then passes the title's FormatOfParagraph to the companion
        /// element as its FormatOfText, so the unit's text takes the title's style. If the title
        /// type has no entry, the method returns before that hand-off.
        /// </summary>
        public void LoadSettings_CzescTytul(IStructureElement sEl, IStructureElement sEl_Czesc)
        {
            IFormatting_ElementStructure s = GetSettings(Formatting_ElementStructure.ElementTypes.czescTytul);
            if (s == null) return;

            SetMainProperties(sEl, s);

            if (!sEl.WithoutFormatting)
            {
                SetFormatOfWholeParagraph(sEl, s);
            }

            s = GetSettings(Formatting_ElementStructure.ElementTypes.czesc);
            // The hand-off also runs when WithoutFormatting is set, passing whatever paragraph
            // format the title already had. A null companion is simply skipped.
            if (sEl_Czesc != null)
            {
                sEl_Czesc.FormatOfText = sEl.FormatOfParagraph;
            }
        }

        /// <summary>
        /// Same as LoadSettings_Czesc, using the ksiega entry.
        /// </summary>
        public void LoadSettings_Ksiega(IStructureElement sEl)
        {
            IFormatting_ElementStructure s = GetSettings(Formatting_ElementStructure.ElementTypes.ksiega);
            if (s == null) return;

            SetMainProperties(sEl, s);

            if (!sEl.WithoutFormatting)
            {
                sEl.DisplaySymbol = s.DisplaySymbol;
                SetFormatOfDocDisplayValue(sEl, s);
            }
        }

        /// <summary>
        /// Same as LoadSettings_CzescTytul: formats the ksiegaTytul title, then copies its
        /// paragraph format to sEl_Ksiega when that is not null.
        /// </summary>
        public void LoadSettings_KsiegaTytul(IStructureElement sEl, IStructureElement sEl_Ksiega)
        {
            IFormatting_ElementStructure s = GetSettings(Formatting_ElementStructure.ElementTypes.ksiegaTytul);
            if (s == null) return;

            SetMainProperties(sEl, s);

            if (!sEl.WithoutFormatting)
            {
                SetFormatOfWholeParagraph(sEl, s);
            }

            s = GetSettings(Formatting_ElementStructure.ElementTypes.ksiega);
            if (sEl_Ksiega != null)
            {
                sEl_Ksiega.FormatOfText = sEl.FormatOfParagraph;
            }
        }

        /// <summary>
        /// Same as LoadSettings_Czesc, using the tytul entry.
        /// </summary>
        public void LoadSettings_Tytul(IStructureElement sEl)
        {
            IFormatting_ElementStructure s = GetSettings(Formatting_ElementStructure.ElementTypes.tytul);
            if (s == null) return;

            SetMainProperties(sEl, s);

            if (!sEl.WithoutFormatting)
            {
                sEl.DisplaySymbol = s.DisplaySymbol;
                SetFormatOfDocDisplayValue(sEl, s);
            }
        }

        /// <summary>
        /// Same as LoadSettings_CzescTytul: formats the tytulTytul title, then copies its paragraph
        /// format to sEl_Tytul when that is not null.
        /// </summary>
        public void LoadSettings_TytulTytul(IStructureElement sEl, IStructureElement sEl_Tytul)
        {
            IFormatting_ElementStructure s = GetSettings(Formatting_ElementStructure.ElementTypes.tytulTytul);
            if (s == null) return;

            SetMainProperties(sEl, s);

            if (!sEl.WithoutFormatting)
            {
                SetFormatOfWholeParagraph(sEl, s);
            }

            s = GetSettings(Formatting_ElementStructure.ElementTypes.tytul);
            if (sEl_Tytul != null)
            {
                sEl_Tytul.FormatOfText = sEl.FormatOfParagraph;
            }
        }

        /// <summary>
        /// Same as LoadSettings_Czesc, using the dzial entry.
        /// </summary>
        public void LoadSettings_Dzial(IStructureElement sEl)
        {
            IFormatting_ElementStructure s = GetSettings(Formatting_ElementStructure.ElementTypes.dzial);
            if (s == null) return;

            SetMainProperties(sEl, s);

            if (!sEl.WithoutFormatting)
            {
                sEl.DisplaySymbol = s.DisplaySymbol;
                SetFormatOfDocDisplayValue(sEl, s);
            }
        }

        /// <summary>
        /// Same as LoadSettings_CzescTytul: formats the dzialTytul title, then copies its paragraph
        /// format to sEl_Dzial when that is not null.
        /// </summary>
        public void LoadSettings_DzialTytul(IStructureElement sEl, IStructureElement sEl_Dzial)
        {
            IFormatting_ElementStructure s = GetSettings(Formatting_ElementStructure.ElementTypes.dzialTytul);
            if (s == null) return;

            SetMainProperties(sEl, s);

            if (!sEl.WithoutFormatting)
            {
                SetFormatOfWholeParagraph(sEl, s);
            }

            s = GetSettings(Formatting_ElementStructure.ElementTypes.dzial);
            if (sEl_Dzial != null)
            {
                sEl_Dzial.FormatOfText = sEl.FormatOfParagraph;
            }
        }

        /// <summary>
        /// Same as LoadSettings_Czesc, using the rozdzial entry.
        /// </summary>
        public void LoadSettings_Rozdzial(IStructureElement sEl)
        {

            IFormatting_ElementStructure s = GetSettings(Formatting_ElementStructure.ElementTypes.rozdzial);
            if (s == null) return;

            SetMainProperties(sEl, s);

            if (!sEl.WithoutFormatting)
            {
                sEl.DisplaySymbol = s.DisplaySymbol;
                SetFormatOfDocDisplayValue(sEl, s);
            }
        }

        /// <summary>
        /// Same as LoadSettings_CzescTytul: formats the rozdzialTytul title, then copies its
        /// paragraph format to sEl_Rozdzial when that is not null.
        /// </summary>
        public void LoadSettings_RozdzialTytul(IStructureElement sEl, IStructureElement sEl_Rozdzial)
        {
            IFormatting_ElementStructure s = GetSettings(Formatting_ElementStructure.ElementTypes.rozdzialTytul);
            if (s == null) return;

            SetMainProperties(sEl, s);

            if (!sEl.WithoutFormatting)
            {
                SetFormatOfWholeParagraph(sEl, s);
            }

            s = GetSettings(Formatting_ElementStructure.ElementTypes.rozdzial);
            if (sEl_Rozdzial != null)
            {
                sEl_Rozdzial.FormatOfText = sEl.FormatOfParagraph;
            }
        }

        /// <summary>
        /// Same as LoadSettings_Czesc, using the oddzial entry.
        /// </summary>
        public void LoadSettings_Oddzial(IStructureElement sEl)
        {
            IFormatting_ElementStructure s = GetSettings(Formatting_ElementStructure.ElementTypes.oddzial);
            if (s == null) return;

            SetMainProperties(sEl, s);

            if (!sEl.WithoutFormatting)
            {
                sEl.DisplaySymbol = s.DisplaySymbol;
                SetFormatOfDocDisplayValue(sEl, s);
            }
        }

        /// <summary>
        /// Same as LoadSettings_CzescTytul: formats the oddzialTytul title, then copies its
        /// paragraph format to sEl_Oddzial when that is not null.
        /// </summary>
        public void LoadSettings_OddzialTytul(IStructureElement sEl, IStructureElement sEl_Oddzial)
        {
            IFormatting_ElementStructure s = GetSettings(Formatting_ElementStructure.ElementTypes.oddzialTytul);
            if (s == null) return;

            SetMainProperties(sEl, s);

            if (!sEl.WithoutFormatting)
            {
                SetFormatOfWholeParagraph(sEl, s);
            }

            s = GetSettings(Formatting_ElementStructure.ElementTypes.oddzial);
            if (sEl_Oddzial != null)
            {
                sEl_Oddzial.FormatOfText = sEl.FormatOfParagraph;
            }
        }

        /// <summary>
        /// Here the caller chooses which element type's entry applies. Only SetUnitProperties runs,
        /// so font, indents and symbol stay untouched, and the first range becomes bold or not
        /// according to UnitBolded.
        /// </summary>
        public void LoadSettings_Unit(IStructureElement sEl, Formatting_ElementStructure.ElementTypes elemType)
        {
            IFormatting_ElementStructure s = GetSettings(elemType);
            if (s == null) return;

            SetUnitProperties(sEl, s);
        }
    }
}
