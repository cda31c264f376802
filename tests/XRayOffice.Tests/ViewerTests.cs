/*
 * Checks the 3D and 2D viewer frames by hit tests and one bitmap snapshot. The helpers build a 200
 * × 200 frame for one view and add a cube, cylinder, sphere or the tetrahedron STL mesh to a CSG
 * subtraction node. Each mesh is scaled by 2 and moved, and the tests then ask which mesh lies
 * under chosen pixels. Every test makes and disposes its own frames, so no state passes between
 * tests. In the 2D views one world unit is 10 pixels, and the origin falls on pixel (100, 100).
 */
using System;
using System.Drawing;
using System.IO;
using Declaration;
using MultiViewerNETControl;
using MultiViewerRenderFrame;
using Xunit;

namespace XRayOffice.Tests
{
    /// <summary>
    /// The 3D viewer (008, 009) on the engine stand-in, driven the way 011 drives it: XLab's
    /// constructor sets up the views, MultiCSGMesh and XLabObjectControl add and place the objects,
    /// XLab's mouse handlers hit-test. Frames are 200 × 200 pixels; the 2D views span -10 to 10.
    /// </summary>
    public class ViewerTests
    {
        /// <summary>
        /// CodeBase gives the test assembly's location as a file URI, and LocalPath turns it into a
        /// path. The ViewerData/tetrahedron.stl file is looked for in that path's folder.
        /// </summary>
        private static readonly string StlFile = Path.Combine(
            Path.GetDirectoryName(new Uri(typeof(ViewerTests).Assembly.CodeBase).LocalPath), "ViewerData", "tetrahedron.stl");

        /// <summary>A view as XLab's constructor (XLab.cs) and designer set it up.</summary>
        private static XLabMultiViewerRenderFrame NewView(eViews view)
        {
            XLabMultiViewerRenderFrame frame = new XLabMultiViewerRenderFrame();
            // The frame size fixes the pixel grid that every test uses: HitWidth scans x from 0 to
            // 199, and the expected points assume (100, 100) is the centre.
            frame.Size = new Size(200, 200);
            frame.ZoomFactor = 0.01F;
            frame.ViewType = eViewType.VIEWTYPE_OPENGL;
            // The perspective slot keeps the OpenGL type, a perspective projection and a camera at
            // z = -20 with 45 as its last angle. The other three views get an orthogonal box from
            // -10 to 10 on both axes and switch to GDI.
            if (view == eViews.TPerspective)
            {
                frame.SetProjectionPerspectiveRH(1, 1, 1500);
                frame.SetViewPosition(0, 0, -20, 0, 45);
            }
            else
            {
                frame.SetProjectionOrthogonalRH(-10, 10, -10, 10, -1500, 1500);
                // Only the last two arguments differ between the 2D views: XY gets 90 in the first
                // of them, XZ gets -90 in the second, and YZ keeps both at 0.
                frame.SetViewPosition(0, 0, 0, view == eViews.XY ? 90 : 0, view == eViews.XZ ? -90 : 0);
                frame.ViewType = eViewType.VIEWTYPE_GDI;
            }
            frame.View = view;
            return frame;
        }

        /// <summary>Scales a mesh by 2 and moves it, as XLabObjectControl places its objects.</summary>
        private static MeshRef Place(MeshRef mesh, float x, float y, float z)
        {
            // The scale is applied before the move, and the offset itself is not scaled. In the YZ
            // view, for example, a cube placed at x = 5 is expected at pixel 150, which is 5 units
            // of 10 pixels right of the centre.
            mesh.attribute.Transform_Scale(new Vector3f(2, 2, 2));
            mesh.attribute.Transform_Translate(new Vector3f(x, y, z));
            return mesh;
        }

        /// <summary>The STL mesh, its own centre moved to the origin first as XLabObjectControl does.</summary>
        private static MeshRef AddStl(CSGNodeSubtractionRef node, float x, float y, float z)
        {
            // Moving the mesh by minus its data's centre before Place puts that centre at the
            // origin. The scale then acts about the mesh's own centre, and the position given is
            // where that centre ends up.
            MeshRef stl = node.AddL(MeshReader.ReadSTL(StlFile));
            Vector3f center = stl.data.GetCenter();
            stl.attribute.Transform_Translate(new Vector3f(-center.x, -center.y, -center.z));
            return Place(stl, x, y, z);
        }

        private static bool Hits(XLabMultiViewerRenderFrame frame, MeshRef mesh, int x, int y)
        {
            // HitTest takes unsigned pixel coordinates and returns an invalid MeshRef where no
            // mesh lies under the pixel. A hit counts only when its attribute equals that of the
            // expected mesh.
            MeshRef hit = frame.HitTest((uint)x, (uint)y);
            return hit.IsValid() && hit.attribute.Equals(mesh.attribute);
        }

        /// <summary>How many pixels of row y hit anything.</summary>
        private static int HitWidth(XLabMultiViewerRenderFrame frame, int y)
        {
            int width = 0;
            // The count runs over the whole 200-pixel row, so it works as a size measure: a nearer
            // or larger-drawn mesh covers more pixels of the row.
            for (int x = 0; x < 200; x++)
            {
                if (frame.HitTest((uint)x, (uint)y).IsValid())
                    width++;
            }
            return width;
        }

