/*
 * Reports whether a file exists, keeping the latest answer in a static field.
 */
using System.IO;

namespace System.IO
{
  public static class FileExtensions
  {
    static bool exist;
    public static bool getFile(string myFile)
    {
      exist = File.Exists(myFile);
      return exist;
    }
  }
}
