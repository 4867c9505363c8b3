/*
 * Gives the left x that centres text of a given width: page 595 and text 95 give 250.
 */
namespace VELVENEX.Export.Redaction.PdfDrawerConcrete.DrawindPositionCalulators
{
    public class CenterPositionCalService
    {
        public float getStartPositionXForCenterText(float pageSize, float textWidth)
        {
            var center = pageSize / 2;
            var halfTextWitdh = textWidth / 2;
            return center - halfTextWitdh;
        }
    }

}
