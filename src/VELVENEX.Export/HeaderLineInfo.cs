/// <summary>
/// Pairs a header line's text with the vertical position it is drawn at.
/// </summary>
public class HeaderLineInfo
{
   public string LineText { get; set; }
   public float LineYPosition { get; set; }
}
