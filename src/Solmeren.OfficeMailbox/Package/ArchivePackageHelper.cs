/*
 * Builds an archive package for a saved request: the request file and each attachment file that
 * exists beside it are collected, and an XML metadata file is written next to each one. A separate
 * case metadata file named "Sprawa" is written in the same directory. Create drives the flow. The
 * GetMetadata overloads build a Metadata object, save its XML and return the saved path. The
 * request and attachment file lists are filled in step, so each content entry has one metadata
 * entry at the same position. The document is handed to the package only after all metadata files
 * are on disk.
 */
using CommonShared.Extensions;
using Solmeren.OfficeMailbox.Request;

namespace Solmeren.OfficeMailbox.Package
{
    using Solmeren.ArchivePackages;
    using Solmeren.ArchivePackages.Metadata;
    using Solmeren.OfficeMailbox.Request.Content;
    using System;
    using static System.CommonSharedStringExtensions;
    using System.Collections.Generic;
    using static System.EnumExtensions;
    using System.IO;
    using Solmeren.Common.Enumerations;
    using System.Linq;
    using static System.TypeExtensions2;

    /// <summary>
    /// Stateless helper. Every method is static, and Metadata objects are created fresh for each
    /// file, so nothing is shared between calls.
    /// </summary>
    public static class ArchivePackageHelper
    {
        /// <summary>
        /// Used as the name of the single ArchivePackageDocument that Create adds to the package.
        /// </summary>
        public const string REQUEST_DOCUMENT_NAME = "Wniosek";
        public const string REQUEST_DOCUMENT_FILENAME = "Wniosek.xml";
        public const string ARCHIVE_PACKAGE_FILENAME = "Wniosek.zip";
        
        /// <summary>
        /// Throws a plain Exception with a Polish message if the request is null, the destination
        /// path is null or empty, or the request has no FilePath. Missing attachment files do not
        /// throw; they are left out of the package.
        /// </summary>
        public static ArchivePackage Create(IBaseRequest request, string destinationPath)
        {
            if (request == null)
            {
                throw new Exception("Nie przekazano wniosku!");
            }

            if (string.IsNullOrEmpty(destinationPath))
            {
                throw new Exception("Nie wskazano ścieżki zapisu archiwum!");
            }
            
            // The package is built at destinationPath. Everything placed in it comes from files
            // already saved beside request.FilePath.
            using (ArchivePackage ap = new ArchivePackage(destinationPath))
            {
                List<string> contents = new List<string>();
                List<string> metadatas = new List<string>();

                // The request file must come first in contents, because its metadata is added
                // first to metadatas and the two lists are paired by position.
                if (!string.IsNullOrEmpty(request.FilePath))
                {
                    contents.Add(request.FilePath);
                }
                else
                {
                    throw new Exception("Nie można dodać do paczki archiwalnej wniosku który nie został zapisany!");
                }
                
                // Writes the request metadata beside the request file with addGrouping true, so it
                // gets the grouping entry that the case metadata does not get.
                string requestMetadata = GetMetadata(request, true);
                metadatas.Add(requestMetadata);

                // Case metadata goes to "Sprawa" in the request's directory. "Sprawa" has no
                // extension, so the suffix rule in GetMetadata appends the Xml format description
                // once.
                string caseMetadata = GetMetadata(request, Path.Combine(Path.GetDirectoryName(request.FilePath), "Sprawa"), false);
                
                XAttachments al = request.GetAttachments();

                // Attachment files are looked up by FileName in the request's directory, not at
                // any path stored on the attachment.
                foreach (XAttachment a in al)
                {
                    string pathName = Path.Combine(Path.GetDirectoryName(request.FilePath), a.FileName);
                    
                    if (!string.IsNullOrEmpty(pathName))
                    {
                        // A file and its metadata are added together only when the file exists. A
                        // missing attachment is dropped from both lists, which keeps them the same
                        // length.
                        if (File.Exists(pathName))
                        {
                            contents.Add(pathName);
                            
                            string attachmentMetadata = GetMetadata(a, al, pathName);
                            metadatas.Add(attachmentMetadata);
                        }
                    }
                }
                
                // The document receives the paired content and metadata lists plus the case
                // metadata path. AddDocument must run before CreatePackage so the document is
                // included in the package.
                ArchivePackageDocument apd = new ArchivePackageDocument(REQUEST_DOCUMENT_NAME, metadatas, caseMetadata, contents);
                ap.AddDocument(apd);
                ap.CreatePackage();

                return ap;
            }
        }
        
