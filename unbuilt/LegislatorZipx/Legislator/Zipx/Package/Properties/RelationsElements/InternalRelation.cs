using CommonShared.Enumerations;
using CommonShared.Extensions;
using Legislator.Attributes;
using Legislator.Enumerations;
using Legislator.Extensions;
using System;
using System.ComponentModel;
using System.Xml.Linq;

namespace Legislator.Zipx.Package.Properties.RelationsElements
{
    /// <summary>
    /// Attachment or justification entry of the package; its element names are resolved with the
    /// "internal" key, the same key InternalRelations uses.
    /// </summary>
    [IdPropertyVisibility(true)]
    public class InternalRelation : ZipxXmlBase
    {
        #region public... 
        /// <summary>
        /// Extension of the default text attachment file names built in InternalRelations.Add.
        /// </summary>
        public const string DEFAULT_EXTENSION = ".dat";

        /// <summary>
        /// Rodzaj załącznika - wymagany
        /// </summary>
        public SuperiorityType Type { get; set; }

        /// <summary>
        /// Nazwa plik z treścią załacznika (nazwa plik w archiwum zip) - wymagany
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Typ elementu
        /// </summary>
        public InternalRelationType RelationType { get; set; }

        /// <summary>
        /// Numer załącznika
        /// </summary>
        public string Number
        {
            get; set;
        }


        /// <summary>
        /// Numer załącznika zmieniającego
        /// </summary>
        public string AmendmentNumber
        {
            get; set;
        }


        /// <summary>
        /// Tytuł załącznika
        /// </summary>
        public string Title { get; set; }



        /// <summary>
        /// Nazwa załacznika wyświetalna w głowie rodzica w przypadku, 
        /// gdy rodzic to załącznik binarny.
        /// </summary>
        public string BinaryAttachmentName { get; set; }



        /// <summary>
        /// Id elementu rodzica
        /// </summary>
        public string Parent { get; set; }


        /// <summary>
        /// Wskazuje czy załącznik jest sformatowany
        /// </summary>
        public bool IsFormatted
        {
            get; set;
        }

        /// <summary>
        /// Wskazuje czy zalącznik zgenerować w wersji prostej
        /// </summary>
        public bool GenerateSimpleXml
        {
            get; set;
        }

        /// <summary>
        /// Wskazuje czy załacznik binarny ma byś wykreślony w nagłowku
        /// </summary>
        public bool DrawBinaryHeader
        {
            get; set;
        }


        /// <summary>
        ///  Wskazuje czy załączik binarny wypisywany jest z nagłowka z tytułem
        /// </summary>
        public bool DrawBinaryTitle
        {
            get; set;
        }



        /// <summary>
        /// Wskazuje czy załącznik binarny wypisywają się jako link w tekście 
        /// obok innego załącnika, czy jako oddzielny nagłówek.
        /// </summary>
        public bool DrawBinaryAsLink
        {
            get; set;
        }

        /// <summary>
        /// Wskazuje czy nagłówek może zostać podmieniony w trybie śledzenia zmian -zwykle dotyczy załączników zmieniających
        /// </summary>
        [DefaultValue(true)]
        public bool AllowReplaceHeaderWhenMarkChanged
        {
            get; set;
        }

        /// <summary>
        /// Wskazuje czy załącznik zmieniający to konsolidacja
        /// </summary>
        public bool IsConsolidation
        {
            get; set;
        }

        /// <summary>
        /// Wskazuje czy załącznik to uzasadnienie binarne
        /// </summary>
        public bool IsJustificationBinary
        {
            get; set;
        }

        /// <summary>
        /// Set by tracking-changes mode and not assigned by InternalRelations.Add.
        /// </summary>
        public bool AddedInTrackingChangesMode//pole przechowywujee informację czy załącznik dodany został do rekordu w trybie obserwowania zmian.
        {
            get; set;
        }

        public bool DeleteInTrackingChangesMode//pole przechowywujee informację czy załącznik usunięto z rekordu w trybie obserwowania zmian.
        {
            get; set;
        }

        public string UserWhoAddAnAttachment//pole przechowywujee informację czą usename użytkownika, który dodał załącznik w trybie obserwowania zmian.
        {
            get; set;
        }

        /// <summary>
        /// When set, the document is in accept/reject mode and should not be edited.
        /// </summary>
        public bool AcceptedOrRejected  //pole przechowywujee informację czą deletow/insertow dla dokumentu były w trybie zaakceptowania/odrzucenia zmian. - dokument w tym trybie nie powinien być edytowany
        {
            get; set;
        }

        #endregion

        #region constructors...
        /// <summary>
        /// Text fields start as empty strings rather than null, so Number and Title can be
        /// concatenated without null checks.
        /// </summary>
        public InternalRelation()
            : base()
        {
            Number = "";
            Title = "";
            BinaryAttachmentName = "";
            AmendmentNumber = "";
            // Matches the [DefaultValue(true)] on the property; InternalRelations.Add uses the
            // same default.
            AllowReplaceHeaderWhenMarkChanged = true;
            IsConsolidation = false;
            IsJustificationBinary = false;
            DrawBinaryTitle = false;
            DrawBinaryAsLink = false;
            DeleteInTrackingChangesMode = false;
            AddedInTrackingChangesMode = false;
        }
        #endregion

