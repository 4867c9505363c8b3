/*
 * Declares one void operation that fixes common parts among a recognized element's children.
 */
using Solmeren.Recognition.Shared.Models;

namespace Solmeren.Recognition.Shared.Interfaces;

public interface ICommonPartService
{
    void FixCommonPartForRecognizedElementChildren(ElementRecognitionModel recognizedElement);
}
