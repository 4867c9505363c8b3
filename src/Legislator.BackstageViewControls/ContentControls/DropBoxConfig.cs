/*
 * Two plain data classes: a DropBoxConfig holds one DropBoxPersonal record with a path, numeric
 * host, team flag and subscription type.
 */
namespace Legislator.BackstageViewControls.ContentControls
{
    class DropBoxConfig
    {
        public DropBoxPersonal personal { get; set; }
    }

    class DropBoxPersonal
    {
        public string path { get; set; }
        public long host { get; set; }
        public bool is_team { get; set; }
        public string subscription_type { get; set; }
    }
}