        [Fact]
        public void FrameShowsCubeCylinderAndStlMesh()
        {
            // A fresh GUID in the file name keeps this snapshot apart from any other run's.
            string snapshot = Path.Combine(Path.GetTempPath(), "viewer-shows-" + Guid.NewGuid() + ".bmp");
            using (XLabMultiViewerRenderFrame frame = NewView(eViews.YZ))
            {
                // Any pixel not of exactly this colour is counted as drawn geometry by the
                // background check below.
                frame.BackColor = Color.LightSteelBlue;
                CSGNodeSubtractionRef node = frame.Add(new CSGNodeSubtraction());
                // In the YZ view the cube at x = -5 lands near pixel 50, the cylinder at x = 5
                // near pixel 150, and the STL mesh at y = 5 near row 50. The checked points (53,
                // 103), (153, 103) and (95, 55) lie inside these shapes.
                Place(node.AddL(MeshBuilder.BuildCube(new Vector3f(0, 0, 0), 1)), -5, 0, 0);
                Place(node.AddL(MeshBuilder.BuildCylinder(new Vector3f(0, 0, 0), 1, 1)), 5, 0, 0);
                AddStl(node, 0, 5, 0);
                // redraw renders the scene before Snapshot writes it. Setting ExportSize to the
                // frame's size makes bitmap coordinates equal frame coordinates.
                frame.redraw();
                frame.ExportSize = new Size(200, 200);
                frame.SnapshotName = snapshot;
                frame.Snapshot();
            }
            using (Bitmap image = new Bitmap(snapshot))
            {
                Func<int, int, bool> background = (x, y) => image.GetPixel(x, y).ToArgb() == Color.LightSteelBlue.ToArgb();
                Assert.False(background(53, 103), "cube");
                Assert.False(background(153, 103), "cylinder");
                Assert.False(background(95, 55), "STL mesh");
                // Row 150 lies below all three objects, so its pixels must still show the
                // background.
                Assert.True(background(100, 150));
                Assert.True(background(150, 150));
            }
            // The file is deleted only after the Bitmap is disposed, because a Bitmap loaded from
            // a file keeps that file open.
            File.Delete(snapshot);
        }

        [Fact]
        public void EachViewShowsTheSceneFromItsSide()
        {
            // Cube at x = 5, cylinder at y = 5, STL mesh at z = 5; each view has another axis as depth.
            // Points: right of the centre, above it, the centre itself, below it.
            Point right = new Point(150, 100), up = new Point(100, 50), centre = new Point(100, 100);
            // Each row gives, for one view, the pixel expected to hit each object. Five units
            // along a screen axis is 50 pixels from the centre (100, 100), and an object placed on
            // the view's depth axis stays at the centre.
            var views = new[]
            {
                new { View = eViews.YZ, Cube = right, Cylinder = up, Stl = centre },
                new { View = eViews.XZ, Cube = right, Cylinder = centre, Stl = up },
                new { View = eViews.XY, Cube = centre, Cylinder = up, Stl = right },
                // Perspective, looking down at 45°: the cylinder above the centre, the STL mesh nearer and below.
                new { View = eViews.TPerspective, Cube = new Point(146, 100), Cylinder = new Point(100, 61), Stl = new Point(100, 139) },
            };
            // Each view gets a fresh frame with the same scene, and the failure messages name both
            // the view and the object.
            foreach (var expected in views)
            {
                using (XLabMultiViewerRenderFrame frame = NewView(expected.View))
                {
                    CSGNodeSubtractionRef node = frame.Add(new CSGNodeSubtraction());
                    MeshRef cube = Place(node.AddL(MeshBuilder.BuildCube(new Vector3f(0, 0, 0), 1)), 5, 0, 0);
                    MeshRef cylinder = Place(node.AddL(MeshBuilder.BuildCylinder(new Vector3f(0, 0, 0), 1, 1)), 0, 5, 0);
                    MeshRef stl = AddStl(node, 0, 0, 5);
                    Assert.True(Hits(frame, cube, expected.Cube.X, expected.Cube.Y), expected.View + ": cube");
                    Assert.True(Hits(frame, cylinder, expected.Cylinder.X, expected.Cylinder.Y), expected.View + ": cylinder");
                    Assert.True(Hits(frame, stl, expected.Stl.X, expected.Stl.Y), expected.View + ": STL mesh");
                }
            }
        }

