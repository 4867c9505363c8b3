/*
 * Contract for a web response: a validity flag, an optional redirect path and an untyped payload.
 */
namespace Solmeren.Domain.Models.Interfaces.WebAppModels {
    public interface IResponseModel {
        bool IsValid { get; set; }
        bool Redirect { get; set; }
        string RedirectPath { get; set; }
        object Model { get; set; }
    }
}
