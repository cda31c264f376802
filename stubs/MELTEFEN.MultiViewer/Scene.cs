// Stand-in for the native 3D engine under 008: the scene it keeps, the meshes it builds and reads, and a
// plain GDI+ drawing of the scene (filled triangles from back to front with their edges, no lighting) for
// the view and projection that are set, with a hit test by the meshes' boxes on the screen.

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Control = System.Windows.Forms.Control;

namespace MELTEFEN.MultiViewer
{
    internal class FrameState
    {
        public Control Owner;
        public string Text = "";
        public Color TextColor = Color.Black;

        public FrameState(Control owner)
        {
            Owner = owner;
        }

        public static unsafe FrameState Of(RenderFrame* frame)
        {
            return (FrameState) GCHandle.FromIntPtr(frame->state).Target;
        }
    }

    internal class SceneObjects
    {
        public List<IntPtr> Meshes = new List<IntPtr>();
        public List<IntPtr> Subtractions = new List<IntPtr>();
        public List<IntPtr> GeometryNodes = new List<IntPtr>();
        public List<IntPtr> Volumes = new List<IntPtr>();

        public static unsafe SceneObjects Of(ObjectTypes* objects)
        {
            if (objects->list == IntPtr.Zero)
            {
                objects->list = GCHandle.ToIntPtr(GCHandle.Alloc(new SceneObjects()));
            }
            return (SceneObjects) GCHandle.FromIntPtr(objects->list).Target;
        }

        public void Clear()
        {
            Meshes.Clear();
            Subtractions.Clear();
            GeometryNodes.Clear();
            Volumes.Clear();
        }
    }

    /// <summary>Triangle lists (nine floats a triangle) for the builders and the STL reader.</summary>
    internal static unsafe class MeshFactory
    {
        public static Mesh* Create(List<float> triangles)
        {
            MeshData* data = (MeshData*) Module1.Allocate(sizeof(MeshData));
            data->vertices = (float*) Module1.Allocate(Math.Max(1, triangles.Count) * sizeof(float));
            data->triangleCount = triangles.Count / 9;
            float[] min = { float.MaxValue, float.MaxValue, float.MaxValue };
            float[] max = { float.MinValue, float.MinValue, float.MinValue };
            for (int i = 0; i < triangles.Count; i++)
            {
                data->vertices[i] = triangles[i];
                min[i % 3] = Math.Min(min[i % 3], triangles[i]);
                max[i % 3] = Math.Max(max[i % 3], triangles[i]);
            }
            if (triangles.Count > 0)
            {
                data->center.x = (min[0] + max[0]) / 2;
                data->center.y = (min[1] + max[1]) / 2;
                data->center.z = (min[2] + max[2]) / 2;
                for (int i = 0; i < triangles.Count; i += 3)
                {
                    float dx = triangles[i] - data->center.x, dy = triangles[i + 1] - data->center.y, dz = triangles[i + 2] - data->center.z;
                    data->radius = Math.Max(data->radius, (float) Math.Sqrt(dx * dx + dy * dy + dz * dz));
                }
            }
            MeshAttribute* attribute = (MeshAttribute*) Module1.Allocate(sizeof(MeshAttribute));
            attribute->visible = 1;
            Matrix44dHelpers.setIdentity(&attribute->transform);
            Mesh* mesh = (Mesh*) Module1.Allocate(sizeof(Mesh));
            mesh->data = data;
            mesh->attribute = attribute;
            return mesh;
        }

        private static void Triangle(List<float> list, double[] a, double[] b, double[] c)
        {
            foreach (double[] p in new[] { a, b, c })
            {
                list.Add((float) p[0]);
                list.Add((float) p[1]);
                list.Add((float) p[2]);
            }
        }

        private static void Quad(List<float> list, double[] a, double[] b, double[] c, double[] d)
        {
            Triangle(list, a, b, c);
            Triangle(list, a, c, d);
        }

