/*
 * Declares a contract with two overloads that turn a resize input model into a preview response,
 * one also taking an integer zoom.
 */
namespace Solmeren.ImageSpliter
{
    public interface IDimensionCalculatorSerice
    {

        ResizePrevieModelResponse GetDimension(ResizePrevInputModel model, int imageZoom);
        ResizePrevieModelResponse GetDimension(ResizePrevInputModel argsModel);


    }
}
