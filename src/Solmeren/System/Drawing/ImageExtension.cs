/*
 * Extension helpers for System.Drawing images: picking an ImageFormat from a file extension,
 * converting between images, byte arrays and Base64 text, resizing and rotating. GetBase64String
 * builds on GetBytes and ResizeImage builds on GetThumbnailImageHighQuality, while the byte and
 * Base64 helpers turn exceptions into null or an empty string instead of throwing. RotateImage
 * draws onto a larger transparent canvas for any angle, whereas RotateImage2 handles only quarter
 * turns on a clone.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace System.Drawing
{
  public static class ImageExtension
  {
    public static ImageFormat GetFormat(this string path)
    {
      ImageFormat format = ImageFormat.Bmp;
      // The dot is stripped and case ignored, so "Photo.JPG" gives Jpeg; an unlisted extension or
      // none at all keeps the Bmp default.
      switch (Path.GetExtension(path).Replace(".", "").ToLower())
      {
        case "bmp":
          format = ImageFormat.Bmp;
          break;
        case "jpg":
        case "jpeg":
          format = ImageFormat.Jpeg;
          break;
        case "png":
          format = ImageFormat.Png;
          break;
        case "gif":
          format = ImageFormat.Gif;
          break;
        case "ico":
          format = ImageFormat.Icon;
          break;
        case "emf":
          format = ImageFormat.Emf;
          break;
        case "tiff":
        case "tif":
          format = ImageFormat.Tiff;
          break;
        case "wmf":
          format = ImageFormat.Wmf;
          break;
      }
      return format;
    }

    public static Image ImageFromBase64String(this string data)
    {
      byte[] bytes = null;
      try
      {
        // Null or empty text, invalid Base64 and bytes that are not an image all end in the catch
        // or fall through, giving null.
        if (!string.IsNullOrEmpty(data))
        {
          bytes = Convert.FromBase64String(data);
          if (bytes != null)
          {
            // The MemoryStream is left open; Image.FromStream needs its stream for as long as the
            // image is used.
            return Image.FromStream(new MemoryStream(bytes));
          }
        }
      }
      catch
      {
      }
      finally
      {
        bytes = null;
      }
      return null;
    }

    public static Image GetThumbnailImage(this Image image, int width, int height)
    {
      // The callback is only there because Image.GetThumbnailImage requires one; it always answers
      // true.
      return image.GetThumbnailImage(width, height, ThumbnailCallback, IntPtr.Zero);
    }

    private static bool ThumbnailCallback()
    {
      return true;
    }

    public static Bitmap RotateImage2(this Image image, float angle)
    {
      var newImage = image.Clone() as Bitmap;

      var rotateType = RotateFlipType.RotateNoneFlipNone;
      // The angle is rounded to the nearest whole degree, so 89.6 becomes 90; anything that is not
      // a multiple of 90 in the listed set, such as 45 or 450, leaves the image unrotated.
      switch (Convert.ToInt32(angle))
      {
        case 90:
        case -270:
          rotateType = RotateFlipType.Rotate90FlipNone;
          break;
        case 180:
        case -180:
          rotateType = RotateFlipType.Rotate180FlipNone;
          break;
        case 270:
        case -90:
          rotateType = RotateFlipType.Rotate270FlipNone;
          break;
        case 360:
        case 0:
          rotateType = RotateFlipType.RotateNoneFlipNone;
          break;
        default:
          rotateType = RotateFlipType.RotateNoneFlipNone;
          break;
      }

      newImage.RotateFlip(rotateType);

      return newImage;
    }

    public static Bitmap RotateImage(this Image image, float angle)
    {
      if (image == null)
        throw new ArgumentNullException("image");

      double width = image.Width, height = image.Height;
      // angle is in degrees and positive values turn clockwise; 90 becomes π/2.
      var radians = (angle * Math.PI) / 180.0;
      var radian = radians;
      // Normalises the angle into [0, 2π) so the quadrant tests below hold.
      while (radian < 0)
        radian += 2 * Math.PI;
      while (radian >= 2 * Math.PI)
        radian -= 2 * Math.PI;

      double newWidth;
      double bound_Height;

      double w;
      double h;

      double w0;
      double h0;
      // Both branches produce the usual bounding box, width |cos|·W + |sin|·H and height |sin|·W +
      // |cos|·H; they differ only in which pieces w0, h0, w and h hold, and those pieces are
      // reused as corner coordinates below. Example for 100×50 at 30°: w0 = 86.6, h0 = 50, w =
      // 43.3, h = 25, so the box is 111.6 × 93.3.
      if ((radian >= 0 && radian < Math.PI / 2) || (radian >= Math.PI && radian < Math.PI * 3 / 2))
      {
        w0 = Math.Abs(Math.Cos(radian)) * width;
        h0 = Math.Abs(Math.Sin(radian)) * width;

        w = Math.Abs(Math.Cos(radian)) * height;
        h = Math.Abs(Math.Sin(radian)) * height;
      }
      else
      {
        w0 = Math.Abs(Math.Sin(radian)) * height;
        h0 = Math.Abs(Math.Cos(radian)) * height;

        w = Math.Abs(Math.Sin(radian)) * width;
        h = Math.Abs(Math.Cos(radian)) * width;
      }

      newWidth = w0 + h;
      bound_Height = h0 + w;

      // Rounding up keeps the rotated image inside the canvas; the 30° example becomes 112 × 94.
      int intNewWidth = (int)Math.Ceiling(newWidth);
      int intNewHeigth = (int)Math.Ceiling(bound_Height);

      // The 32-bit ARGB canvas starts out fully transparent, so the corners the rotated picture
      // does not cover stay transparent.
      Bitmap newImage = new Bitmap(intNewWidth, intNewHeigth, PixelFormat.Format32bppArgb);

      using (Graphics g = Graphics.FromImage(newImage))
      {
        g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
        g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

        Point[] points;

        // Each array gives where the source's upper-left, upper-right and lower-left corners land;
        // for 30° they are (25,0), (112,50) and (0,43). For 100×50 at 90° the canvas is 50×100 and
        // the corners go to (50,0), (50,100) and (0,0).
        if (radian >= 0 && radian < Math.PI / 2)
          points = new Point[] { new Point((int)h, 0), new Point(intNewWidth, (int)h0), new Point(0, (int)w) };
        else if (radian >= Math.PI / 2 && radian < Math.PI)
          points = new Point[] { new Point(intNewWidth, (int)h0), new Point((int)w0, intNewHeigth), new Point((int)h, 0) };
        else if (radian >= Math.PI && radian < Math.PI * 3 / 2)
          points = new Point[] { new Point((int)w0, intNewHeigth), new Point(0, (int)w), new Point(intNewWidth, (int)h0) };
        else
          points = new Point[] { new Point(0, (int)w), new Point((int)h, 0), new Point((int)w0, intNewHeigth) };

        // DrawImage works out the fourth corner from these three and maps the source onto that
        // parallelogram.
        g.DrawImage(image, points);
      }

      return newImage;
    }

    public static Image GetThumbnailImageHighQuality(this Image image, int width, int height)
    {
      // The image is stretched to exactly width × height with no aspect correction; ResizeImage
      // works out proportional sizes before calling this.
      Image result = new Bitmap(width, height);

      using (Graphics graphic = Graphics.FromImage(result))
      {
        graphic.SmoothingMode = SmoothingMode.HighQuality;
        graphic.InterpolationMode = InterpolationMode.HighQualityBicubic;

        graphic.FillRectangle(Brushes.Transparent, 0, 0, width, height);
        graphic.DrawImage(image, 0, 0, width, height);
      }
      return result;
    }

    public static byte[] GetBytes(this Image image)
    {
      try
      {
        MemoryStream stream = new MemoryStream();

        // Saving in RawFormat keeps the image's original encoding; any exception gives null.
        image.Save(stream, image.RawFormat);

        return stream.ToArray();
      }
      catch
      {
        return null;
      }
    }

    public static byte[] GetBytes(this Image image, ImageFormat format)
    {
      try
      {
        MemoryStream stream = new MemoryStream();

        image.Save(stream, format);

        return stream.ToArray();
      }
      catch
      {
        return null;
      }
    }

    public static string GetBase64String(this Image image, ImageFormat format)
    {
      try
      {
        // If GetBytes fails it returns null, Convert.ToBase64String then throws, and the catch
        // turns that into an empty string.
        var bytes = image.GetBytes(format);
        return Convert.ToBase64String(bytes);
      }
      catch
      {
        return string.Empty;
      }
    }

    public static Image ResizeImage(this Image image, int NewWidth, int MaxHeight, Boolean ResizeIfWider, Boolean MaintainAspectRatio)
    {
        // Two 180° turns leave the picture facing as before; both act on the caller's image
        // itself, not on a copy.
        image.RotateFlip(RotateFlipType.Rotate180FlipNone);
        image.RotateFlip(RotateFlipType.Rotate180FlipNone);
        
        if (MaintainAspectRatio)
    {
      // Increase NewWidth if the option allows the image to be resized if it is only wider
      if (ResizeIfWider)
      {
        // With ResizeIfWider, an image already no wider than NewWidth keeps its own width, so it
        // is never enlarged.
        if (image.Width <= NewWidth)
        {
          NewWidth = image.Width;
        }
      }

      // Calculate max possible width given NewWidth and MaintainAspectRatio required and fit within max height
      Int32 MaxPossibleHeight = image.Height * NewWidth / image.Width;
      if (MaxPossibleHeight > MaxHeight)
      {
        NewWidth = (image.Width * MaxHeight / image.Height);
        MaxPossibleHeight = MaxHeight;
      }

      // Return new image
      return image.GetThumbnailImageHighQuality(NewWidth, MaxPossibleHeight);
    }
    else
    {
      // Not maintaining aspect ratio so just return image with specified sizes
      return image.GetThumbnailImageHighQuality(NewWidth, MaxHeight);
    }
  }

    public static void SavePng(this Image image, string filename)
    {
      ImageCodecInfo[] info = ImageCodecInfo.GetImageEncoders();

      // The encoder is picked by its position in the array GetImageEncoders returns, not by
      // matching its format.
      string ext = Path.GetExtension(filename).Remove(new string[] { "." }).Trim().ToLower();
      ImageFormat frmt = image.RawFormat;

      ImageCodecInfo encoding = null;

      string cleanExt = ext.Remove(new string[] { "." }).Trim().ToLower();
      switch (cleanExt)
      {
        case "bmp":
          encoding = info[0];
          break;
        case "jpg":
        case "jpeg":
          encoding = info[1];
          break;
        case "gif":
          encoding = info[2];
          break;
        case "tif":
        case "tiff":
          encoding = info[3];
          break;
        case "png":
        case "tmp":
          // "tmp" and every unlisted extension use the encoder at position 4, so the method writes
          // whatever that entry encodes under the given file name.
          encoding = info[4];
          break;
        default:
          encoding = info[4]; // do png
          break;
      }

      using (EncoderParameters encParams = new EncoderParameters(1))
      {
        // Quality is set to 100; encoders that do not use this parameter are given it anyway.
        encParams.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 100L);

        image.Save(filename, encoding, encParams);
      }
    }
  }
}
