// Stand-in for the native 3D engine under 008: the module functions that 008 calls as Module1.*, and the
// engine's helpers Matrix44dHelpers and DataSetHelper. Native memory is taken from the process heap, so
// 008's pointers stay valid; removed meshes are not freed, as 008's callers may still hold them.

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Control = System.Windows.Forms.Control;
using MELTEFEN.MultiViewer;

public static unsafe class Module1
{
    private static sbyte* s_pExtensions;

    /// <summary>The engine's licence bits. There is no licence here, so no bit is ever set.</summary>
    public static int LicenseFlags
    {
        get { return 0; }
    }

    /// <summary>Zeroed native memory.</summary>
    internal static void* Allocate(int size)
    {
        byte* p = (byte*) Marshal.AllocHGlobal(size);
        for (int i = 0; i < size; i++)
        {
            p[i] = 0;
        }
        return p;
    }

    public static void delete(void* p)
    {
        Marshal.FreeHGlobal((IntPtr) p);
    }

    /// <summary>A frame that draws into owner, with its own view: identity view matrix, perspective of 1 rad.</summary>
    public static RenderFrame* CreateRenderFrame(Control owner)
    {
        RenderFrame* frame = (RenderFrame*) Allocate(sizeof(RenderFrame));
        frame->state = GCHandle.ToIntPtr(GCHandle.Alloc(new FrameState(owner)));
        frame->view = (View*) Allocate(sizeof(View));
        Matrix44dHelpers.setIdentity(&frame->view->matrix);
        SetPerspectiveRH(frame->view, 1f, 0.1f, 1000f);
        return frame;
    }

    /// <summary>Lets go of the frame's managed state; the frame and its view are freed with delete.</summary>
    public static void DestroyRenderFrame(RenderFrame* frame)
    {
        GCHandle.FromIntPtr(frame->state).Free();
        if (frame->objects.list != IntPtr.Zero)
        {
            GCHandle.FromIntPtr(frame->objects.list).Free();
        }
    }

    public static void ClearObjectTypes(ObjectTypes* objects)
    {
        SceneObjects.Of(objects).Clear();
    }

    public static CSGSubtraction* AddToObjectTypes(ObjectTypes* objects, CSGNodeSubtraction* node, int flags)
    {
        SceneObjects.Of(objects).Subtractions.Add((IntPtr) node);
        return &node->subtraction;
    }

    public static ObjectTypes* AddToObjectTypes(ObjectTypes* objects, SGGeometryNode* node, int flags)
    {
        SceneObjects.Of(objects).GeometryNodes.Add((IntPtr) node);
        return (ObjectTypes*) node;
    }

    public static Volume* AddToObjectTypes(ObjectTypes* objects, Volume* volume, int flags)
    {
        SceneObjects.Of(objects).Volumes.Add((IntPtr) volume);
        return volume;
    }

    public static MELTEFEN.MultiViewer.Mesh* AddToObjectTypes(ObjectTypes* objects, MELTEFEN.MultiViewer.Mesh* mesh, int flags)
    {
        SceneObjects.Of(objects).Meshes.Add((IntPtr) mesh);
        return mesh;
    }

    public static void RemoveFromObjectTypes(ObjectTypes* objects, CSGNodeSubtraction* node)
    {
        SceneObjects.Of(objects).Subtractions.Remove((IntPtr) node);
    }

    public static void RemoveFromObjectTypes(ObjectTypes* objects, SGGeometryNode* node)
    {
        SceneObjects.Of(objects).GeometryNodes.Remove((IntPtr) node);
    }

    public static void RemoveFromObjectTypes(ObjectTypes* objects, MELTEFEN.MultiViewer.Mesh* mesh)
    {
        SceneObjects.Of(objects).Meshes.Remove((IntPtr) mesh);
    }

    public static CSGNodeSubtraction* CreateCSGNodeSubtraction()
    {
        CSGNodeSubtraction* node = (CSGNodeSubtraction*) Allocate(sizeof(CSGNodeSubtraction));
        Matrix44dHelpers.setIdentity(&node->subtraction.transform);
        return node;
    }

    /// <summary>The nearest visible mesh whose box on the screen holds the point, or null.</summary>
    public static MELTEFEN.MultiViewer.Mesh* HitTestRenderFrame(RenderFrame* frame, uint x, uint y)
    {
        Size size = FrameState.Of(frame).Owner.ClientSize;
        return Renderer.HitTest(frame, x, y, size.Width, size.Height);
    }

    public static void SetPerspectiveRH(View* view, float fov, float nearPlane, float farPlane)
    {
        view->projection = 0;
        view->leftHanded = 0;
        view->fov = fov;
        view->nearPlane = nearPlane;
        view->farPlane = farPlane;
    }

