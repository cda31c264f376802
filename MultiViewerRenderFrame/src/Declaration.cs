namespace Declaration
{
    /// <summary>
    /// The view slots: each value is the index of its render frame and of its mesh in the
    /// per-view arrays, which are as long as this enum has members.
    /// </summary>
    public enum eViews
    {
        TPerspective = 0,   // the 3D view
        XY = 1,             // left
        XZ = 2,             // top
        YZ = 3,             // front
        KV = 4              // the detector preview
    }
}