        #region Metadata

        /// <summary>
        /// Request metadata saved at the request's own FilePath, with the Xml suffix rule applied
        /// in the overload below.
        /// </summary>
        static string GetMetadata(IBaseRequest request, bool addGrouping)
        {
            return GetMetadata(request, request.FilePath, addGrouping);
        }
        
        /// <summary>
        /// Builds metadata from the request's sender, dates, identifiers and non-XML attachments.
        /// It saves the XML to destinationPath, possibly extended with a suffix, and returns that
        /// final path, which is the path Create passes to the package.
        /// </summary>
        static string GetMetadata(IBaseRequest request, string destinationPath, bool addGrouping)
        {
            if (string.IsNullOrEmpty(destinationPath))
            {
                throw new Exception("Nie przekazano nazwy pliku dla którego tworzone są metadane.");
            }

            // The Xml format description is appended when the extension does not contain "xml",
            // for example "Sprawa". A path whose extension does contain "xml", such as
            // "Wniosek.xml", also gets it appended unless the description already appears twice in
            // a row in the path. Either way, a path ending in plain .xml is extended rather than
            // reused.
            if (!Path.GetExtension(destinationPath).ToLower().Contains("xml"))
            {
                destinationPath += FileFormats.Xml.GetDescription();
            }
            else
            {
                if (!destinationPath.Contains(FileFormats.Xml.GetDescription() + FileFormats.Xml.GetDescription()))
                {
                    destinationPath += FileFormats.Xml.GetDescription();
                }
            }

            Metadata m = new Metadata();
            
            // Only sender entities whose value is an XInstitution become creators; any other
            // entity kind is skipped.
            foreach (var e in request.DocumentData.Sender.Entity)
            {
                if (e.Value is Request.Meta.XInstitution)
                {
                    var vv = e.Value as Request.Meta.XInstitution;
                    m.AddCreator(new CreatorElement
                    {
                        Function = new FunctionElement()
                        {
                            Function = FunctionElement.Functions.Created,
                        },
                        Entity = new EntityElement()
                        {
                            Institution = new InstitutionElement()
                            {
                                NameElement = new NameElement(vv.Name)
                            }
                        }
                    });
                }
            }

            // The date type enum is found by matching each date's Type text against the
            // Description attributes of TypeOfDateElement.Types. A single XDateTime fills Time;
            // any other value is read as an XDateTimeRange and fills the From and To elements.
            foreach (var d in request.DocumentDescription.Date)
            {
                DateElement date = new DateElement
                {
                    Type = new TypeOfDateElement()
                    {
                        Type = (TypeOfDateElement.Types)typeof(TypeOfDateElement.Types).GetEnumByDescriptionAttributeString(d.Type.ToString()),
                    }
                };

                if (d.Value is Request.Meta.XDateTime)
                {
                    date.Time = new TimeElement()
                    {
                        Value = (d.Value as Request.Meta.XDateTime).Value
                    };
                }
                else
                {
                    date.TimeRangeFrom = new TimeRangeFromElement()
                    {
                        Time = new TimeElement()
                        {
                            Value = (d.Value as Request.Meta.XDateTimeRange).From
                        }
                    };

                    date.TimeRangeTo = new TimeRangeToElement()
                    {
                        Time = new TimeElement()
                        {
                            Value = (d.Value as Request.Meta.XDateTimeRange).To
                        }
                    };
                }
                
                m.AddDate(date);
            }
            
            // Every request identifier becomes an identity. The grouping step below reuses only
            // the first one.
            foreach (var i in request.DocumentDescription.Identifier)
            {
                m.AddIdentity(new IdentityElement()
                {
                    Type = new TypeSubElement()
                    {
                        Value = i.Type
                    },
                    ValueElement = new ValueElement()
                    {
                        Value = i.Value
                    }
                });
            }

            // Each non-XML attachment of the request content gets a HasRelation entry with its
            // file name. Any exception thrown while reading the attachments is swallowed: entries
            // added before the failure stay, and the metadata is still saved.
            try
            {
                foreach (var a in request.Content.Attachments)
                {
                    if (a.Format == XAttachmentFormat.NonXmlAttachment)
                    {
                        m.AddRelationship(new RelationshipElement()
                        {
                            Type = new TypeOfRelationshipElement()
                            {
                                Type = TypeOfRelationshipElement.Types.HasRelation,
                            },
                            Identity = new IdentityElement()
                            {
                                Type = new TypeSubElement()
                                {
                                    Value = "Nazwa pliku"
                                },
                                ValueElement = new ValueElement()
                                {
                                    Value = a.FileName
                                }
                            }
                        });
                    }
                }
            }
            catch
            {
                
            }
            
            // Only the first identifier becomes a grouping, because of the break. An empty
            // identifier list adds no grouping, and case metadata (addGrouping false) never gets
            // one.
            if (addGrouping)
            {
                foreach (var i in request.DocumentDescription.Identifier)
                {
                    m.AddGrouping(new GroupingElement()
                    {
                        Type = new TypeSubElement()
                        {
                            Value = i.Type
                        },
                        Code = new CodeElement()
                        {
                            Value = i.Value
                        },
                        Description = new DescriptionElement()
                        {
                            Value = "Numer wniosku o ogłoszenie"
                        }
                    });
                    break;
                }
            }
            
            // The title is the first document description. First() throws
            // InvalidOperationException if that list is empty, so the request must carry at least
            // one description.
            m.Title = new TitleElement().AddOrginalTitle(new OrginalTitleElement()
            {
                Language = new LanguageAttribute()
                {
                    Value = "pl-PL"
                },
                Value = request.DocumentDescription.DocumentDescription.First()
            });
            
            m.Type = new TypeElement
            {
                Category = new CategoryOfTypeElement()
                {
                    Category = CategoryOfTypeElement.Categories.Text,
                }
            };

            m.Access = new AccessElement
            {
                Accessibility = new AccessibilityElement
                {
                    Type = AccessibilityElement.Types.Inaccessible,
                },
            };

            // The format is fixed to "XML" for request and case metadata, whatever the request
            // file is. The attachment path computes it from the file extension instead.
            m.Format = new FormatElement
            {
                Type = new TypeSubElement
                {
                    Value = "XML",
                },
            };
            m.GetXml().Save(destinationPath);
            return destinationPath;
        }

