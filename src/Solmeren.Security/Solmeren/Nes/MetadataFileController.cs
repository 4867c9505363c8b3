/*
 * Builds the metadata record of a zipx package from the package configuration and caller-supplied
 * institution data, then writes it back into the package as XML. MetadataFileController is only a
 * factory that hands out a fresh MetadataFile and holds no state. CreateMedatada first checks its
 * arguments and, when no configuration is passed, loads one from the same package. It then fills
 * one Document object in a single initializer, appends relation entries from internal relations
 * and legal-basis acts, and only at the end converts it and saves it. Any exception thrown while
 * reading the configuration means nothing is saved.
 */
using System;
using System.Linq;
using CommonShared.Extensions;
using Solmeren.Common.Extensions;
using Solmeren.Zipx;

namespace Solmeren.Nes
{
    using ArchivePackage.Model;
    using Zipx.Package.Properties;

    /// <summary>
    /// Owns no resources, so Dispose is empty and disposing it has no effect on the MetadataFile
    /// objects it handed out.
    /// </summary>
    public class MetadataFileController : IDisposable
    {
        /// <summary>
        /// Each call returns a separate instance; instances share no state, so one can be used per
        /// package.
        /// </summary>
        public IMetadataFile CreateMetadataFile()
        {
            return new MetadataFile();
        }

        public void Dispose()
        {

        }
    }

