namespace Solmeren.CommonClasses.Web
{
    public enum FeedFrequency
    {
        //Mapowanie atrybutu changefreq
        always,
        /// <summary>
        /// Members are lowercase, so ToString gives lowercase text; monthly is declared before
        /// weekly.
        /// </summary>
        hourly,
        daily,
        monthly,
        weekly,
        yearly,
        never
    }
}
