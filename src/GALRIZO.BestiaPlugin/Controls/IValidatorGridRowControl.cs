namespace GALRIZO.BestiaPlugin.Controls
{
    /// <summary>
    /// This interface describe behevior of control which is aggregated with gridcontrol
    /// Becouse inside grid are values wich we have to validate and this interface 
    /// gives us some extra methods related with that
    /// </summary>
    public interface IValidatorGridRowControl
    {
        /// <summary>
        /// Checking all data in control, returns if data is correct to execute next steps
        /// </summary>
        bool ValidateData();

        /// <summary>
        /// unhighlight grid control if data didin't pass validataion
        /// </summary>
        void SetClearNumberError();

        /// <summary>
        ///  highlight gridContorl becouse data did't pass validation
        /// </summary>
        /// <param name="errorText"></param>
        void SetNumberError(string errorText);
        /// <summary>
        /// True when this row was chosen for generation. Validation and output apply only to such
        /// rows.
        /// </summary>
        bool Generate { get; }
        /// <summary>
        /// Number shown for the generated element. SetNumberError reports a problem with this
        /// value.
        /// </summary>
        string GetElementNumber { get; }

        /// <summary>
        /// When true the element is emitted as a paragraph; otherwise it goes out as an attachment.
        /// </summary>
        bool GenerateAsParagraph { get; }
    }
}
