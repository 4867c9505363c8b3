/*
 * Default drawing margins in centimetres plus the gap below the header line.
 */
namespace VELVENEX.Export.Redaction
{
   public class DefaultDrawidnMargin
   {
      public const float MarginTopCentimeter = 1.75f;
      public const float MarginLeftCentimeter = 1.8f;

      public const float SpaceBetweenHeaderLineAndText = 6;
   }
}
