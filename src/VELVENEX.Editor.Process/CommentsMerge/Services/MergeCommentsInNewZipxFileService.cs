/*
 * Builds one merged zipx package from several source packages. The first source is copied and
 * stripped of its editor comments and unit annotations. Then the unit annotations of every source
 * are combined into the copy's configuration and written back into its documents as editor
 * comments. MergeCommentsInNewZipxFile drives this in a fixed order: CreateZipxFile (which uses
 * the comment-remove and annotation-remove services), then MergeAnnotations, then the
 * add-annotations service. Clearing comes first so the first file's annotations are not doubled
 * when they are merged again. The helper services keep the controller and configuration from their
 * latest call in properties.
 */
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Zipx.Package.Properties.NotesElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using CommonShared.Extensions;
using VELVENEX.Editor.Process.CommentsMerge.Model;
using Legislator.Configuration.Controllers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace VELVENEX.Editor.Process.CommentsMerge.Services
{
  public class MergeCommentsInNewZipxFileService : IMergeCommentsInNewZipxFileService
  {
    public IZipxConfigurationControllerSingleton ZipxConfigurationController { get; private set; }

    public IRichEditCommentRemoveService RichEditCommentRemoveService { get; private set; }

    public IRemoveUnitAnnotationFromZipxService RemoveUnitAnnotationFromZipxService { get; private set; }

    public IRichEditAddUnitAnnotationsFromAnotherZipxFileService RichEditAddUnitAnnotationsFromAnotherZipxFileService { get; private set; }

    public MergeCommentsInNewZipxFileService(
      IZipxConfigurationControllerSingleton zipxConfigurationController,
      IRichEditCommentRemoveService richEditCommentRemoveService,
      IRemoveUnitAnnotationFromZipxService removeUnitAnnotationFromZipxService,
      IRichEditAddUnitAnnotationsFromAnotherZipxFileService richEditAddUnitAnnotationsFromAnotherZipxFileService
    )
    {
      this.ZipxConfigurationController = zipxConfigurationController;
      this.RichEditCommentRemoveService = richEditCommentRemoveService;
      this.RemoveUnitAnnotationFromZipxService = removeUnitAnnotationFromZipxService;
      this.RichEditAddUnitAnnotationsFromAnotherZipxFileService = richEditAddUnitAnnotationsFromAnotherZipxFileService;

    }

    /// <summary>
    /// Returns the path of the merged package, or null when files is null or empty. Each item's
    /// ZipxConf must already be loaded.
    /// </summary>
    public string MergeCommentsInNewZipxFile(IEnumerable<IZipxCommentsMergeFileInfo> files)
    {
      if (files.IsNotNull() && files.Count() > 0)
      {
        var filePath = CreateZipxFile(files);

        using (IZipxFileController zipx = ZipxFileController.Open(filePath, dir: Path.Combine(Path.GetTempPath(), "Legislator", string.Empty.GenerateId())))
        {
          IZipxConfiguration zipxConf = this.ZipxConfigurationController.LoadZipxConf(zipx);
          // The merge changes only the in-memory configuration. AddUnitAnnotations then writes the
          // comments into the content documents, and the configuration is saved into the package
          // last.
          MergeAnnotations(zipxConf, files);
          RichEditAddUnitAnnotationsFromAnotherZipxFileService.AddUnitAnnotations(zipx, zipxConf);

          zipxConf.AddToZipx(zipx, false);
          zipx.SaveAll();
        }

        return filePath;
      }
      return default(string);
    }

    /// <summary>
    /// Matches source annotations to destination annotations by UnitId. An unseen unit gets a clone
    /// added, and a known unit has the source comments appended. Example: A has units 3 and 5, and
    /// B has 5 and 7. The result is 3, 5, 7, with unit 5 holding A's comments followed by B's.
    /// </summary>
    private UnitAnnotations MergeAnnotations(
      IZipxConfiguration zipxConf,
      IEnumerable<IZipxCommentsMergeFileInfo> files
    )
    {
      if (zipxConf.UnitAnnotations.IsNull())
      {
        // A missing list is created with the package mark's Id.
        zipxConf.UnitAnnotations = new UnitAnnotations { Id = zipxConf.Mark.Id };
      }
      foreach (var file in files)
      {
        foreach (var annotation in file.ZipxConf.UnitAnnotations)
        {
          var annotationDestination = zipxConf.UnitAnnotations.Where(x => x.UnitId == annotation.UnitId).FirstOrDefault();
          if (annotationDestination.IsNull())
          {
            annotationDestination = ZipxXmlBaseExtensions.Clone(annotation);
            zipxConf.UnitAnnotations.Add(annotationDestination);
          }
          else
          {
            annotationDestination.Comments.AddRange(annotation.Comments);
          }
        }
      }

      return zipxConf.UnitAnnotations;
    }

    /// <summary>
    /// Copies the first source beside itself under the "Scalony - " prefix, overwriting any earlier
    /// copy. It clears the copy's comments and annotations, then renames the copy to the prefix
    /// plus the name predefined by its mark.
    /// </summary>
    private string CreateZipxFile(IEnumerable<IZipxCommentsMergeFileInfo> files)
    {
      var fileSource = files.First();
      var directoryName = Path.GetDirectoryName(fileSource.FilePath);
      var filePathTemp = Path.Combine(directoryName, "Scalony - " + fileSource.FileName);
      File.Copy(fileSource.FilePath, filePathTemp, true);
      using (IZipxFileController zipx = ZipxFileController.Open(filePathTemp, dir: Path.Combine(Path.GetTempPath(), "Legislator", string.Empty.GenerateId())))
      {
        IZipxConfiguration zipxConf = this.ZipxConfigurationController.LoadZipxConf(zipx);
        this.RichEditCommentRemoveService.RemoveComments(zipx, zipxConf);
        this.RemoveUnitAnnotationFromZipxService.RemoveUnitAnnotation(zipx, zipxConf);

        zipxConf.AddToZipx(zipx, false);
        zipx.SaveAll();

        var fileNameDest = Path.Combine(directoryName, "Scalony - " + zipxConf.Mark.GetPredefinedZipxFileName(true));
        // The target path may be the temp copy itself or the source file (compared by full path,
        // ignoring case). In that case the temp path is kept, so the following delete and move
        // never touch the source or move a file onto itself.
        if (string.Equals(Path.GetFullPath(fileNameDest), Path.GetFullPath(filePathTemp), StringComparison.OrdinalIgnoreCase)
          || string.Equals(Path.GetFullPath(fileNameDest), Path.GetFullPath(fileSource.FilePath), StringComparison.OrdinalIgnoreCase))
        {
          return filePathTemp;
        }
        // Any file already at the target is removed first, because File.Move throws when the
        // destination exists.
        fileNameDest.FileDelete();
        File.Move(filePathTemp, fileNameDest);

        return fileNameDest;
      }
    }

    public void Dispose()
    {
    }
  }
  /// <summary>
  /// Empties the configuration's unit annotation list and hands the empty list to AddToZipx. It
  /// does nothing when the list is null.
  /// </summary>
  public class RemoveUnitAnnotationFromZipxService : IRemoveUnitAnnotationFromZipxService
  {
    public IZipxFileController ZipxFile { get; private set; }
    public IZipxConfiguration ZipxConf { get; private set; }

    public RemoveUnitAnnotationFromZipxService(
    )
    {
    }

    public void RemoveUnitAnnotation(
      IZipxFileController zipx,
      IZipxConfiguration zipxConf
    )
    {
      this.ZipxFile = zipx;
      this.ZipxConf = zipxConf;

      if (ZipxConf.UnitAnnotations.IsNotNull())
      {
        ZipxConf.UnitAnnotations.Clear();
        ZipxConf.AddToZipx(ZipxFile, ZipxConf.UnitAnnotations, false);
      }
    }

    public void Dispose()
    {
    }
  }
  /// <summary>
  /// For every unit annotation, opens the content document it points to and selects its paragraph
  /// range. It inserts each of its comments through the create-and-select comment command, then
  /// stores the edited document back in the package.
  /// </summary>
  public class RichEditAddUnitAnnotationsFromAnotherZipxFileService : IRichEditAddUnitAnnotationsFromAnotherZipxFileService
  {
    public IZipxFileController ZipxFile { get; private set; }
    public IZipxConfiguration ZipxConf { get; private set; }

    /// <summary>
    /// The folder under the temp path is named by the mark's Id and is created on each read.
    /// ZipxConf must be set, which AddUnitAnnotations does.
    /// </summary>
    private string ZipxTemporaryDirectory { get { var p = Path.Combine(Path.GetTempPath(), @"Legislator\" + ZipxConf.Mark.Id); p.DirectoryCreate(); return p; } }

    public RichEditAddUnitAnnotationsFromAnotherZipxFileService(
    )
    {
    }

    public void AddUnitAnnotations(
      IZipxFileController zipx,
      IZipxConfiguration zipxConf
    )
    {
      this.ZipxFile = zipx;
      this.ZipxConf = zipxConf;

      foreach (var annotation in zipxConf.UnitAnnotations)
      {
        AddUnitAnnotation(annotation);
      }
    }

    private void AddUnitAnnotation(
      UnitAnnotation unitAnnotation
    )
    {

      // A new editor is built for each annotation, and the content is reloaded from the package.
      // Earlier annotations saved to the same content file are therefore kept.
      using (VELVENEX.Editor.Core.Controls.EditorControl editorControl = new VELVENEX.Editor.Core.Controls.EditorControl(this.ZipxConf, InternalRelationType.Main))
      {
        ZipxFileInfo contentFile = null;
        // An empty AttachmentId means the main edited content. Otherwise the internal relation
        // with that Id names the file.
        if (unitAnnotation.AttachmentId.IsNullOrEmpty())
        {
          contentFile = ZipxFiles.MAIN_EDIT;
        }
        else
        {
          var internalRelation = ZipxConf.InternalRelations.Where(x => x.Id == unitAnnotation.AttachmentId).FirstOrDefault();
          if (internalRelation.IsNotNull())
          {
            contentFile = ZipxFiles.GetContentFilePath(internalRelation.FileName);
          }
        }

        editorControl.LoadDocument(ZipxFile.GetFileData(contentFile.Path));
        editorControl.Navigate(unitAnnotation.ParagraphIndex, unitAnnotation.LastParagraphIndex);
        // Lets the Windows Forms message queue run after navigation, before the comment commands
        // act on the selection.
        System.Windows.Forms.Application.DoEvents();

        try
        {
          if (unitAnnotation.Comments.IsNotNull() && unitAnnotation.Comments.Count > 0)
          {
            foreach (var comment in unitAnnotation.Comments)
            {
              // The editor is made writable before each comment is inserted. The finally block
              // sets it read-only again even if a command throws.
              editorControl.ReadOnly = false;
              using (Legislator.Editor.Commands.LegislatorCreateAndSelectCommentCommand command = new Legislator.Editor.Commands.LegislatorCreateAndSelectCommentCommand(editorControl))
              {
                command.Execute(comment.Author);
                command.SetTextAndFont(comment.Type.GetDescription(), comment.RtfText.FromBase64String(), comment.Description);
              }
            }

            // The document is saved and written back only when the annotation had comments.
            // Otherwise the package entry is left as it was.
            var filePath = Path.Combine(this.ZipxTemporaryDirectory, contentFile.FileName);
            editorControl.SaveDocument(filePath, editorControl.DefaultFormat);
            ZipxFile.Save(contentFile, filePath, false);
          }
        }
        finally
        {
          editorControl.ReadOnly = true;
        }
      }
    }

    public void Dispose()
    {
    }
  }
  public class RichEditCommentRemoveService : IRichEditCommentRemoveService
  {
    public IZipxFileController ZipxFile { get; private set; }
    public IZipxConfiguration ZipxConf { get; private set; }
    public IConfigFileControllerSingleton ConfigFileController { get; private set; }

    public RichEditCommentRemoveService(
      IConfigFileControllerSingleton configFileController
    )
    {
      this.ConfigFileController = configFileController;
    }

    public void RemoveComments(
      IZipxFileController zipx,
      IZipxConfiguration zipxConf
    )
    {
      this.ZipxFile = zipx;
      this.ZipxConf = zipxConf;

      // The regular expression selects entries under Content/ ending in .dat.
      var contentsList = ZipxFile.GetFileNames(@"^(Content/.+\.dat)", false);
      foreach (var zipxFile in contentsList)
      {
        using (VELVENEX.Editor.Core.Controls.EditorControl editorControl = new VELVENEX.Editor.Core.Controls.EditorControl(this.ZipxConf, InternalRelationType.Main))
        {
          editorControl.LoadDocument(ZipxFile.GetFileData(zipxFile));
          if (editorControl.Document.Comments.Count > 0)
          {
            List<DevExpress.XtraRichEdit.API.Native.Comment> toRemove = new List<DevExpress.XtraRichEdit.API.Native.Comment>();
            foreach (DevExpress.XtraRichEdit.API.Native.Comment comment in editorControl.Document.Comments)
            {
              // The comment text is read inside an update that EndUpdate always closes. If GetText
              // throws, text stays empty and the comment is kept.
              var update = comment.BeginUpdate();
              string text = string.Empty;
              try
              {
                // CR-LF pairs and vertical-tab line breaks become spaces before matching.
                text = update.GetText(update.Range).Replace("\r\n", " ").Replace("\u000b", " ").Trim();
              }
              catch { }
              finally
              {
                comment.EndUpdate(update);
              }

              // A marker is one of the four listed types' descriptions wrapped in underscores,
              // such as "_" plus Default's description plus "_".
              if (
                text.Contains("_" + CommentType.Default.GetDescription() + "_")
                ||
                text.Contains("_" + CommentType.AppendProposion.GetDescription() + "_")
                ||
                text.Contains("_" + CommentType.RepealProposion.GetDescription() + "_")
                ||
                text.Contains("_" + CommentType.NewContentProposion.GetDescription() + "_")
              )
              {
                toRemove.Add(comment);
              }
            }
            if (toRemove.Count > 0)
            {
              // Comments are collected first and removed afterwards, so the Comments collection is
              // not changed while it is enumerated. Removal runs from the last collected to the
              // first.
              var toRemoveArray = toRemove.ToArray();
              for (int index = toRemoveArray.Length - 1; index >= 0; index--)
              {
                editorControl.Document.Comments.Remove(toRemoveArray[index]);
              }
              // The edited document is saved as OpenXml under a generated name in the configured
              // temp directory, and it replaces the original entry in the package.
              var filePath = Path.Combine(this.ConfigFileController.TempDirectory, string.Empty.GenerateId() + ".docx");
              editorControl.SaveDocument(filePath, DevExpress.XtraRichEdit.DocumentFormat.OpenXml);
              ZipxFile.Save(zipxFile, filePath, false);
            }
          }
        }
      }
    }

    public void Dispose()
    {
    }
  }
}
