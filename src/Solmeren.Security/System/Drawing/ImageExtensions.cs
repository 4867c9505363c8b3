using System.IO;

namespace System.Drawing
{
  public static class ImageExtensions
  {
    /// <summary>
    /// Konwertuje obraz na tablicę bajtów, na podstawie formatu zdefiniowanego w System.Drawing.Imaging.ImageFormat.
    /// </summary>
    public static byte[] ToByteArray(this Image image, Imaging.ImageFormat format)
    {
      using (var ms = new System.IO.MemoryStream())
      {
        // Saving through a MemoryStream gives the encoded bytes in the requested format, not the
        // in-memory bitmap layout.
        image.Save(ms, format);
        return ms.ToArray();
      }
    }
  }
}