    public static void SetPerspectiveLH(View* view, float fov, float nearPlane, float farPlane)
    {
        SetPerspectiveRH(view, fov, nearPlane, farPlane);
        view->leftHanded = 1;
    }

    public static void SetOrthogonalRH(View* view, double left, double right, double bottom, double top, double nearPlane, double farPlane)
    {
        view->projection = 1;
        view->leftHanded = 0;
        view->left = left;
        view->right = right;
        view->bottom = bottom;
        view->top = top;
        view->nearPlane = nearPlane;
        view->farPlane = farPlane;
    }

    public static void SetOrthogonalLH(View* view, double left, double right, double bottom, double top, double nearPlane, double farPlane)
    {
        SetOrthogonalRH(view, left, right, bottom, top, nearPlane, farPlane);
        view->leftHanded = 1;
    }

    /// <summary>
    /// Turns the scene about the origin as a trackball: a drag across the whole width turns it by half a
    /// turn about the screen's vertical axis, a drag down the height by half a turn about its horizontal axis.
    /// </summary>
    public static void RotateTrackball(View* view, int oldX, int oldY, int x, int y, int width, int height)
    {
        if (width <= 0 || height <= 0)
        {
            return;
        }
        double* m = view->matrix.m;
        double tx = m[12], ty = m[13], tz = m[14];
        Matrix44dHelpers.rotate(&view->matrix, 0, 1, 0, 180.0 * (x - oldX) / width);
        Matrix44dHelpers.rotate(&view->matrix, 1, 0, 0, 180.0 * (y - oldY) / height);
        m[12] = tx;
        m[13] = ty;
        m[14] = tz;
    }

    public static void RenderScene(RenderFrame* frame)
    {
        Control owner = FrameState.Of(frame).Owner;
        if (owner.ClientSize.Width <= 0 || owner.ClientSize.Height <= 0)
        {
            return;
        }
        using (Graphics g = owner.CreateGraphics())
        {
            Renderer.Draw(frame, g, owner.ClientSize.Width, owner.ClientSize.Height);
        }
    }

    /// <summary>Draws the scene into a width × height bitmap and saves it as a BMP file.</summary>
    public static void SaveSnapshot(RenderFrame* frame, string fileName, int width, int height)
    {
        using (Bitmap bitmap = new Bitmap(width, height))
        {
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                Renderer.Draw(frame, g, width, height);
            }
            bitmap.Save(fileName, ImageFormat.Bmp);
        }
    }

    public static void SetForegroundTextTL(RenderFrame* frame, string text, Color color)
    {
        FrameState state = FrameState.Of(frame);
        state.Text = text;
        state.TextColor = color;
    }

    public static void RecordAviRotation(RenderFrame* frame, string fileName, int framesPerRotation, float x, float y, float z)
    {
        throw new NotSupportedException("The 3D engine stand-in records no AVI.");
    }

    /// <summary>Nothing is ever recorded, so there is nothing to stop.</summary>
    public static void StopAviRecording(RenderFrame* frame)
    {
    }

    /// <summary>The stand-in has no OpenGL, so every string, the extension list too, is empty.</summary>
    public static sbyte* glGetString(uint name)
    {
        if (s_pExtensions == null)
        {
            s_pExtensions = (sbyte*) Allocate(1);
        }
        return s_pExtensions;
    }

    public static MELTEFEN.MultiViewer.Mesh* BuildCuboid(float x, float y, float z, float sizeX, float sizeY, float sizeZ)
    {
        return MeshFactory.Create(MeshFactory.Cuboid(x, y, z, sizeX, sizeY, sizeZ));
    }

    public static MELTEFEN.MultiViewer.Mesh* BuildEllipsoid(float x, float y, float z, float radiusX, float radiusY, float radiusZ)
    {
        return MeshFactory.Create(MeshFactory.Ellipsoid(x, y, z, radiusX, radiusY, radiusZ));
    }

    /// <summary>A cylinder along z, centred on (x, y, z); topFactor scales the top face (0 gives a cone).</summary>
    public static MELTEFEN.MultiViewer.Mesh* BuildCylinder(float x, float y, float z, float radiusX, float radiusY, float height, float topFactor)
    {
        return MeshFactory.Create(MeshFactory.Cylinder(x, y, z, radiusX, radiusY, height, topFactor));
    }

    /// <summary>Reads a binary or ASCII STL file; anything else throws InvalidDataException.</summary>
    public static MELTEFEN.MultiViewer.Mesh* ReadSTL(string fileName)
    {
        return MeshFactory.Create(MeshFactory.ReadStl(fileName));
    }
}

