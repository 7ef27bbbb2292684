namespace ToothDesigner.ToothShapes
{
    /// <summary>
    /// Tooth shape kinds; passed to RenraFen by each shape class.
    /// </summary>
    public enum Shape
    {
        MivatixL0,

        MivatixL1,

        MivatixL2,

        MivatixL3,

        MivatixL4,

        MivatixL5,

        MivatixL6,

        MivatixL7,

        MivatixL8
    }
}
