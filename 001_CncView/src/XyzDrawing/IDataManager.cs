namespace CncView.XyzDrawing
{
    /// <summary>
    /// Common base of the workspace's data managers (parts, marks, pictures, grid).
    /// </summary>
    public interface IDataManager
    {
    }
}
