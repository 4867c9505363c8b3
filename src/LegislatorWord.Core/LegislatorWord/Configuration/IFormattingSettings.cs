/*
 * Contract for the formatting configuration used by document-tree code. It covers document-wide
 * defaults, per-element-type entries with lookup by type, several boolean switches, and one loader
 * per structure element type. Title loaders take a second element, named sEl_Parent here, which
 * receives the title's paragraph format; passing null skips that step. GetSettings returns null
 * for an unknown type, and in that case the implementation's loaders leave the element unchanged.
 */
using System.Collections.Generic;

using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;

namespace LegislatorWord.Configuration
{
    public interface IFormattingSettings
    {
        //Łączne wcięcie od lewego marginesu strony wszystkich elementów struktury normy prawnej włączając symbole normy
        float GlobalLeftIndentInCm { get; set; }
        /// <summary>
        /// Has no setter. In FormattingSettings it is computed from GlobalLeftIndentInCm, so
        /// setting the centimetre value is the way to change it.
        /// </summary>
        float GlobalLeftIndentInPoints { get; }

        IFormatting_Document DocumentSettings { get; set; }
        List<IFormatting_ElementStructure> ElementsSettings { get; set; }

        bool AutoAttachment { get; set; }
        bool AutoAttachments { get; set; }
        bool AutoAttachmentBreak { get; set; }
        bool AutoAttachmentsBreak { get; set; }

        bool FormatUnitErrors { get; set; }
        bool RemoveOrphansAndWidows { get; set; }

        IFormatting_ElementStructure GetSettings(Formatting_ElementStructure.ElementTypes elemType);
        /// <summary>
        /// Needs entries for both types, and the element needs at least one range in both
        /// DocDisplayValue and DocDisplayValue2.
        /// </summary>
        void SetUnitParentChildBolded(IStructureElement parentChild, Formatting_ElementStructure.ElementTypes parentType, Formatting_ElementStructure.ElementTypes childType);

        void LoadSettings_TypDokumentu(IStructureElement sEl);
        void LoadSettings_OrganWydajacy(IStructureElement sEl);
        void LoadSettings_DataDokumentu(IStructureElement sEl);
        void LoadSettings_PrzedmiotRegulacji(IStructureElement sEl);
        void LoadSettings_PodstawaPrawna(IStructureElement sEl);
        void LoadSettings_Preambula(IStructureElement sEl);
        void LoadSettings_Czesc(IStructureElement sEl);
        void LoadSettings_CzescTytul(IStructureElement sEl, IStructureElement sEl_Parent);
        void LoadSettings_Ksiega(IStructureElement sEl);
        void LoadSettings_KsiegaTytul(IStructureElement sEl, IStructureElement sEl_Parent);
        void LoadSettings_Tytul(IStructureElement sEl);
        void LoadSettings_TytulTytul(IStructureElement sEl, IStructureElement sEl_Parent);
        void LoadSettings_Dzial(IStructureElement sEl);
        void LoadSettings_DzialTytul(IStructureElement sEl, IStructureElement sEl_Parent);
        void LoadSettings_Rozdzial(IStructureElement sEl);
        void LoadSettings_RozdzialTytul(IStructureElement sEl, IStructureElement sEl_Parent);
        void LoadSettings_Oddzial(IStructureElement sEl);
        void LoadSettings_OddzialTytul(IStructureElement sEl, IStructureElement sEl_Parent);
        /// <summary>
        /// Unlike the per-type loaders, the caller supplies the element type whose entry is
        /// applied.
        /// </summary>
        void LoadSettings_Unit(IStructureElement sEl, Formatting_ElementStructure.ElementTypes elemType);
    }
}