        #region methods...

        protected override void ImportPreviousVersionXml(XElement xml)
        {
            
        }

        protected override XName N(string localName)
        {
            return Get(localName, "internal");
        }



        /// <summary>
        /// Builds the file name from the element-name format of the relation type and the full
        /// (parent-prefixed) number. Types not listed keep the current FileName.
        /// </summary>
        public string GetDefaultFileName(InternalRelations relations)
        {
            var result = this.FileName;

            switch (this.RelationType)
            {
                case InternalRelationType.Attachment:
                    result = InternalRelationType.Attachment.GetElementName().FormatString(this.GetFullNumber(relations));
                    break;
                case InternalRelationType.AttachmentBinary: //numer załącznika + rozszerzenie z orginalnego załącznika binarnego
                    // The number is made file-name friendly: Polish letters replaced, invalid
                    // characters replaced, spaces turned into underscores. The extension is taken
                    // from the current FileName, so FileName must already hold the original binary
                    // name.
                    result = InternalRelationType.AttachmentBinary.GetElementName().FormatString(this.GetFullNumber(relations).ReplacePolishChars().ReplaceInvalidFileNameChars().Replace(" ", "_"), this.FileName.FileGetExt());
                    break;
                case InternalRelationType.Justification:
                    // Only one justification is expected, so its name carries no number.
                    result = InternalRelationType.Justification.GetElementName();
                    break;
                case InternalRelationType.AttachmentDescriptive:
                    result = InternalRelationType.AttachmentDescriptive.GetElementName().FormatString(this.GetFullNumber(relations));
                    break;
                default:
                    break;
            }
            return result;
        }

        #endregion

        #region Overrides...
        /// <summary>
        /// Sub-attachments get a " :: " prefix so they stand apart from top-level entries in lists.
        /// </summary>
        public override string ToString()
        {
            string visibleText = GetRelationTypeDescription();

            if (Parent.IsNotNullOrEmpty())
            {
                visibleText = " :: " + visibleText; //do nazwy załacznika dodajemy że jest załącznikiem do załącznika.
            }

            return visibleText;
        }

        public string GetRelationTypeDescription()
        {
            string visibleText = string.Empty;

            // A worksheet (.lws) file is labelled as a law act whatever its RelationType is. This
            // check is case sensitive, unlike IsWorksheet.
            if (FileName.IsNotNullOrEmpty() && FileName.EndsWith(".lws"))
            {
                visibleText = LegalActUnit.LawAct.GetDescription(); //arkusz to oznaczenie załącznika binarnego ustawa
            }
            else
            {
                visibleText = RelationType.GetDescription();
            }

            // Justifications are never numbered in the label.
            if (!string.IsNullOrEmpty(this.Number) && this.RelationType != InternalRelationType.Justification)
            {
                visibleText += " Nr " + this.Number;
            }
            return visibleText;
        }
        #endregion

        /// <summary>
        /// Joins the numbers of all ancestors with dots. For example, number "2" under parent "1"
        /// under parent "3" gives "3.1.2". If the parent id is not found, only the own number is
        /// returned.
        /// </summary>
        public string GetFullNumber(InternalRelations relations)
        {
            if (!string.IsNullOrEmpty(this.Parent))//załącznik którego jest już podzałącznikiem - tzw przypadek krytyczny
            {
                // Recurses up the Parent chain. A cycle would never end, which is why
                // InternalRelations.LoadXml clears cyclic parents first.
                foreach (InternalRelation s in relations)
                {
                    if (s.Id == this.Parent)
                    {
                        return s.GetFullNumber(relations) + "." + this.Number;
                    }
                }
            }
            return this.Number;
        }

        /// <summary>
        /// The extension checks below are case insensitive, and an empty FileName always yields
        /// false.
        /// </summary>
        public bool IsPdf()
        {
            bool result = false;
            if (FileName.IsNotNullOrEmpty())
            {
                result = FileName.ToLower().EndsWith(".pdf");
            }
            return result;
        }

        public bool IsZipx()
        {
            bool result = false;
            if (FileName.IsNotNullOrEmpty())
            {
                result = FileName.ToLower().EndsWith(".zipx");
            }
            return result;
        }

        public bool IsWorksheet()
        {
            bool result = false;
            if (FileName.IsNotNullOrEmpty())
            {
                result = FileName.ToLower().EndsWith(".lws");
            }
            return result;
        }

        /// <summary>
        /// Tab label: justifications (text or binary) get the justification description. Everything
        /// else gets the law-act description plus the number, for example "&lt;law act&gt; 3.1"
        /// when relations are given. Without relations only the own Number is used.
        /// </summary>
        public string GetTabName(InternalRelations relations = null)
        {
            string result = "";

            if (this.IsJustificationBinary || this.RelationType == InternalRelationType.Justification)
                return InternalRelationType.Justification.GetDescription();

            result = LegalActUnit.LawAct.GetDescription();

            string number = relations.IsNotNull() ? this.GetFullNumber(relations) : this.Number;

            if (number.IsNotNullOrEmpty())
                result += " " + number;

            // Trim removes the trailing space left when there is no number to append.
            return result.Trim();
        }
    }
}
