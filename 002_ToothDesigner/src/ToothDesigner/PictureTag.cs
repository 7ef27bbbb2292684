/*
 * Holds a picture's drawing data and its link to a tooth.
 */
namespace ToothDesigner;

internal class PictureTag
{
    public object DrawingData { get; set; }

    public PictureToothLink ToothLink { get; set; }
}