        public static List<float> Cuboid(double x, double y, double z, double sizeX, double sizeY, double sizeZ)
        {
            double[][] p = new double[8][];
            for (int i = 0; i < 8; i++)
            {
                p[i] = new[] { x + ((i & 1) - 0.5) * sizeX, y + (((i >> 1) & 1) - 0.5) * sizeY, z + (((i >> 2) & 1) - 0.5) * sizeZ };
            }
            List<float> list = new List<float>();
            Quad(list, p[0], p[2], p[3], p[1]);
            Quad(list, p[4], p[5], p[7], p[6]);
            Quad(list, p[0], p[1], p[5], p[4]);
            Quad(list, p[2], p[6], p[7], p[3]);
            Quad(list, p[0], p[4], p[6], p[2]);
            Quad(list, p[1], p[3], p[7], p[5]);
            return list;
        }

        public static List<float> Ellipsoid(double x, double y, double z, double radiusX, double radiusY, double radiusZ)
        {
            const int stacks = 12, slices = 24;
            Func<int, int, double[]> at = (i, j) => new[] {
                x + radiusX * Math.Sin(Math.PI * i / stacks) * Math.Cos(2 * Math.PI * j / slices),
                y + radiusY * Math.Sin(Math.PI * i / stacks) * Math.Sin(2 * Math.PI * j / slices),
                z + radiusZ * Math.Cos(Math.PI * i / stacks) };
            List<float> list = new List<float>();
            for (int i = 0; i < stacks; i++)
            {
                for (int j = 0; j < slices; j++)
                {
                    Quad(list, at(i, j), at(i + 1, j), at(i + 1, j + 1), at(i, j + 1));
                }
            }
            return list;
        }

        public static List<float> Cylinder(double x, double y, double z, double radiusX, double radiusY, double height, double topFactor)
        {
            const int slices = 32;
            double[] bottomCentre = { x, y, z - height / 2 }, topCentre = { x, y, z + height / 2 };
            Func<int, double, double, double[]> at = (j, factor, h) => new[] {
                x + factor * radiusX * Math.Cos(2 * Math.PI * j / slices),
                y + factor * radiusY * Math.Sin(2 * Math.PI * j / slices),
                z + h };
            List<float> list = new List<float>();
            for (int j = 0; j < slices; j++)
            {
                double[] b0 = at(j, 1, -height / 2), b1 = at(j + 1, 1, -height / 2);
                double[] t0 = at(j, topFactor, height / 2), t1 = at(j + 1, topFactor, height / 2);
                Quad(list, b0, b1, t1, t0);
                Triangle(list, bottomCentre, b1, b0);
                if (topFactor > 0)
                {
                    Triangle(list, topCentre, t0, t1);
                }
            }
            return list;
        }

        public static List<float> ReadStl(string fileName)
        {
            byte[] bytes = File.ReadAllBytes(fileName);
            List<float> list = new List<float>();
            if (bytes.Length >= 84 && 84 + 50L * BitConverter.ToUInt32(bytes, 80) == bytes.Length)
            {
                // Binary: per triangle a normal and three vertices of three floats, then two bytes.
                for (int offset = 84; offset < bytes.Length; offset += 50)
                {
                    for (int i = 3; i < 12; i++)
                    {
                        list.Add(BitConverter.ToSingle(bytes, offset + 4 * i));
                    }
                }
                return list;
            }
            string[] words = Encoding.ASCII.GetString(bytes).Split((char[]) null, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0] != "solid")
            {
                throw new InvalidDataException(fileName + " is no STL file.");
            }
            for (int i = 0; i < words.Length; i++)
            {
                if (words[i] == "vertex")
                {
                    for (int k = 1; k <= 3; k++)
                    {
                        float value;
                        if (i + k >= words.Length || !float.TryParse(words[i + k], NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                        {
                            throw new InvalidDataException(fileName + ": a vertex without three numbers.");
                        }
                        list.Add(value);
                    }
                }
            }
            if (list.Count % 9 != 0)
            {
                throw new InvalidDataException(fileName + ": a facet without three vertices.");
            }
            return list;
        }
    }

    internal static unsafe class Renderer
    {
        private struct Item
        {
            public Mesh* Mesh;
            public Matrix44d World;
            public bool Subtracted;
        }

        private static void AddMeshes(List<Item> items, List<IntPtr> meshes, Matrix44d* parent, bool subtracted)
        {
            foreach (IntPtr p in meshes)
            {
                Item item = new Item();
                item.Mesh = (Mesh*) p;
                item.Subtracted = subtracted;
                Matrix44dHelpers.multiply(parent, &item.Mesh->attribute->transform, &item.World);
                if (item.Mesh->attribute->visible != 0)
                {
                    items.Add(item);
                }
            }
        }

