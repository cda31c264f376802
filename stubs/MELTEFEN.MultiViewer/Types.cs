// Stand-in for the native 3D engine "MELTEFEN.MultiViewer" that 008 (MultiViewerNETControl) wraps: the
// engine's structs, which 008 reads and writes through pointers and fixed byte offsets. The engine and its
// OpenGL renderer are not here; these structs keep 008's offsets, and Module1.cs and Scene.cs keep the
// scene in them, draw it simply with GDI+ and hit-test it. No lighting, stereo or AVI recording.

using System;
using System.Runtime.InteropServices;

/// <summary>The Windows device context that 008 declares a field for; it is never read.</summary>
public struct HDC__ { }

/// <summary>The engine's AVI recorder state; 008 declares a field of it and names no state.</summary>
public enum AVIState { }

namespace MeshCOMLib
{
    /// <summary>The COM mesh that 008's AddObject(string, IndexedTriangleMesh) takes; no member is called.</summary>
    public interface IndexedTriangleMesh { }
}

namespace MELTEFEN.MultiViewer
{
    [StructLayout(LayoutKind.Sequential, Size = 12)]
    public struct Vector3f
    {
        public float x;
        public float y;
        public float z;

        public static unsafe void Copy(Vector3f* destination, Vector3f* source)
        {
            *destination = *source;
        }
    }

    /// <summary>A 4×4 matrix, column by column: elements 12 to 14 hold the translation.</summary>
    public unsafe struct Matrix44d
    {
        public fixed double m[16];
    }

    public enum StereoMode
    {
        Disabled = 0,
        Red_Cyan = 1,
        Interlaced_Column_Left = 4,
    }

    /// <summary>The objects of one render frame; list is a handle to the managed SceneObjects.</summary>
    public struct ObjectTypes
    {
        public IntPtr list;
    }

    /// <summary>
    /// 008 reads the object list at byte 8, the grid flag at 192, the stereo mode and effect at 232 and
    /// 236, the view pointer at 312 and the axes flag at 348. state is a handle to the managed FrameState.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 352)]
    public unsafe struct RenderFrame
    {
        [FieldOffset(0)] public IntPtr state;
        [FieldOffset(8)] public ObjectTypes objects;
        [FieldOffset(192)] public byte showGrid;
        [FieldOffset(232)] public int stereoMode;
        [FieldOffset(236)] public float stereoEffect;
        [FieldOffset(312)] public View* view;
        [FieldOffset(348)] public byte showAxes;
    }

    /// <summary>
    /// The camera. 008 writes the view matrix at byte 72; its translation (bytes 168, 176 and 184) is
    /// what 008 pans and zooms. projection is 0 for perspective, 1 for orthogonal.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 200)]
    public struct View
    {
        [FieldOffset(0)] public int projection;
        [FieldOffset(4)] public int leftHanded;
        [FieldOffset(8)] public double fov;
        [FieldOffset(16)] public double nearPlane;
        [FieldOffset(24)] public double farPlane;
        [FieldOffset(32)] public double left;
        [FieldOffset(40)] public double right;
        [FieldOffset(48)] public double bottom;
        [FieldOffset(56)] public double top;
        [FieldOffset(72)] public Matrix44d matrix;
    }

    /// <summary>The triangles (three vertices of three floats each), the centre (float 8) and the radius (float 11).</summary>
    [StructLayout(LayoutKind.Explicit, Size = 48)]
    public unsafe struct MeshData
    {
        [FieldOffset(0)] public float* vertices;
        [FieldOffset(8)] public int triangleCount;
        [FieldOffset(32)] public Vector3f center;
        [FieldOffset(44)] public float radius;
    }

    /// <summary>008 reads the visible flag at byte 24, the bounding-box flag at 44, the transform at 48 and the render mode at 192.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 196)]
    public struct MeshAttribute
    {
        [FieldOffset(24)] public byte visible;
        [FieldOffset(44)] public byte boundingBox;
        [FieldOffset(48)] public Matrix44d transform;
        [FieldOffset(192)] public int renderMode;
    }

    /// <summary>008 finds the data in the second pointer slot and the attribute in the third.</summary>
    public unsafe struct Mesh
    {
        public IntPtr header;
        public MeshData* data;
        public MeshAttribute* attribute;
    }

    [StructLayout(LayoutKind.Sequential, Size = 84)]
    public struct VolumeData { }

    [StructLayout(LayoutKind.Sequential, Size = 196)]
    public struct VolumeAttribute { }

    /// <summary>Volumes are kept in the scene but not drawn; nothing creates one.</summary>
    public unsafe struct Volume
    {
        public IntPtr header;
        public VolumeData* data;
        public VolumeAttribute* attribute;
    }

    /// <summary>A group of meshes; meshes is a handle to a managed list of Mesh pointers.</summary>
    public struct SGGeometryNode
    {
        public IntPtr meshes;
    }

    /// <summary>The meshes of right are subtracted from those of left; transform moves both.</summary>
    public struct CSGSubtraction
    {
        public SGGeometryNode left;
        public SGGeometryNode right;
        public Matrix44d transform;
    }

    /// <summary>The scene node that holds a subtraction; the subtraction lies at its start.</summary>
    public struct CSGNodeSubtraction
    {
        public CSGSubtraction subtraction;
    }

    public struct RenderObject { }

    public struct RenderObjectAttribute
    {
        public int visible;
        public int boundingBoxVisible;
        public Vector3f globalTranslation;
    }
}