namespace MELTEFEN.MultiViewer
{
    public static unsafe class Matrix44dHelpers
    {
        public static void setIdentity(Matrix44d* matrix)
        {
            for (int i = 0; i < 16; i++)
            {
                matrix->m[i] = (i % 5 == 0) ? 1.0 : 0.0;
            }
        }

        /// <summary>matrix = step · matrix: the step acts after those already in the matrix.</summary>
        private static void Apply(Matrix44d* matrix, double[] step)
        {
            double* result = stackalloc double[16];
            for (int column = 0; column < 4; column++)
            {
                for (int row = 0; row < 4; row++)
                {
                    double sum = 0;
                    for (int k = 0; k < 4; k++)
                    {
                        sum += step[k * 4 + row] * matrix->m[column * 4 + k];
                    }
                    result[column * 4 + row] = sum;
                }
            }
            for (int i = 0; i < 16; i++)
            {
                matrix->m[i] = result[i];
            }
        }

        public static void translate(Matrix44d* matrix, double x, double y, double z)
        {
            Apply(matrix, new double[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, x, y, z, 1 });
        }

        public static void scale(Matrix44d* matrix, double x, double y, double z)
        {
            Apply(matrix, new double[] { x, 0, 0, 0, 0, y, 0, 0, 0, 0, z, 0, 0, 0, 0, 1 });
        }

        /// <summary>Turns by degrees about the axis (x, y, z) through the origin.</summary>
        public static void rotate(Matrix44d* matrix, double x, double y, double z, double degrees)
        {
            double length = Math.Sqrt(x * x + y * y + z * z);
            x /= length;
            y /= length;
            z /= length;
            double c = Math.Cos(degrees * Math.PI / 180.0), s = Math.Sin(degrees * Math.PI / 180.0), t = 1 - c;
            Apply(matrix, new double[] {
                c + x * x * t, y * x * t + z * s, z * x * t - y * s, 0,
                x * y * t - z * s, c + y * y * t, z * y * t + x * s, 0,
                x * z * t + y * s, y * z * t - x * s, c + z * z * t, 0,
                0, 0, 0, 1 });
        }

        internal static void multiply(Matrix44d* a, Matrix44d* b, Matrix44d* result)
        {
            *result = *b;
            double[] step = new double[16];
            for (int i = 0; i < 16; i++)
            {
                step[i] = a->m[i];
            }
            Apply(result, step);
        }

        internal static Vector3f transform(Matrix44d* matrix, float* point)
        {
            double* m = matrix->m;
            Vector3f result;
            result.x = (float) (m[0] * point[0] + m[4] * point[1] + m[8] * point[2] + m[12]);
            result.y = (float) (m[1] * point[0] + m[5] * point[1] + m[9] * point[2] + m[13]);
            result.z = (float) (m[2] * point[0] + m[6] * point[1] + m[10] * point[2] + m[14]);
            return result;
        }
    }

    public static unsafe class DataSetHelper
    {
        internal static List<IntPtr> MeshesOf(SGGeometryNode* node)
        {
            if (node->meshes == IntPtr.Zero)
            {
                node->meshes = GCHandle.ToIntPtr(GCHandle.Alloc(new List<IntPtr>()));
            }
            return (List<IntPtr>) GCHandle.FromIntPtr(node->meshes).Target;
        }

        public static Mesh* addMesh(SGGeometryNode* node, Mesh* mesh, int flags)
        {
            MeshesOf(node).Add((IntPtr) mesh);
            return mesh;
        }

        public static void removeMesh(SGGeometryNode* node, Mesh* mesh)
        {
            MeshesOf(node).Remove((IntPtr) mesh);
        }

        /// <summary>The box around the node's meshes, each moved by parent and its own transform.</summary>
        public static void getBoundingBox(SGGeometryNode* node, Matrix44d* parent, Vector3f* min, Vector3f* max)
        {
            min->x = min->y = min->z = float.MaxValue;
            max->x = max->y = max->z = float.MinValue;
            foreach (IntPtr p in MeshesOf(node))
            {
                Mesh* mesh = (Mesh*) p;
                Matrix44d world;
                Matrix44dHelpers.multiply(parent, &mesh->attribute->transform, &world);
                for (int i = 0; i < mesh->data->triangleCount * 3; i++)
                {
                    Vector3f v = Matrix44dHelpers.transform(&world, mesh->data->vertices + 3 * i);
                    min->x = Math.Min(min->x, v.x);
                    min->y = Math.Min(min->y, v.y);
                    min->z = Math.Min(min->z, v.z);
                    max->x = Math.Max(max->x, v.x);
                    max->y = Math.Max(max->y, v.y);
                    max->z = Math.Max(max->z, v.z);
                }
            }
        }
    }
}
