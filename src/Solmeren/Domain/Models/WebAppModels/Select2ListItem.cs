namespace Solmeren.Domain.Models.WebAppModels {    
    /// <summary>
    /// Select 2 plugin interface
    /// </summary>
    public class Select2ListItem {
        /// <summary>
        /// Unique value of selected item
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// Displayed text
        /// </summary>
        public string text { get; set; }
        /// <summary>
        /// Icon css class (Icon next to the option)
        /// </summary>
        public string iconCss { get; set; }
        /// <summary>
        /// Option should be selected or not
        /// </summary>
        public bool selected { get; set; }
        /// <summary>
        /// Option of the select list should be disabled or not
        /// </summary>
        public bool disabled { get; set; }
        /// <summary>
        /// Option of the select list should be locked or not
        /// </summary>
        public bool locked { get; set; }
    }
}
