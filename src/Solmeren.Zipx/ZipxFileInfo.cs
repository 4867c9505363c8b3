/*
 * Describes one entry inside a zipx archive as up to two folder levels plus a file name. It builds
 * the backslash-separated internal path from those parts and maps the file name to the older
 * LapxFileElementType values.
 */
using Solmeren.Zipx.Package;
using System;
using Solmeren.Zipx;

namespace Solmeren.Zipx
{
  public sealed class ZipxFileInfo
  {

    public string Folder { get; private set; }
    public string SubFolder { get; private set; }
    public string FileName { get; private set; }


    public string Path
    {
      get
      {
        // Empty parts are skipped, so Folder "Properties" with FileName "mark.xml" gives
        // "Properties\mark.xml", and a bare file name gives just that name.
        string path = string.Empty;
        if (!string.IsNullOrEmpty(this.Folder))
        {
          path += this.Folder + @"\";
        }

        if (!string.IsNullOrEmpty(this.SubFolder))
        {
          path += this.SubFolder + @"\";
        }

        if (!string.IsNullOrEmpty(this.FileName))
        {
          path += this.FileName;
        }

        return path;
      }
    }

    /// <summary>
    /// Funkcja używana na potrzeby interfejsu dla plików eRedakcji
    /// </summary>
    [Obsolete("Typ pliku wg starego układu. W celach zgodności z e-Redakcją.")]
    public Common.LapxFileElementType Type
    {
      get
      {
        var result = Common.LapxFileElementType.OTHER;
        // Lower-casing makes the match ignore case, so "LegalAct.html" maps to HTML_EDITABLE.
        var filename = System.IO.Path.GetFileName(this.FileName).ToLower();

        switch (filename)
        {
          case "akt.xml":
            result = Common.LapxFileElementType.XML;
            break;
          case "akt.pdf":
            result = Common.LapxFileElementType.PDF;
            break;
          case "printable.html":
            result = Common.LapxFileElementType.HTML_PRINTABLE;
            break;
          case "legalact.html":
            result = Common.LapxFileElementType.HTML_EDITABLE;
            break;
          case "default.lapc":
            result = Common.LapxFileElementType.DOCUMENT_OPTIONS;
            break;
          default:
            break;
        }

        // This check runs after the switch and overrides its result. "Zalacznik2.pdf" gives
        // ATTACHMENT, while a name whose remainder after the prefix parses as a Guid gives
        // ATTACHMENT_INCLUDED.
        if (filename.StartsWith("Zalacznik".ToLower()))
        {
          var fn = System.IO.Path.GetFileNameWithoutExtension(filename).Remove("Zalacznik".ToLower());

          if (Guid.TryParse(fn, out Guid id)) // plik osadzony w zalączniku
          {
            result = Common.LapxFileElementType.ATTACHMENT_INCLUDED;
          }
          else
          {
            result = Common.LapxFileElementType.ATTACHMENT;
          }
        }
        return result;
      }
    }

    /// <summary>
    /// Nazwa wyświetlana,
    /// np w zestawieniu plików w nczasliniku
    /// </summary>
    public string DisplayName { get; internal set; }

    /// <summary>
    /// Only this constructor sets DisplayName to empty; the public constructors leave it null until
    /// it is assigned internally.
    /// </summary>
    private ZipxFileInfo()
    {
      this.DisplayName = string.Empty;
    }

    public ZipxFileInfo(string filename)
      : this(null, null, filename)
    {
    }

    public ZipxFileInfo(string folder, string filename)
      : this(folder, null, filename)
    {
    }

    public ZipxFileInfo(string folder, string subfolder, string filename)
    {
      // Backslashes are counted before forward slashes are converted. A name using only "/"
      // therefore takes the last branch, which keeps the folder arguments and stores the converted
      // name whole.
      var count = filename.ContainsCount(@"\");
      filename = filename.Replace("/", @"\");

      if (count > 0)
      {
        var array = filename.Split('\\');

        // Folders embedded in the name override the folder arguments: "Content\LegalAct.dat" gives
        // Folder "Content", and "A\B\c.xml" fills all three parts. Deeper paths keep the arguments
        // and the whole name.
        if (array.Length == 2)
        {
          this.Folder = array[0];
          this.FileName = array[1];
        }
        else if (array.Length == 3)
        {
          this.Folder = array[0];
          this.SubFolder = array[1];
          this.FileName = array[2];
        }
        else
        {
          this.Folder = folder;
          this.SubFolder = subfolder;
          this.FileName = filename;
        }
      }
      else
      {
        this.Folder = folder;
        this.SubFolder = subfolder;
        this.FileName = filename;
      }
    }
  }

}
