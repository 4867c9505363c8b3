using System.Collections.Generic;
using System.Drawing;

namespace Solmeren.ImageSpliter
{
    public class ImageCuterInputModel
    {
        public string sourceFile { get; set; }
        public Image sourceImage { get; set; }
        /// <summary>Liczba części w poziomie.</summary>
        public int xNum { get; set; }
        /// <summary>Liczba części w pionie.</summary>
        public int yNum { get; set; }
        /// <summary>Numery obszarów (jak w legendzie), których nie wycina się.</summary>
        public List<int> SkipPartNumber { get; set; }
    }
}
