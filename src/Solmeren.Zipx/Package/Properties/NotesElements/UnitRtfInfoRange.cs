/*
 * Plain holder of two integers, Start and Lenght, with no checks on their values.
 */
namespace Solmeren.Zipx.Package.Properties.NotesElements
{
  public class UnitRtfInfoRange
  {
    //
    // Zmienne publiczne
    //

    public int Start { get; set; }

    public int Lenght { get; set; }
  }
}