        /// <summary>
        /// Uses the attachment's FileData as the destination path, with the same suffix rule and
        /// validation as the overload below.
        /// </summary>
        static string GetMetadata(XAttachment attachment, XAttachments l)
        {
            return GetMetadata(attachment, l, attachment.FileData);
        }
        
        /// <summary>
        /// Attachment metadata is assembled from the attachment's own description and its sibling
        /// list l, which is needed for the relationship entries. It is then saved to the suffixed
        /// path, and that path is returned.
        /// </summary>
        static string GetMetadata(XAttachment attachment, XAttachments l, string destinationPath)
        {
            if (string.IsNullOrEmpty(destinationPath))
            {
                throw new Exception("Nie przekazano nazwy pliku dla którego tworzone są metadane.");
            }
            
            if (!Path.GetExtension(destinationPath).ToLower().Contains("xml"))
            {
                destinationPath += FileFormats.Xml.GetDescription();
            }
            else
            {
                if (!destinationPath.Contains(FileFormats.Xml.GetDescription() + FileFormats.Xml.GetDescription()))
                {
                    destinationPath += FileFormats.Xml.GetDescription();
                }
            }
            
            Metadata m = new Metadata();
            
            // Each helper only adds to m or sets its fields, so this order fixes only the order in
            // which entries are added.
            AddCreator(attachment, m);
            AddDate(attachment, m);
            AddIdentity(attachment, m);
            AddRelationships(attachment, l, m);
            AddMetadataProperties(attachment, m);
            System.Xml.Linq.XElement x = m.GetXml();
            x.Save(destinationPath);
            
            return destinationPath;
        }

        #endregion
        
        #region Metadata helpers

        /// <summary>
        /// The title is the attachment's description title. Type is Text and access is
        /// Inaccessible, the same as for request metadata.
        /// </summary>
        static void AddMetadataProperties(XAttachment attachment, Metadata m)
        {
            m.Title = new TitleElement().AddOrginalTitle(new OrginalTitleElement()
            {
                Language = new LanguageAttribute()
                {
                    Value = "pl-PL"
                },
                Value = attachment.Description.Title
            });
            
            m.Type = new TypeElement
            {
                Category = new CategoryOfTypeElement()
                {
                    Category = CategoryOfTypeElement.Categories.Text,
                }
            };

            m.Access = new AccessElement
            {
                Accessibility = new AccessibilityElement
                {
                    Type = AccessibilityElement.Types.Inaccessible,
                },
            };

            // For example, "akt.pdf" gives ".PDF", and the Remove extension is then applied to it
            // with ".". An empty FileName yields "XML", and a name without an extension yields an
            // empty extension string before Remove.
            m.Format = new FormatElement
            {
                Type = new TypeSubElement
                {
                    Value = String.IsNullOrEmpty(attachment.FileName) ? "XML" : Path.GetExtension(attachment.FileName).ToUpper().Remove(new[] { "." }),
                },
            };
        }
        
