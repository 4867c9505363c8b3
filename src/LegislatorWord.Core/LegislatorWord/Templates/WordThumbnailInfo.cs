/*
 * Carries two image paths that only this assembly can set.
 */
namespace LegislatorWord.Templates
{
    public class WordThumbnailInfo
    {
        public string SmallImagePath { get; internal set; }

        public string OrginalImagePath { get; internal set; }
    }
}
