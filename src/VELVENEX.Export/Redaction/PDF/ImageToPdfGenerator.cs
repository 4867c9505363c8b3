/*
 * Wraps a single image file into a one-page PDF. The page takes its margins from the document
 * options and its size from the image's pixel dimensions, and the image is referenced by its file
 * path. Any failure is rethrown as a new Exception that carries the file name and only the
 * original message.
 */
namespace VELVENEX.Export.Redaction.PDF
{
    using Solmeren.CommonClasses.Extensions;

    using Solmeren.Zipx.Package.Properties.Formatting;
    using Aspose.Pdf;
    using System;
    using System.Drawing;
    using System.IO;

    internal class ImageToPdfGenerator
    {
		public FileInfo GeneratePdfFromImageAttachment(DocumentOptionsData documentOptions, string fileName, string filePath, string pdfFilePath, string ext)
		{

			try
			{
				//wrzucamy załącznik do dokumentu PDF i zwracamy FileInfo
				//załącznik trzymany jest w oddzielnym folderze w tempie
				var dpi = DPIService.GetUserDPI();
				//bitmapa
				Aspose.Pdf.Document docPdf = new Aspose.Pdf.Document();

				Aspose.Pdf.Page sec = docPdf.Pages.Add();

				using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
				{
					byte[] image = new byte[fileStream.Length];
					fileStream.Read(image, 0, Convert.ToInt32(fileStream.Length));

					using (MemoryStream ms = new MemoryStream(image))
					{
						// The bitmap is decoded from an in-memory copy of the file only to learn
						// its pixel width and height for the page boxes.
						Bitmap b = new Bitmap(ms);

						// Margins are stored in centimetres, and each one is converted to points
						// using the DPI read from DPIService.
						sec.PageInfo.Margin.Top = Solmeren.CommonClasses.Extensions.UnitConverter.ConvertCentimetersToPoint(dpi, (float)documentOptions.PageSetup.Margins.Top);
						sec.PageInfo.Margin.Bottom = Solmeren.CommonClasses.Extensions.UnitConverter.ConvertCentimetersToPoint(dpi, (float)documentOptions.PageSetup.Margins.Bottom);

						sec.PageInfo.Margin.Left = Solmeren.CommonClasses.Extensions.UnitConverter.ConvertCentimetersToPoint(dpi, (float)documentOptions.PageSetup.Margins.Left);
						sec.PageInfo.Margin.Right = Solmeren.CommonClasses.Extensions.UnitConverter.ConvertCentimetersToPoint(dpi, (float)documentOptions.PageSetup.Margins.Right);


						// Pixel counts are used directly as page units: a 1200x800 image gives a
						// 1200x800 MediaBox and CropBox.
						sec.MediaBox = new Aspose.Pdf.Rectangle(0, 0, b.Width, b.Height);
						sec.CropBox = new Aspose.Pdf.Rectangle(0, 0, b.Width, b.Height);

						Aspose.Pdf.Image asposeImage = new Aspose.Pdf.Image();
						sec.Paragraphs.Add(asposeImage);

                        // importowanie pliku obrazu jpg lub png bez konwertowania obrazu do bmp
                        asposeImage.File = filePath;

						docPdf.Save(pdfFilePath);
						
					}
				}

			}
			catch (Exception exc)
			{

				throw new Exception("Wyjątek przy próbie dodania obrazu do dokumentu PDF. Nazwa pliku " + fileName + ". Wyjątek " + exc.Message);

			}
					

			return new FileInfo(pdfFilePath);
		}
    }


}