    internal class MetadataFile : IMetadataFile
    {
        /// <summary>
        /// A null zipx makes the call a silent no-op that neither throws nor saves anything. The
        /// institution check therefore only happens when a package is actually given.
        /// </summary>
        public void CreateMedatada(IZipxFileController zipx, InstitutionInfo institutionInfo, IZipxConfiguration zipxConf = null)
        {
            if (zipx.IsNotNull())
            {
                if (institutionInfo.IsNull())
                {
                    throw new ArgumentNullException(nameof(institutionInfo));
                }

                // With no configuration passed in, a default one is created and then loaded from
                // the package. The load must run before anything reads zipxConf.Mark, because
                // every value below comes from that loaded state.
                if (zipxConf.IsNull())
                {
                    zipxConf = new ZipxConfigurationBase();
                    zipxConf.LoadConfigurationFromZipx(zipx);
                }

                // Mark, Mark.FullTitle, UnitTrackingChanges, InternalRelations and
                // ExternalRelations are dereferenced without checks, so a null in any of them ends
                // in a NullReferenceException. The Id identifier casts Mark to ZipxXmlBase, which
                // throws InvalidCastException if Mark is of another type. The "Numer" identifier
                // comes from the title's default number.
                var document = new Document
                {
                    Identifiers = new System.Collections.Generic.List<Elements.IdentifierElement>
                    {
                        new Elements.IdentifierElement { Type = "Id", Value = ((ZipxXmlBase)zipxConf.Mark).Id },
                        new Elements.IdentifierElement { Type = "Numer", Value = zipxConf.Mark.FullTitle.GetDefaultNumber() }
                    },
                    Titles = new System.Collections.Generic.List<Elements.TitleElement>
                    {
                        new Elements.TitleElement
                        {
                            // The title is tagged Polish. Three dates follow: ARC_P from DocDate,
                            // ARC_D from FullTitle.Date, and ARC_R from the latest When among
                            // Modifications. When the list is null or empty, ARC_R falls back to
                            // DocDate. For example, two modifications give ARC_R the later of
                            // their two When values, while an empty list makes ARC_R equal ARC_P.
                            Original = new Elements.TitleWithLanguageCodeElement
                            {
                                Type = Enumerations.LanguageCode.pol,
                                Value = zipxConf.Mark.FullTitle.GetFullTitleText()
                            }
                        }
                    },
                    Dates = new System.Collections.Generic.List<Elements.DateElement>
                    {
                        new Elements.DateElement { Type = Enumerations.EventDateType.ARC_P, Date =
                            zipxConf.Mark.DocDate.ToShortDateTimeStringPL() },
                        new Elements.DateElement { Type = Enumerations.EventDateType.ARC_D, Date =
                            zipxConf.Mark.FullTitle.Date.ToShortDateTimeStringPL() },
                        new Elements.DateElement
                        {
                            Type = Enumerations.EventDateType.ARC_R, Date = zipxConf.Mark.Modifications.IsNotNull() && zipxConf.Mark.Modifications.Count > 0 ?
                            zipxConf.Mark.Modifications.Max(x => x.When).ToShortDateTimeStringPL() :
                            zipxConf.Mark.DocDate.ToShortDateTimeStringPL()
                        }
                    },
                    Formats = new System.Collections.Generic.List<Elements.FormatElement>
                    {
                        new Elements.FormatElement { Type = "XML", Specification = "EDAP 1.0" }
                    },
                    Access = new System.Collections.Generic.List<Elements.AccessElement>
                    {
                        new Elements.AccessElement
                        {
                            // Access is always unrestricted public, and its date is the title
                            // date, the same value used for ARC_D.
                            Access = Enumerations.AccessType.public_no_restriction,
                            Date = new Elements.AccessDateElement
                            {
                                Type = Enumerations.AccessDateType.date_of_creation,
                                Date = zipxConf.Mark.FullTitle.Date.ToShortDateTimeStringPL()
                            }
                        }
                    },
                    Types = new System.Collections.Generic.List<Elements.TypeElement>
                    {
                        new Elements.TypeElement
                        {
                            // The class is fixed to administrative. The only kind listed is the
                            // XML enum name of the title's type.
                            Class = Enumerations.DocumentClassType.administrative.GetDocumentClassType(),
                            Kinds = new System.Collections.Generic.List<string> { zipxConf.Mark.FullTitle.Type.GetXmlEnum() }
                        }
                    },
                    Groupings = new System.Collections.Generic.List<Elements.GroupingElement>
                    {
                        new Elements.GroupingElement
                        {
                            // All three grouping fields depend on the same test: the nominative
                            // body name, lower-cased with the current culture, starting with
                            // "rada". For example, "Rada Gminy" becomes "rada gminy", so the
                            // result is "RU", "Rejestr uchwał" and a description ending in the
                            // genitive name. Any other name gives "RZ" and "Rejestr zarządzeń".
                            // The name is fetched three times, so it must be non-null and the same
                            // on each call.
                            Type = zipxConf.Mark.FullTitle.GetLegislativeBodyNameNominative().ToLower().StartsWith("rada") ? "Rejestr uchwał" : "Rejestr zarządzeń",
                            Code = zipxConf.Mark.FullTitle.GetLegislativeBodyNameNominative().ToLower().StartsWith("rada") ? "RU" : "RZ",
                            Description = zipxConf.Mark.FullTitle.GetLegislativeBodyNameNominative().ToLower().StartsWith("rada") ? $"Rejestr uchwał {zipxConf.Mark.FullTitle.GetLegislativeBodyNameGenetive()}" : $"Rejestr zarządzeń {zipxConf.Mark.FullTitle.GetLegislativeBodyNameGenetive()}"
                        }
                    },
                    Authors = new System.Collections.Generic.List<Elements.AuthorElement>
                    {
                        new Elements.AuthorElement
                        {
                            // Three authors in a fixed order. The legislative body approved and
                            // signed. A person created and modified, whose surname is the
                            // creator's Who from Modifications, or an empty string when there are
                            // none. The supplying institution passed the act on for publication.
                            Functions = new System.Collections.Generic.List<string> { "zatwierdził", "podpisał" },
                            Subject = new Elements.SubjectElement
                            {
                                Institution = new Elements.InstitutionElement
                                {
                                    Name = zipxConf.Mark.FullTitle.GetLegislativeBodyNameNominative()
                                }
                            }
                        },
                        new Elements.AuthorElement
                        {
                            Functions = new System.Collections.Generic.List<string> { "utworzył", "modyfikował" },
                            Subject = new Elements.SubjectElement
                            {
                                Person = new Elements.PersonElement
                                {
                                    Surname = zipxConf.Mark.Modifications.IsNotNull() && zipxConf.Mark.Modifications.Count > 0 ?
                                    zipxConf.Mark.Modifications.GetCreator().Who : string.Empty
                                }
                            }
                        },
                        new Elements.AuthorElement
                        {
                            Functions = new System.Collections.Generic.List<string> { "Przekazał do ogłoszenia" },
                            Subject = new Elements.SubjectElement
                            {
                                Institution = new Elements.InstitutionElement
                                {
                                    Name = institutionInfo.Name,
                                    Identifiers = new System.Collections.Generic.List<Elements.IdElement>
                                    {
                                        new Elements.IdElement
                                        {
                                            // Identifier values are passed through as given,
                                            // including nulls. The tax and register types use the
                                            // enum's XML names, while the first type is a literal.
                                            Type = "MINERO ID",
                                            Value = institutionInfo.MineroId
                                        },
                                        new Elements.IdElement
                                        {
                                            Type = Enumerations.InstitutionIdType.TAX_ID.GetXmlEnum(),
                                            Value = institutionInfo.TaxId
                                        },
                                        new Elements.IdElement
                                        {
                                            Type =
                                                Enumerations.InstitutionIdType.registration_number_in_the_National_Official_Register_of_the_Economy
                                                    .GetXmlEnum(),
                                            Value = institutionInfo.GusId
                                        }
                                    },
                                    Contacts = new System.Collections.Generic.List<Elements.ContactElement>
                                    {
                                        new Elements.ContactElement
                                        {
                                            // Contacts always appear as email, fax and telephone
                                            // in that order, even when a value is null.
                                            Type = Enumerations.ContactType.email.GetContactType(),
                                            Value = institutionInfo.Email
                                        },
                                        new Elements.ContactElement
                                        {
                                            Type = Enumerations.ContactType.fax.GetContactType(),
                                            Value = institutionInfo.Fax
                                        },
                                        new Elements.ContactElement
                                        {
                                            Type = Enumerations.ContactType.telephone.GetContactType(),
                                            Value = institutionInfo.Phone
                                        }
                                    },
                                    Addresses = new System.Collections.Generic.List<Elements.AddressElement>
                                    {
                                        new Elements.AddressElement
                                        {
                                            // Country is always PL, whatever the other address
                                            // fields hold.
                                            AppartmentNo = institutionInfo.AddressAppartmentNo,
                                            BuildingNo = institutionInfo.AddressBuildingNo,
                                            Country = Enumerations.CountryCodeType.PL,
                                            PostBox = institutionInfo.AddressPOBox,
                                            PostName = institutionInfo.AddressPost,
                                            ZipCode = institutionInfo.AddressZipCode,
                                            StreetName = institutionInfo.AddressStreet,
                                            Location = institutionInfo.AddressCity
                                        }
                                    }
                                }
                            }
                        }
                    },
                    Senders = new System.Collections.Generic.List<Elements.SenderElement>
                    {
                        new Elements.SenderElement
                        {
                            // The sender repeats the third author's institution block with the
                            // same values. Its tax and register identifiers are typed with the
                            // literals "NIP" and "REGON" instead of enum XML names. A new field on
                            // InstitutionInfo has to be mapped in both blocks.
                            Subject = new Elements.SubjectElement
                            {
                                Institution = new Elements.InstitutionElement
                                {
                                    Name = institutionInfo.Name,
                                    Identifiers = new System.Collections.Generic.List<Elements.IdElement>
                                    {
                                        new Elements.IdElement
                                        {
                                            // Same literal type as in the author block, so both
                                            // entries carry the same identifier label.
                                            Type = "MINERO ID",
                                            Value = institutionInfo.MineroId
                                        },
                                        new Elements.IdElement
                                        {
                                            Type = "NIP",
                                            Value = institutionInfo.TaxId
                                        },
                                        new Elements.IdElement
                                        {
                                            Type = "REGON",
                                            Value = institutionInfo.GusId
                                        }
                                    },
                                    Contacts = new System.Collections.Generic.List<Elements.ContactElement>
                                    {
                                        new Elements.ContactElement
                                        {
                                            // The contact order matches the author block: email,
                                            // fax, telephone.
                                            Type = Enumerations.ContactType.email.GetContactType(),
                                            Value = institutionInfo.Email
                                        },
                                        new Elements.ContactElement
                                        {
                                            Type = Enumerations.ContactType.fax.GetContactType(),
                                            Value = institutionInfo.Fax
                                        },
                                        new Elements.ContactElement
                                        {
                                            Type = Enumerations.ContactType.telephone.GetContactType(),
                                            Value = institutionInfo.Phone
                                        }
                                    },
                                    Addresses = new System.Collections.Generic.List<Elements.AddressElement>
                                    {
                                        new Elements.AddressElement
                                        {
                                            // The address mapping mirrors the author block field
                                            // for field, again with Country fixed to PL.
                                            AppartmentNo = institutionInfo.AddressAppartmentNo,
                                            BuildingNo = institutionInfo.AddressBuildingNo,
                                            Country = Enumerations.CountryCodeType.PL,
                                            PostBox = institutionInfo.AddressPOBox,
                                            PostName = institutionInfo.AddressPost,
                                            ZipCode = institutionInfo.AddressZipCode,
                                            StreetName = institutionInfo.AddressStreet,
                                            Location = institutionInfo.AddressCity
                                        }
                                    }
                                }
                            }
                        }
                    },
                    Relations = new System.Collections.Generic.List<Elements.RelationElement>(),
                    Statuses = new System.Collections.Generic.List<Elements.StatusElement>
                    {
                        new Elements.StatusElement
                        {
                            // Kind and category both come from Mark.Status, and the version is the
                            // tracking version number rendered as a string. The language, the
                            // archival category A dated with the title date, and the "Akt prawny"
                            // description are the same for every package.
                            Kind = zipxConf.Mark.Status.GetDescription(),
                            Version = zipxConf.UnitTrackingChanges.VersionNumber.ToString(),
                            Description = zipxConf.Mark.Status.GetCategory()
                        }
                    },
                    Languages = new System.Collections.Generic.List<Elements.LanguageElement>
                    {
                        new Elements.LanguageElement { Type = Enumerations.LanguageCode.pol, Value = Enumerations.LanguageCode.pol.GetDescription() }
                    },
                    Qualifications = new System.Collections.Generic.List<Elements.QualificationElement>
                    {
                        new Elements.QualificationElement { Type = Enumerations.ArchivalCategoryType.A.GetXmlEnum(), Date = zipxConf.Mark.FullTitle.Date.ToShortDateTimeStringPL() }
                    },
                    Description = "Akt prawny"
                };

                // Relations starts as an empty list in the initializer, so these Add calls never
                // hit null. With no relations of either kind, an empty list is emitted.
                if (zipxConf.InternalRelations.Count > 0)
                {
                    // Each internal relation becomes one "references" relation with a single
                    // identifier, kept in list order.
                    foreach (var ir in zipxConf.InternalRelations)
                    {
                        document.Relations.Add(new Elements.RelationElement
                        {
                            Type = Enumerations.RelationType.references.GetXmlEnum(),
                            Identifiers = new System.Collections.Generic.List<Elements.IdentifierElement>
                            {
                                new Elements.IdentifierElement
                                {
                                    // GetFullNumber is given the whole relation list, so a
                                    // relation's number can depend on its siblings.
                                    Type = ir.RelationType.GetDescription(),
                                    Value = ir.GetFullNumber(zipxConf.InternalRelations)
                                }
                            }
                        });
                    }
                }

                // Both the legal-basis object and its acts tree are checked for null, and the tree
                // for emptiness, but ExternalRelations itself is not.
                if (zipxConf.ExternalRelations.SolmerenLegalBasis != null &&zipxConf.ExternalRelations.SolmerenLegalBasis.LegalBasisActsTree.IsNotNull() && zipxConf.ExternalRelations.SolmerenLegalBasis.LegalBasisActsTree.Count > 0)
                {
                    // Each legal-basis act becomes one "base of creation" relation, added after
                    // all internal relations.
                    foreach (var lb in zipxConf.ExternalRelations.SolmerenLegalBasis.LegalBasisActsTree)
                    {
                        document.Relations.Add(new Elements.RelationElement
                        {
                            Type = Enumerations.RelationType.base_of_creation.GetXmlEnum(),
                            Identifiers = new System.Collections.Generic.List<Elements.IdentifierElement>
                            {
                                new Elements.IdentifierElement
                                {
                                    // The identifier type is the journal type for an external act,
                                    // otherwise the internal act's legislative body, otherwise an
                                    // empty string. The value is PublishNumber when it is
                                    // non-empty and the title otherwise. For example, an act with
                                    // an empty PublishNumber is identified by its title.
                                    Type = lb.ExternalActInfo.IsNotNull() ? lb.ExternalActInfo.Journal.Type.GetDescription() : lb.InternalActInfo.IsNotNull() ? lb.InternalActInfo.LegislativeBody : string.Empty,
                                    Value = lb.PublishNumber.IsNotNullOrEmpty() ? lb.PublishNumber : lb.Title
                                }
                            }
                        });
                    }
                }

                // Saving is the last step, so every relation is included and a failure earlier
                // leaves the package untouched.
                zipx.Save(ZipxFiles.METADATA, new Converters.XmlConverter().GetXml(document), false);
            }
        }

        /// <summary>
        /// Nothing is held, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {
            
        }
    }
}
