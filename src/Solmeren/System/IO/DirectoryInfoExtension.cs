namespace System.IO
{
  public static class DirectoryInfoExtension
  {
    public static void Copy(this DirectoryInfo source, DirectoryInfo destination)
    {
      try
      {
        // Exceptions reach the caller, so a failure part-way is reported rather than hidden.
        if (source == null || destination == null)
          return;

        if (!destination.Exists)
          destination.Create();

        // Copy all files.
        CopyFiles(source, destination);

        // Process subdirectories.
        foreach (var dir in source.GetDirectories())
        {
          // Recursive copy mirrors the whole subfolder tree; existing files are overwritten.
          DirectoryInfo dst = new DirectoryInfo(Path.Combine(destination.FullName, dir.Name));
          dst.Create();
          dir.Copy(dst);
        }
      }
      catch
      {
        throw;
      }
    }

    public static void CopyFiles(this DirectoryInfo source, DirectoryInfo destination)
    {
      try
      {
        if (source == null || destination == null)
          return;

        if (!destination.Exists)
          destination.Create();

        // Copy all files.
        foreach (FileInfo file in source.GetFiles())
        {
          string destinationFilePath = Path.Combine(destination.FullName, file.Name);
          file.CopyTo(destinationFilePath, true);
        }
      }
      catch
      {
        throw;
      }
    }

    /// <summary>
    /// Metoda przenosi zawartość bieżącej klasy do dostarczonej
    /// </summary>
    /// <param name="value">Bieżący folder</param>
    /// <param name="destination">Folder docelowy</param>
    public static void MoveTo(this DirectoryInfo value, DirectoryInfo destination)
    {
      try
      {
        // Unlike Copy, an absent destination aborts; the source is never deleted, so this behaves
        // as a copy.
        if (value == null || destination == null || !destination.Exists)
          return;

        Copy(value, destination);
      }
      catch
      {
      }
    }

    /// <summary>
    /// Metoda usuwa zawartość folderu
    /// </summary>
    public static void DeleteContent(this DirectoryInfo value)
    {
      // Each deletion is tried separately, so a locked file or folder does not stop the rest.
      if (value == null || !value.Exists)
        return;

      // Usuwamy wszystkie pliki z folderu.
      foreach (var o in value.GetFiles())
      {
        try
        {
          o.Delete();
        }
        catch
        {
        }
      }

      // Usuwamy wszystkie podfoldery razem z plikami.
      foreach (var o in value.GetDirectories())
      {
        try
        {
          o.Delete(true);
        }
        catch
        {
        }
      }
    }
  }
}
