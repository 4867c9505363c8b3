/*
 * Loads one zipx package's configuration when the object is built and exposes read-only details of
 * it for the comments merge. The constructor opens the file, loads its configuration and disposes
 * the file controller, so every later property read uses only the in-memory ZipxConf. Title,
 * Author and ModifyDate are all derived from that configuration, and Author and ModifyDate come
 * from the last modification entry. Each of these returns null when the configuration or the entry
 * is missing.
 */
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using System;
using System.IO;
using System.Linq;

namespace VELVENEX.Editor.Process.CommentsMerge.Model
{
  internal class ZipxCommentsMergeFileInfo : IZipxCommentsMergeFileInfo
  {
    private IZipxConfigurationControllerSingleton ZipxConfigurationController;

    /// <summary>
    /// The configuration controller comes from the global dependency-injection container, and the
    /// public constructor chains here so it is set before LoadZipxConf is called.
    /// </summary>
    private ZipxCommentsMergeFileInfo()
    {
      this.ZipxConfigurationController =
        DependencyInjectionController
          .Instance.GetInstance<IZipxConfigurationControllerSingleton>()
      ;
    }

    public ZipxCommentsMergeFileInfo(string fileName) : this()
    {
      FilePath = fileName;
      // The package is opened into a fresh folder under the temp path, named by a newly generated
      // id. The configuration is read while the package is open.
      using (IZipxFileController zipx = ZipxFileController.Open(fileName, dir: Path.Combine(Path.GetTempPath(), "Legislator", string.Empty.GenerateId())))
      {
        ZipxConf = this.ZipxConfigurationController.LoadZipxConf(zipx);
      }
    }

    public string FilePath { get; set; }

    public string FileName
    {
      get
      {
        if (FilePath.IsNotNullOrEmpty())
        {
          return Path.GetFileName(FilePath);
        }

        return null;
      }
    }

    public string Title
    {
      get
      {
        if (ZipxConf.IsNotNull())
        {
          return ZipxConf.Mark.FullTitle.ToString();
        }
        return null;
      }
    }

    public string Author
    {
      get
      {
        if (ZipxConf.IsNotNull())
        {
          // The last entry in Modifications is taken as the latest change. An empty list yields
          // null.
          var m = ZipxConf.Mark.Modifications.LastOrDefault();
          if (m.IsNotNull())
          {
            return m.Who;
          }
        }
        return null;
      }
    }

    public DateTime? ModifyDate
    {
      get
      {
        if (ZipxConf.IsNotNull())
        {
          var m = ZipxConf.Mark.Modifications.LastOrDefault();
          if (m.IsNotNull())
          {
            return m.When;
          }
        }
        return null;
      }
    }

    public IZipxConfiguration ZipxConf { get; set; }
  }
}
