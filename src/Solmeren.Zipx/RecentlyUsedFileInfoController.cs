/*
 * Fills a recent-files entry with facts read from a zipx archive. It opens the file and reads its
 * mark, tracking-changes mode, external links and properties, copies them onto the given info
 * object, and returns that same object.
 */
using Solmeren.Zipx.Package;
using Solmeren.Zipx.Package.Properties.FileProperiesElements;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Ionic.Zip;
using System;
using System.IO;

namespace Solmeren.Zipx
{
  public class RecentlyUsedFileInfoController : IRecentlyUsedFileInfoController, IDisposable
  {
    /// <inheritdoc/>
    public void Dispose()
    {
    }

    public IRecentlyUsedFileInfo GetRecentlyUsedFileInfo(IRecentlyUsedFileInfo info, string filePath = null)
    {
      try
      {
        // When no path is passed, the path already stored on the entry is used.
        if (filePath.IsNullOrEmpty()) filePath = info.FilePath;
        using (IZipxFile z = ZipxController.Open(filePath, false, true))
        {
          Mark mark = z.GetMark();
          var tc = z.GetTrackingChangesMode();
          var es = z.GetExternalLinks();
          var p = z.GetProperties();

          info.IsMagic = z.FileExists(ZipxFiles.WORD_EDIT);
          info.IsMagicGov = mark.DocType == Solmeren.Common.Enumerations.LegalAct.LegalActDocumentType.CouncilOfMinisters;
          info.IsBlocked = mark.IsFrozen;
          // A partial signature also counts as signed, but initials are read only when the mark is
          // fully signed.
          info.IsSigned = mark.IsSigned || mark.IsSignedPartial;
          info.HasInitials = mark.IsSigned ? z.HasInitials : false;
          info.IsTrackingChanges = tc;
          info.IsConsolidation = (es.IsNotNull() ? es.IsConsolidation : false);
          info.IsAmendment = (es.IsNotNull() ? es.IsAmendment : false);
          info.Title = mark.FullTitle.GetFullTitleText();
          info.IsBestiaAmendment = z.FileExists(ZipxFiles.CUSTOM + @"\UnifiedBudget.xml");

          var fi = new FileInfo(filePath);
          info.LastAccessTime = fi.LastAccessTime;

          if (p.IsNotNull())
          {
            info.Creator = p.Creator;
            info.Created = p.Created;
            info.Modifier = p.Modifier;
          }
        }
      }
      catch (BadPasswordException)
      {
        // The entry is returned marked as password-protected, and the flags set before the failure
        // stay as they are; exceptions of other types reach the caller.
        info.HasPassword = true;
      }
      return info;
    }
  }
}
