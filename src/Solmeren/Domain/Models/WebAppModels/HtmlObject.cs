/*
 * Holds a single Name string and is referenced by ModalSelectListItem.
 */
namespace Solmeren.Domain.Models.WebAppModels {
    public class HtmlObject {
        public string Name { get; set; }        
    }
}
