/*
 * Carries the plain text to be recognized.
 */
namespace CommonShared.Models.Recognition
{
    public class SimpleRecognitionRequestModel
    {
        public string Text { get; set; }

        public SimpleRecognitionRequestModel(string text)
        {
            Text = text;
        }
    }
}
