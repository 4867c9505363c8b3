/*
 * Data about one legal basis: the name of the issuing body, the document number and optional date,
 * whether it sits in an attachment, and that attachment's type as an enum, as a string and as its
 * original string.
 */
using CommonShared.Enumerations;
using System;

namespace Solmeren.Recognition.LegalBasis.LegalBasis
{
  public class LegalBasisInfo
  {
    public string LegislativeBodyName { get; set; }
    public string DocumentNumber { get; set; }
    public DateTime? DocumentDate { get; set; }
    public bool IsInAttachment { get; set; }
    public LegalActType AttachmentLegalActType { get; set; }

    public string AttachmentTypeString { get; set; }
    public string AttachmentTypeOriginalString { get; set; }
  }
}