        /// <summary>The visible meshes with their transforms into the world; volumes are not drawn.</summary>
        private static List<Item> Collect(RenderFrame* frame)
        {
            SceneObjects scene = SceneObjects.Of(&frame->objects);
            List<Item> items = new List<Item>();
            Matrix44d identity;
            Matrix44dHelpers.setIdentity(&identity);
            AddMeshes(items, scene.Meshes, &identity, false);
            foreach (IntPtr p in scene.GeometryNodes)
            {
                AddMeshes(items, DataSetHelper.MeshesOf((SGGeometryNode*) p), &identity, false);
            }
            foreach (IntPtr p in scene.Subtractions)
            {
                CSGSubtraction* node = (CSGSubtraction*) p;
                AddMeshes(items, DataSetHelper.MeshesOf(&node->left), &node->transform, false);
                AddMeshes(items, DataSetHelper.MeshesOf(&node->right), &node->transform, true);
            }
            return items;
        }

        /// <summary>A world point on a width × height screen; false behind a perspective camera.</summary>
        private static bool Project(View* view, Vector3f point, int width, int height, out PointF screen, out double depth)
        {
            Vector3f v = Matrix44dHelpers.transform(&view->matrix, &point.x);
            depth = view->leftHanded != 0 ? v.z : -v.z;
            double x, y;
            if (view->projection == 0)
            {
                screen = PointF.Empty;
                if (depth <= view->nearPlane)
                {
                    return false;
                }
                double focal = 1.0 / Math.Tan(view->fov / 2);
                x = focal * v.x / depth * height / width;
                y = focal * v.y / depth;
            }
            else
            {
                x = (2 * v.x - (view->right + view->left)) / (view->right - view->left) * height / width;
                y = (2 * v.y - (view->top + view->bottom)) / (view->top - view->bottom);
            }
            screen = new PointF((float) ((x + 1) * width / 2), (float) ((1 - y) * height / 2));
            return true;
        }

        private static Vector3f Point(double x, double y, double z)
        {
            Vector3f p;
            p.x = (float) x;
            p.y = (float) y;
            p.z = (float) z;
            return p;
        }

        private static void Line(Graphics g, Pen pen, View* view, Vector3f a, Vector3f b, int width, int height)
        {
            PointF pa, pb;
            double depth;
            if (Project(view, a, width, height, out pa, out depth) && Project(view, b, width, height, out pb, out depth))
            {
                g.DrawLine(pen, pa, pb);
            }
        }

        /// <summary>The mesh's box on the screen and its nearest depth; false when no vertex can be seen.</summary>
        private static bool ScreenBox(View* view, Item item, int width, int height, out RectangleF box, out double nearest)
        {
            float left = float.MaxValue, top = float.MaxValue, right = float.MinValue, bottom = float.MinValue;
            nearest = double.MaxValue;
            for (int i = 0; i < item.Mesh->data->triangleCount * 3; i++)
            {
                PointF p;
                double depth;
                if (Project(view, Matrix44dHelpers.transform(&item.World, item.Mesh->data->vertices + 3 * i), width, height, out p, out depth))
                {
                    left = Math.Min(left, p.X);
                    top = Math.Min(top, p.Y);
                    right = Math.Max(right, p.X);
                    bottom = Math.Max(bottom, p.Y);
                    nearest = Math.Min(nearest, depth);
                }
            }
            box = RectangleF.FromLTRB(left, top, right, bottom);
            return right >= left;
        }

        public static Mesh* HitTest(RenderFrame* frame, uint x, uint y, int width, int height)
        {
            Mesh* hit = null;
            double hitDepth = double.MaxValue;
            foreach (Item item in Collect(frame))
            {
                RectangleF box;
                double nearest;
                if (ScreenBox(frame->view, item, width, height, out box, out nearest)
                    && x >= box.Left && x <= box.Right && y >= box.Top && y <= box.Bottom && nearest < hitDepth)
                {
                    hit = item.Mesh;
                    hitDepth = nearest;
                }
            }
            return hit;
        }

