using System.Xml;
using XLabGUI;
using Xunit;

namespace XRayOffice.Tests
{
    /// <summary>
    /// The model rules under the editor: how a composition writes the cube, sphere and ellipsoid
    /// and reads them back (centimetres, factor 1), and the input checks before a run.
    /// </summary>
    [Collection("Core")]
    public class XLabModelTests
    {
        public XLabModelTests(CoreFixture core)
        {
        }

        [Fact]
        public void CompositionWritesCubeSphereAndEllipsoidAndTheyReadBack()
        {
            CompositionClass composition = new CompositionClass();
            composition.AddGeoObject(new CubeClass { SideLength = 2, TranslX = 3, Weight = -1 });
            composition.AddGeoObject(new SphereClass { Radius = 1.5, RotZ = 30 });
            composition.AddGeoObject(new EllipsoidClass { SizeX = 1, SizeY = 2, SizeZ = 3, TranslZ = -4 });
            XmlDocument doc = new XmlDocument();
            XmlElement absorber = doc.CreateElement("AbsorberImpl");
            composition.GetCompositionNode(doc, absorber);

            Assert.Equal("<Composition><Cube Weight=\"-1\" TranslX=\"3\" SideLength=\"2\" /><Sphere RotZ=\"30\" Radius=\"1.5\" />"
                + "<Ellipsoid TranslZ=\"-4\" SizeX=\"1\" SizeY=\"2\" SizeZ=\"3\" /></Composition>", absorber.InnerXml);

            XmlNodeList shapes = absorber.FirstChild.ChildNodes;
            CubeClass cube = new CubeClass();
            cube.SetCubeNode(shapes[0]);
            SphereClass sphere = new SphereClass();
            sphere.SetSphereNode(shapes[1]);
            EllipsoidClass ellipsoid = new EllipsoidClass();
            ellipsoid.SetEllipsoidNode(shapes[2]);
            Assert.Equal(new[] { 2.0, 3, -1 }, new[] { cube.SideLength, cube.TranslX, cube.Weight });
            Assert.Equal(new[] { 1.5, 30, 1 }, new[] { sphere.Radius, sphere.RotZ, sphere.Weight });
            Assert.Equal(new[] { 1.0, 2, 3, -4 }, new[] { ellipsoid.SizeX, ellipsoid.SizeY, ellipsoid.SizeZ, ellipsoid.TranslZ });
            Assert.True(cube.IsOK() && sphere.IsOK() && ellipsoid.IsOK());

            // values that do not parse: sizes 1, others 0, Weight 1, and the shape is marked
            doc.LoadXml("<Ellipsoid SizeY=\"big\" RotX=\"left\" Weight=\"?\" SizeZ=\"5\"/>");
            ellipsoid = new EllipsoidClass { SizeY = 7, RotX = 9, Weight = -1 };
            ellipsoid.SetEllipsoidNode(doc.DocumentElement);
            Assert.Equal(new[] { 1.0, 0, 1, 5 }, new[] { ellipsoid.SizeY, ellipsoid.RotX, ellipsoid.Weight, ellipsoid.SizeZ });
            Assert.False(ellipsoid.IsOK());
        }

        [Fact]
        public void InputCheckListsValuesTheSimulationCannotTakeAndMissingFiles()
        {
            ProcessInputController check = new ProcessInputController();
            Assert.Equal("", check.CheckValues());
            ProjectClass.GetInstance().EMax = 20;
            try
            {
                Assert.Equal("EMax must be greater than EMin.\n", check.CheckValues());
            }
            finally
            {
                ProjectClass.GetInstance().EMax = 250;
            }

            Assert.Equal(0, check.CheckMTFData());
            DetectorClass.DetectorMTF = eDetectorMTF.File;
            DetectorClass.MTFSampleData = "/no/such/mtf.txt";
            try
            {
                Assert.Equal(2, check.CheckMTFData());
                DetectorClass.MTFSampleData = typeof(XLabModelTests).Assembly.Location;
                Assert.Equal(1, check.CheckMTFData());
            }
            finally
            {
                DetectorClass.DetectorMTF = eDetectorMTF.none;
            }
        }
    }
}
