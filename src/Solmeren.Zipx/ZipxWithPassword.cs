/*
 * Holds a file name together with a password string.
 */
namespace Solmeren.Zipx
{
  public class ZipxWithPassword
  {
    public string FileName { get; set; }
    public string Password { get; set; }
  }
}
