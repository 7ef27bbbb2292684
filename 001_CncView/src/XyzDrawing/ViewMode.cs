/*
 * Lists the three axis planes and a 3D view; View3D equals v3D.
 */
namespace CncView.XyzDrawing
{
    public enum ViewMode
    {
        vXY,
        vXZ,
        vYZ,
        v3D,
        View3D = v3D,
    }
}
