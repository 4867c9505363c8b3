namespace DALDADOR.Common.LegalActs.Model
{
    /// <summary>
    /// Pairs a LegalActStatus value with a description that only this class can set.
    /// </summary>
    public class LegalActSectionStatus
    {
        #region Public Properties

        public LegalActStatus Value
        {
            get;
            set;
        }

        public string Description
        {
            get;
            private set;
        }

        #endregion Public Properties
    }
}
