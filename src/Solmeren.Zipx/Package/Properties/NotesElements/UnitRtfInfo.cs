/*
 * Plain holder that pairs an RTF string with a UnitRtfInfoRange and a tracked unit, with no
 * behaviour of its own.
 */
namespace Solmeren.Zipx.Package.Properties.NotesElements
{
  public class UnitRtfInfo
  {
    //
    // Zmienne publiczne
    //

    public string RtfText { get; set; }

    public UnitRtfInfoRange Range { get; set; }

    public UnitTrackingChangeRedactionalUnit Unit { get; set; }
  }
}
