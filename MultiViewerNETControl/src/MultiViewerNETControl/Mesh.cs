namespace MultiViewerNETControl
{
    public struct Vector2f
    {
        public float x;
        public float y;

        public Vector2f(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>
    /// A mesh of the engine that is not yet in a scene; Add puts it into a frame or a CSG node and
    /// returns the MeshRef to use from then on.
    /// </summary>
    public class Mesh
    {
        public unsafe MELTEFEN.MultiViewer.Mesh* m_pMesh;

        public unsafe Mesh(MELTEFEN.MultiViewer.Mesh* mesh)
        {
            m_pMesh = mesh;
        }

        /// <summary>
        /// The mesh that the reference points at, so that it can be added somewhere else.
        /// </summary>
        public unsafe Mesh(MeshRef mesh)
        {
            m_pMesh = mesh.m_pMesh;
        }
    }

    /// <summary>
    /// Meshes of unit-free size around a centre; cylinders and cones stand along z, the cone's tip
    /// at the top.
    /// </summary>
    public static class MeshBuilder
    {
        public static unsafe Mesh BuildCube(Vector3f center, float size)
        {
            return new Mesh(Module1.BuildCuboid(center.x, center.y, center.z, size, size, size));
        }

        public static unsafe Mesh BuildCuboid(Vector3f center, Vector3f size)
        {
            return new Mesh(Module1.BuildCuboid(center.x, center.y, center.z, size.x, size.y, size.z));
        }

        public static unsafe Mesh BuildSphere(Vector3f center, float radius)
        {
            return new Mesh(Module1.BuildEllipsoid(center.x, center.y, center.z, radius, radius, radius));
        }

        public static unsafe Mesh BuildEllipsoid(Vector3f center, Vector3f radius)
        {
            return new Mesh(Module1.BuildEllipsoid(center.x, center.y, center.z, radius.x, radius.y, radius.z));
        }

        public static unsafe Mesh BuildCylinder(Vector3f center, float radius, float height)
        {
            return new Mesh(Module1.BuildCylinder(center.x, center.y, center.z, radius, radius, height, 1));
        }

        public static unsafe Mesh BuildCone(Vector3f center, float radius, float height)
        {
            return new Mesh(Module1.BuildCylinder(center.x, center.y, center.z, radius, radius, height, 0));
        }

        public static unsafe Mesh BuildEllipticCylinder(Vector3f center, Vector2f radius, float height)
        {
            return new Mesh(Module1.BuildCylinder(center.x, center.y, center.z, radius.x, radius.y, height, 1));
        }
    }

    public static class MeshReader
    {
        /// <summary>
        /// Reads a binary or ASCII STL file; a file of another kind throws InvalidDataException.
        /// </summary>
        public static unsafe Mesh ReadSTL(string strFileName)
        {
            return new Mesh(Module1.ReadSTL(strFileName));
        }
    }

    public class CSGNodeSubtraction
    {
        public unsafe MELTEFEN.MultiViewer.CSGNodeSubtraction* m_pNode;

        public unsafe CSGNodeSubtraction()
        {
            m_pNode = Module1.CreateCSGNodeSubtraction();
        }
    }

    /// <summary>
    /// The CSG node as a frame holds it, returned by Add(CSGNodeSubtraction).
    /// </summary>
    public class CSGNodeSubtractionRef : CSGNodeSubtractionBase
    {
        public unsafe CSGNodeSubtractionRef(MELTEFEN.MultiViewer.CSGSubtraction* node)
        {
            m_pNode = node;
        }
    }

    /// <summary>
    /// A scene-graph node of the engine; nothing here creates one.
    /// </summary>
    public class SGGeometryNode
    {
        public unsafe MELTEFEN.MultiViewer.SGGeometryNode* m_pNode;
    }

    /// <summary>
    /// A volume data set of the engine; nothing here creates one.
    /// </summary>
    public class Volume
    {
        public unsafe MELTEFEN.MultiViewer.Volume* m_pVolume;
    }

    /// <summary>
    /// The values are those of the frame's raw stereo mode (see Stereomodus).
    /// </summary>
    public enum eStereoMode
    {
        Disabled = 0,
        Red_Cyan = 1,
        Interlaced_Row_Left = 2,
        Interlaced_Row_Right = 3,
        Interlaced_Column_Left = 4,
        Interlaced_Column_Right = 5,
        quadbuffer = 6,
        // The names that 011's designers use for the same modes.
        eConventional = Disabled,
        StereoRedCyanMode = Red_Cyan,
    }
}
