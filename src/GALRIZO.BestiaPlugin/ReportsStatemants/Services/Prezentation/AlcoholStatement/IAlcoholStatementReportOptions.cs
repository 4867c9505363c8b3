namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.AlcoholStatement
{
    /// <summary>
    /// Layout options for the alcohol statement.
    /// </summary>
    public interface IAlcoholStatementReportOptions
    {


        /// <summary>
        /// Say if chapter and division will be concatenate.
        /// if not the result is (@CHAPTER / @DIVISION)
        /// If yes result is (@CAHPTER@DIVISION)
        /// </summary>
        bool ConcatenateDivisionAndChapter { get; set; }

        /// <summary>
        /// A report table will be landsacpe.
        /// If landspace the main table will be landscape
        /// Otherwise normal portrait oriented.
        ///!!! In Velvenex the author should have taable lanscape on the single page
        /// in the next will be automatic
        /// </summary>
        bool IsLandscape { get; set; }
    }
}
