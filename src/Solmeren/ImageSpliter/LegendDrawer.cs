/*
 * Draws the part grid onto an image. Draw outlines each cell and writes its number,
 * DrawGreyedRegion shades the cells whose numbers are listed, and DrawLegendWithNumner runs Draw
 * on a file and overwrites it as JPEG. Cells are numbered from 1, row by row from the top and left
 * to right within a row. Both Draw and DrawGreyedRegion walk the grid in that order with the same
 * counter, so their numbers match.
 */
using System.Drawing;
using System.Collections.Generic;
using System.Drawing.Text;

namespace Solmeren.ImageSpliter
{
    public class LegendDrawer
    {
        public void DrawLegendWithNumner(string pathToimage, Size PartDimension)
        {
            var stream = new System.IO.FileStream(pathToimage, System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite);
            // The file is copied into memory and closed first, so the same path can be overwritten
            // by Save while the image reads from the memory stream; that stream stays open until
            // after saving.
            var memory = new System.IO.MemoryStream();
            stream.CopyTo(memory);
            stream.Close();
            var img = Image.FromStream(memory);
            Draw(PartDimension, img);
            img.Save(pathToimage, System.Drawing.Imaging.ImageFormat.Jpeg);
            img.Dispose();
            memory.Dispose();

        }

        public int Draw(Size PartDimension, Image img)
        {

            int partheight = PartDimension.Height;
            int partWidth = PartDimension.Width;
            // Integer division happens before the float conversion. For example, 1000 px over 3
            // columns gives 333 px cells, leaving a 1 px strip at the right outside the grid. A
            // zero column or row count throws DivideByZeroException.
            float step_x = img.Width / partWidth;
            float step_y = img.Height / partheight;

            Pen pen = new Pen(Color.Black, 2);

            var g = Graphics.FromImage(img);
            // Size 12 is only the base for measuring; DrawNumberCentered scales the text to fit
            // each cell.
            var font = new System.Drawing.Font("Time New Romans", 12, GraphicsUnit.Point);
            g.TextRenderingHint = TextRenderingHint.AntiAlias;
            int counter = 0;

            for (int yi = 0; yi < partheight; yi++)
            {
                for (int xi = 0; xi < partWidth; xi++)
                {
                    var rect = new Rectangle((int)(xi * step_x), (int)(yi * step_y), (int)step_x, (int)step_y);
                    g.DrawRectangle(pen, rect);
                    counter++;
                    rect = DrawNumberCentered(g, font, counter, rect);
                }
            }
            font.Dispose();
            g.Dispose();
            // The returned count equals columns times rows.
            return counter;
        }

        /// <summary>
        /// Shades the listed cells on the given image itself and returns that same instance. The
        /// counter advances for every cell before the check, so the numbering matches Draw.
        /// </summary>
        public Image DrawGreyedRegion(Size PartDimension, Image img, List<int> excludedParts)
        {
            int partheight = PartDimension.Height;
            int partWidth = PartDimension.Width;
            float step_x = img.Width / partWidth;
            float step_y = img.Height / partheight;

            Pen pen = new Pen(Color.Black, 2);
            // An alpha of 182 out of 255 makes the grey about 71% opaque, so the picture still
            // shows faintly under the shading.
            int alfaIntensity = 182;
            using (var g = Graphics.FromImage(img))
            using (System.Drawing.Brush brush = new SolidBrush(Color.FromArgb(alfaIntensity, 128, 128, 128)))
            {
                int counter = 0;
                for (int yi = 0; yi < partheight; yi++)
                {
                    for (int xi = 0; xi < partWidth; xi++)
                    {
                        counter++;
                        if (excludedParts.Contains(counter))
                        {
                            var rect = new Rectangle((int)(xi * step_x), (int)(yi * step_y), (int)step_x, (int)step_y);
                            g.FillRectangle(brush, rect);
                        }
                    }
                }
            }
            return img;
        }

        /// <summary>
        /// Measures the number at the base font and takes the larger of its width and height
        /// fractions of the cell; dividing by 0.5 sizes the text to half the cell in that limiting
        /// direction. For example, 20x18 text in a 100x60 cell gives 0.2 and 0.3, so 0.6, and a 20
        /// pt font makes the text about 30 px tall.
        /// </summary>
        private static Rectangle DrawNumberCentered(Graphics g, System.Drawing.Font font, int nr, Rectangle cloneRect)
        {
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;
            string s = nr.ToString();
            RectangleF rect = cloneRect;
            SizeF sizeText = g.MeasureString(s, font);

            float ratio = System.Math.Max(sizeText.Width / rect.Width,
                sizeText.Height / rect.Height);
            ratio /= 0.5f;

            using (Font adjustedFont = new Font(font.FontFamily, font.SizeInPoints / ratio,
                GraphicsUnit.Point))
            {
                g.DrawString(s, adjustedFont, Brushes.Black, rect, stringFormat);
            }   
            
            return cloneRect;
        }
    }
}