        /// <summary>
        /// Relationships are written only when the list holds more than one attachment. Example:
        /// for main.pdf (NonXmlMain) with zal1.pdf and zal2.pdf (NonXmlAttachment), main.pdf gets
        /// two HasRelation entries and each of the other two gets one IsRelation entry naming
        /// main.pdf.
        /// </summary>
        static void AddRelationships(XAttachment attachment, XAttachments l, Metadata m)
        {
            if (l.Count() > 1)
            {
                // A main file links to every non-XML attachment in the list by file name.
                if (attachment.Format == XAttachmentFormat.NonXmlMain)
                {
                    foreach (var a in l)
                    {
                        if (a.Format == XAttachmentFormat.NonXmlAttachment)
                        {
                            m.AddRelationship(new RelationshipElement()
                            {
                                Type = new TypeOfRelationshipElement()
                                {
                                    Type = TypeOfRelationshipElement.Types.HasRelation,
                                },
                                Identity = new IdentityElement()
                                {
                                    Type = new TypeSubElement()
                                    {
                                        Value = "Nazwa pliku"
                                    },
                                    ValueElement = new ValueElement()
                                    {
                                        Value = a.FileName
                                    }
                                }
                            });
                        }
                    }
                }

                // A non-XML attachment points back to the first NonXmlMain in the list. If there
                // is none, the relationship is still added, with an empty file name.
                if (attachment.Format == XAttachmentFormat.NonXmlAttachment)
                {
                    string f = string.Empty;
                    foreach (var a in l)
                    {
                        if (a.Format == XAttachmentFormat.NonXmlMain)
                        {
                            f = a.FileName;
                            break;
                        }
                    }
                    m.AddRelationship(new RelationshipElement()
                    {
                        Type = new TypeOfRelationshipElement()
                        {
                            Type = TypeOfRelationshipElement.Types.IsRelation,
                        },
                        Identity = new IdentityElement()
                        {
                            Type = new TypeSubElement()
                            {
                                Value = "Nazwa pliku"
                            },
                            ValueElement = new ValueElement()
                            {
                                Value = f
                            }
                        }
                    });
                }
            }
        }

        /// <summary>
        /// The act number identity is added only when the number is non-empty. The file name
        /// identity is always added, even when FileName is empty.
        /// </summary>
        static void AddIdentity(XAttachment attachment, Metadata m)
        {
            string number = attachment.Description.Number;
            
            if (!string.IsNullOrEmpty(number))
            {
                m.AddIdentity(new IdentityElement()
                {
                    Type = new TypeSubElement()
                    {
                        Value = "Numer aktu"
                    },
                    ValueElement = new ValueElement()
                    {
                        Value = attachment.Description.Number
                    }
                });
            }

            m.AddIdentity(new IdentityElement()
            {
                Type = new TypeSubElement()
                {
                    Value = "Nazwa pliku"
                },
                ValueElement = new ValueElement()
                {
                    Value = attachment.FileName
                }
            });
        }

        /// <summary>
        /// Every attachment gets exactly one date, typed Published, taken from its description
        /// date.
        /// </summary>
        private static void AddDate(XAttachment attachment, Metadata m)
        {
            DateElement date = new DateElement
            {
                Type = new TypeOfDateElement()
                {
                    Type = TypeOfDateElement.Types.Published,
                },
                Time = new TimeElement()
                {
                    Value = attachment.Description.Date
                },
            };
            m.AddDate(date);
        }

        /// <summary>
        /// The creator is an institution named by the description's LegislativeBodyNominative, with
        /// the function Created.
        /// </summary>
        static void AddCreator(XAttachment attachment, Metadata m)
        {
            m.AddCreator(new CreatorElement()
            {
                Function = new FunctionElement()
                {
                    Function = FunctionElement.Functions.Created,
                },
                Entity = new EntityElement()
                {
                    Institution = new InstitutionElement()
                    {
                        NameElement = new NameElement(attachment.Description.LegislativeBodyNominative)
                    }
                }
            });
        }
        #endregion
    }
}
