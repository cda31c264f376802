/*
 * Declares DeleteGeometricObject, a void delegate taking one MeshRef from MultiViewerNETControl.
 */
using MultiViewerNETControl;


namespace XLabGUI
{
    public delegate void DeleteGeometricObject(MeshRef meshRef);
}