        public static void Draw(RenderFrame* frame, Graphics g, int width, int height)
        {
            FrameState state = FrameState.Of(frame);
            View* view = frame->view;
            g.Clear(state.Owner.BackColor);
            if (frame->showGrid != 0)
            {
                // A grid of 1 unit from -10 to 10 across the world plane that faces the camera most.
                double* m = view->matrix.m;
                int axis = Math.Abs(m[2]) > Math.Abs(m[6]) ? (Math.Abs(m[2]) > Math.Abs(m[10]) ? 0 : 2) : (Math.Abs(m[6]) > Math.Abs(m[10]) ? 1 : 2);
                using (Pen pen = new Pen(Color.FromArgb(80, Color.Gray)))
                {
                    for (int i = -10; i <= 10; i++)
                    {
                        double[] a = new double[3], b = new double[3], c = new double[3], d = new double[3];
                        a[(axis + 1) % 3] = b[(axis + 1) % 3] = i;
                        a[(axis + 2) % 3] = -10;
                        b[(axis + 2) % 3] = 10;
                        c[(axis + 2) % 3] = d[(axis + 2) % 3] = i;
                        c[(axis + 1) % 3] = -10;
                        d[(axis + 1) % 3] = 10;
                        Line(g, pen, view, Point(a[0], a[1], a[2]), Point(b[0], b[1], b[2]), width, height);
                        Line(g, pen, view, Point(c[0], c[1], c[2]), Point(d[0], d[1], d[2]), width, height);
                    }
                }
            }
            List<Item> items = Collect(frame);
            List<KeyValuePair<double, PointF[]>> faces = new List<KeyValuePair<double, PointF[]>>();
            List<int> owners = new List<int>();
            for (int n = 0; n < items.Count; n++)
            {
                Item item = items[n];
                for (int t = 0; t < item.Mesh->data->triangleCount; t++)
                {
                    PointF[] corners = new PointF[3];
                    double depth = 0, d;
                    bool seen = true;
                    for (int k = 0; k < 3 && seen; k++)
                    {
                        seen = Project(view, Matrix44dHelpers.transform(&item.World, item.Mesh->data->vertices + 9 * t + 3 * k), width, height, out corners[k], out d);
                        depth += d;
                    }
                    if (seen)
                    {
                        faces.Add(new KeyValuePair<double, PointF[]>(depth, corners));
                        owners.Add(n);
                    }
                }
            }
            int[] order = new int[faces.Count];
            double[] depths = new double[faces.Count];
            for (int i = 0; i < order.Length; i++)
            {
                order[i] = i;
                depths[i] = -faces[i].Key;
            }
            Array.Sort(depths, order);
            // Render modes: 0 solid, 1 wireframe, 2 solid with wireframe, 4 x-ray (see through).
            // Subtracted meshes are drawn as edges only.
            using (SolidBrush solid = new SolidBrush(Color.FromArgb(200, 200, 205)))
            using (SolidBrush xray = new SolidBrush(Color.FromArgb(90, 200, 200, 205)))
            using (Pen edge = new Pen(Color.DimGray))
            using (Pen subtracted = new Pen(Color.Firebrick))
            {
                foreach (int i in order)
                {
                    Item item = items[owners[i]];
                    int mode = item.Mesh->attribute->renderMode;
                    if (!item.Subtracted && mode != 1)
                    {
                        g.FillPolygon(mode == 4 ? xray : solid, faces[i].Value);
                    }
                    g.DrawPolygon(item.Subtracted ? subtracted : edge, faces[i].Value);
                }
            }
            using (Pen pen = new Pen(Color.Gold, 2))
            {
                foreach (Item item in items)
                {
                    RectangleF box;
                    double nearest;
                    if (item.Mesh->attribute->boundingBox != 0 && ScreenBox(view, item, width, height, out box, out nearest))
                    {
                        g.DrawRectangle(pen, box.X, box.Y, box.Width, box.Height);
                    }
                }
            }
            if (frame->showAxes != 0)
            {
                Color[] colors = { Color.Red, Color.Green, Color.Blue };
                for (int k = 0; k < 3; k++)
                {
                    using (Pen pen = new Pen(colors[k], 2))
                    {
                        Line(g, pen, view, Point(0, 0, 0), Point(k == 0 ? 2 : 0, k == 1 ? 2 : 0, k == 2 ? 2 : 0), width, height);
                    }
                }
            }
            using (SolidBrush brush = new SolidBrush(state.TextColor))
            {
                g.DrawString(state.Text, state.Owner.Font, brush, 2, 2);
            }
        }
    }
}