        [Fact]
        public void ZoomInAndOutScalesThe3DAndThe2DViews()
        {
            // One perspective and one orthogonal view are checked, because the zoom lambda uses a
            // different call for each.
            foreach (eViews view in new[] { eViews.TPerspective, eViews.YZ })
            {
                using (XLabMultiViewerRenderFrame frame = NewView(view))
                {
                    Place(frame.Add(new CSGNodeSubtraction()).AddL(MeshBuilder.BuildCube(new Vector3f(0, 0, 0), 1)), 0, 0, 0);
                    // As MultiMultiView.zoom: perspective views zoom, orthogonal ones narrow their box.
                    Action<int> zoom = value =>
                    {
                        if (frame.ViewType == eViewType.PERSPECTIVE)
                            frame.zoom(value);
                        else if (frame.ViewType == eViewType.ORTHOGONAL)
                            frame.SetOrthogonalPosition(value);
                    };
                    // The cube's width in the centre row is measured three times: at the start,
                    // after zooming in by 250, and after two zooms out by 250, which ends 250
                    // below the start.
                    int width = HitWidth(frame, 100);
                    zoom(250);
                    int zoomedIn = HitWidth(frame, 100);
                    zoom(-250);
                    zoom(-250);
                    int zoomedOut = HitWidth(frame, 100);
                    // Zooming in must widen the cube's row, and going past the start must narrow
                    // it below the first width.
                    Assert.True(zoomedIn > width && width > zoomedOut, view + ": " + zoomedIn + " > " + width + " > " + zoomedOut);
                }
            }
        }

        [Fact]
        public void ResetViewPointRestoresTheViewOfEachSlot()
        {
            // All four slots are checked, so the reset must restore the perspective camera as well
            // as each orthogonal box.
            foreach (eViews view in new[] { eViews.TPerspective, eViews.YZ, eViews.XZ, eViews.XY })
            {
                using (XLabMultiViewerRenderFrame frame = NewView(view))
                {
                    CSGNodeSubtractionRef node = frame.Add(new CSGNodeSubtraction());
                    MeshRef cube = Place(node.AddL(MeshBuilder.BuildCube(new Vector3f(0, 0, 0), 1)), 4, 0, 0);
                    Place(node.AddL(MeshBuilder.BuildCylinder(new Vector3f(0, 0, 0), 1, 1)), 0, 4, 1);
                    // The map samples every tenth pixel from 5 to 195 in both directions, which
                    // gives 400 characters. A '.' means nothing was hit, 'c' means the cube, and
                    // 'y' means any other mesh, here the cylinder.
                    Func<string> map = () =>
                    {
                        string hits = "";
                        for (int y = 5; y < 200; y += 10)
                            for (int x = 5; x < 200; x += 10)
                                hits += !frame.HitTest((uint)x, (uint)y).IsValid() ? '.' : frame.HitTest((uint)x, (uint)y).attribute.Equals(cube.attribute) ? 'c' : 'y';
                        return hits;
                    };
                    string start = map();
                    // Moving the camera, zooming and narrowing the orthogonal box are applied
                    // together, and only their combined effect is asserted to change the map.
                    frame.SetViewPosition(3, 1, -15, 30, 10);
                    frame.zoom(300);
                    frame.SetOrthogonalPosition(4);
                    Assert.NotEqual(start, map());
                    // SetNormalPosition must give back the starting picture pixel for pixel in
                    // every view, not just a similar one.
                    frame.SetNormalPosition();
                    Assert.Equal(start, map());
                }
            }
        }

        [Fact]
        public void HitTestTakesTheNearestVisibleMesh()
        {
            using (XLabMultiViewerRenderFrame frame = NewView(eViews.YZ))
            {
                CSGNodeSubtractionRef node = frame.Add(new CSGNodeSubtraction());
                // The cube sits at the origin and the sphere 3 units along z. Both cover the
                // centre pixel in the YZ view, and HitTest must report the sphere.
                MeshRef back = Place(node.AddL(MeshBuilder.BuildCube(new Vector3f(0, 0, 0), 1)), 0, 0, 0);
                MeshRef front = Place(node.AddL(MeshBuilder.BuildSphere(new Vector3f(0, 0, 0), 1)), 0, 0, 3);

                Assert.True(Hits(frame, front, 100, 100));
                // A hidden mesh is passed over, so the same pixel then hits the cube behind it.
                front.attribute.Visible = false;
                Assert.True(Hits(frame, back, 100, 100));
            }
        }

        [Fact]
        public void RemovedObjectsAreGone()
        {
            using (XLabMultiViewerRenderFrame frame = NewView(eViews.YZ))
            {
                CSGNodeSubtractionRef node = frame.Add(new CSGNodeSubtraction());
                MeshRef cube = Place(node.AddL(MeshBuilder.BuildCube(new Vector3f(0, 0, 0), 1)), -5, 0, 0);
                // The cube goes on the node's left side and the cylinder on its right, so that
                // RemoveL takes out only the cube.
                MeshRef cylinder = Place(node.AddR(MeshBuilder.BuildCylinder(new Vector3f(0, 0, 0), 1, 1)), 5, 0, 0);

                // As XLabObjectControl deletes one object, then MultiMultiView a whole composition.
                node.RemoveL(cube);
                // The cube's pixel at x = 50 is empty now, but the cylinder at x = 150 still
                // answers until Remove takes away the whole node.
                Assert.False(frame.HitTest(50, 100).IsValid());
                Assert.True(frame.HitTest(150, 100).IsValid());
                frame.Remove(node);
                Assert.False(frame.HitTest(150, 100).IsValid());
            }
        }
    }
}
