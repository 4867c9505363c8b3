/*
 * Pairs a numeric project id with a name.
 */
namespace Solmeren.Common.Crm
{
    public class NotificationProject
    {
        public int id { get; set; }
        public string projectName { get; set; }

        /// <summary>
        /// Returns only projectName, so the result is null when no name is set.
        /// </summary>
        public override string ToString()
        {
            return projectName;
        }
    }
}
