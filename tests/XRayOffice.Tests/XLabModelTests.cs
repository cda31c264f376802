/*
 * Checks two model rules without the editor UI: an ellipsoid read from XML with values that do not
 * parse falls back to defaults and reports itself not OK, and the pre-run input checks flag bad
 * energy limits and MTF sample files. Both tests change shared singletons or static detector
 * settings, so each restores them in a finally block.
 */
using System.Xml;
using XLabGUI;
using Xunit;

namespace XRayOffice.Tests
{
    /// <summary>
    /// The model rules under the editor: a shape read from values that do not parse, and the input
    /// checks before a run.
    /// </summary>
    [Collection("Core")]
    public class XLabModelTests
    {
        /// <summary>
        /// The CoreFixture parameter makes xUnit set up the shared collection fixture before these
        /// tests; nothing from it is kept.
        /// </summary>
        public XLabModelTests(CoreFixture core)
        {
        }

        [Fact]
        public void ShapeReadWithValuesThatDoNotParseTakesTheDefaultsAndIsMarked()
        {
            XmlDocument doc = new XmlDocument();
            // values that do not parse: sizes 1, others 0, Weight 1, and the shape is marked
            doc.LoadXml("<Ellipsoid SizeY=\"big\" RotX=\"left\" Weight=\"?\" SizeZ=\"5\"/>");
            // The starting values differ from the defaults, so the assertion shows defaults were
            // written rather than old values kept.
            EllipsoidClass ellipsoid = new EllipsoidClass { SizeY = 7, RotX = 9, Weight = -1 };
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

            // With MTF mode none the check gives 0; in File mode a missing path gives 2, and an
            // existing file that is not MTF data (the test assembly) gives 1.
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
