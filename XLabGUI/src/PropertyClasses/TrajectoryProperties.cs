/*
 * Describes a rotation trajectory for a scan as editable properties, and writes it to and reads it
 * from the PROJECT element of a project XML document. TrajectoryBase holds the axis direction,
 * axis position, angle and projection settings and sets their defaults at construction.
 * ObjRotationTrajectory adds two wobble angles and the XML round trip. GetTrajectoryNode replaces
 * an existing Trajectory child with a new one holding an ObjRotationTrajectory element, and
 * SetTrajectoryNode copies that element's attributes back onto the object. The trajectory type is
 * static, so a single value is shared by every instance.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using XLabGUI;

namespace XLabGUI.PropertyClasses
{
    internal class TrajectoryBase
    {
        /// <summary>
        /// Static, so there is one value shared by all TrajectoryBase instances. Setting
        /// TrajectoryType on one instance, or constructing any new one (which resets it to
        /// StandardCT), changes it for all others.
        /// </summary>
        protected static eTrajectories m_eType;
        /// <summary>
        /// Projection count. GetTrajectoryNode raises values of zero or below to 1 before saving.
        /// </summary>
        protected int m_iNumberOfProjections;
        /// <summary>
        /// Rotation axis direction, not required to be unit length. The default is (0, 1, 0).
        /// </summary>
        protected double m_dRotationAxisDirX;
        protected double m_dRotationAxisDirY;
        protected double m_dRotationAxisDirZ;
        /// <summary>
        /// Any point on the rotation axis; the default is the origin.
        /// </summary>
        protected double m_dRotationAxisPosX;
        protected double m_dRotationAxisPosY;
        protected double m_dRotationAxisPosZ;
        /// <summary>
        /// Hidden from the grid, and neither written nor read by the XML methods here.
        /// </summary>
        protected double m_dScanTime;
        protected double m_dStartAngle;
        protected double m_dScanRange;
        protected string m_strName;

        public TrajectoryBase()
        {
            this.SetDefaultValue();
        }

        /// <summary>
        /// Resets every setting except RotationAxisDirZ, which this method does not touch, and
        /// resets the shared type for all instances. The default scan covers 360 starting at 0,
        /// with one projection and the name NoName.
        /// </summary>
        public void SetDefaultValue()
        {
            m_eType = eTrajectories.StandardCT;
            m_iNumberOfProjections = 1;
            m_dRotationAxisDirX = 0;
            m_dRotationAxisDirY = 1;
            m_dRotationAxisPosX = 0;
            m_dRotationAxisPosY = 0;
            m_dRotationAxisPosZ = 0;
            m_dScanTime = 0;
            m_dScanRange = 360;
            m_dStartAngle = 0;
            m_strName = "NoName";
        }

        [Category("Type"), Browsable(false), ReadOnly(true),
         Description("Trajectory type name")]
        public string Type
        {
            // Read-only text form of the shared type, produced by the enum's ToString.
            get { return m_eType.ToString(); }
        }

        [Description("Trajectory type"), Browsable(true), Category(" Type")]
        public eTrajectories TrajectoryType
        {
            get { return m_eType; }
            set { m_eType = value; }
        }

        [Browsable(true), DisplayName("Number of projections"), Category("Options")]
        [Description("Desired number of projections")]
        public int NumberOfProjections
        {
            get { return m_iNumberOfProjections; }
            set { m_iNumberOfProjections = value; }
        }

        [DisplayName("Rotation axis X"), Description("X component of the rotation axis vector (doesn't have to be normalized)"), Category("Rotation"), Browsable(true)]
        public double RotationAxisDirX
        {
            get { return m_dRotationAxisDirX; }
            set { m_dRotationAxisDirX = value; }
        }

        [Category("Rotation"), Description("Y component of the rotation axis vector (doesn't have to be normalized)"), Browsable(true),
         DisplayName("Rotation axis Y") ]
        public double RotationAxisDirY
        {
            get { return m_dRotationAxisDirY; }
            set { m_dRotationAxisDirY = value; }
        }

        [Description("Z component of the rotation axis vector (doesn't have to be normalized)"), DisplayName("Rotation axis Z"), Category("Rotation"), Browsable(true)]
        public double RotationAxisDirZ
        {
            get { return m_dRotationAxisDirZ; }
            set { m_dRotationAxisDirZ = value; }
        }

        [DisplayName("Translation X"), Description("X position of the rotation axis (anywhere on the axis)"), Category("Position"), Browsable(true)]
        public double RotationAxisPosX
        {
            get { return m_dRotationAxisPosX; }
            set { m_dRotationAxisPosX = value; }
        }

        [Description("Y position the rotation axis (anywhere on the axis)"), DisplayName("Translation Y"), Category("Position"), Browsable(true)]
        public double RotationAxisPosY
        {
            get { return m_dRotationAxisPosY; }
            set { m_dRotationAxisPosY = value; }
        }

        [DisplayName("Translation Z"), Description("Z position of the rotation axis (anywhere on the axis)"), Category("Position"), Browsable(true)]
        public double RotationAxisPosZ
        {
            get { return m_dRotationAxisPosZ; }
            set { m_dRotationAxisPosZ = value; }
        }

        [DisplayName("Scan time"), ReadOnly(true), Description("Total scan time in seconds (each projection is taken at equidistant points in time)"), Browsable(false), Category("Options")]
        public double ScanTime
        {
            get { return m_dScanTime; }
            set { m_dScanTime = value; }
        }

        [Browsable(true), DisplayName("Start angle"), Description("Desired start angle"), Category("Angle")]
        public double StartAngle
        {
            get { return m_dStartAngle; }
            set { m_dStartAngle = value; }
        }

        /// <summary>
        /// The value can be a range or a final angle. This class only stores the number and does
        /// not interpret it.
        /// </summary>
        [Description("Scan range or final angle of the rotation"), Browsable(true), Category("Options")]
        [DisplayName("Scan Range")]
        public double ScanRange
        {
            get { return m_dScanRange; }
            set { m_dScanRange = value; }
        }

        [Browsable(false)]
        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }

    }

    internal class ObjRotationTrajectory : TrajectoryBase
    {
        protected double m_dWobbleAngle;		// precession angle of the rotary plate
        protected double m_dWobbleStartAngle;	// says at which direction the rotation axis is tilted when the rotation angle is zero

        /// <summary>
        /// Wobble values start at zero. The base constructor has already run SetDefaultValue at
        /// this point.
        /// </summary>
        public ObjRotationTrajectory()
        {

            m_dWobbleAngle = 0;
            m_dWobbleStartAngle = 0;
        }

        /// <summary>
        /// Writes the trajectory node into the project document
        /// </summary>
        /// <param name="docParent"></param>
        public void GetTrajectoryNode(XmlDocument docParent)
        {
            // Requires a PROJECT child on the document. Without one, a message box is shown and
            // nothing is written.
            if (!XLabXmlIOController.CheckChildNodes(docParent, "PROJECT"))
            {
                MessageBox.Show("Can't find the Project node!");
                return;
            }
            XmlNode nodeProject = docParent.SelectSingleNode("PROJECT");
            XmlNode nodeTrajectory = null;
            // Removes the first existing Trajectory child so the new one replaces it. A failed
            // removal is swallowed, and the new element is then appended next to the old one.
            if (XLabXmlIOController.CheckChildNodes(nodeProject, "Trajectory"))
            {
                try
                {
                    XmlNode node = nodeProject.SelectSingleNode("Trajectory");
                    nodeProject.RemoveChild(node);

                }
                catch (Exception) { }

            }
            // Created by docParent but attached under PROJECT only at the end, after its child
            // element is complete.
            nodeTrajectory = docParent.CreateNode(XmlNodeType.Element, "Trajectory", null);
            XmlNode nodeObjRotTrajectory = null;

            if (nodeTrajectory.HasChildNodes)
                nodeTrajectory.RemoveAll();

            nodeObjRotTrajectory = docParent.CreateNode(XmlNodeType.Element, "ObjRotationTrajectory", null);
            // Axis, position and wobble values equal to zero are left out. The load step then
            // keeps whatever the object already holds for them, which is zero on a fresh
            // object. The axis' Y is written always, as its default is 1.
            if (this.RotationAxisDirX != 0)
                nodeObjRotTrajectory.Attributes.Append(docParent.CreateAttribute("RotDirX")).Value = XmlConvert.ToString(this.RotationAxisDirX);
            nodeObjRotTrajectory.Attributes.Append(docParent.CreateAttribute("RotDirY")).Value = XmlConvert.ToString(this.RotationAxisDirY);
            if (this.RotationAxisDirZ != 0)
                nodeObjRotTrajectory.Attributes.Append(docParent.CreateAttribute("RotDirZ")).Value = XmlConvert.ToString(this.RotationAxisDirZ);
            if (this.RotationAxisPosX != 0)
                nodeObjRotTrajectory.Attributes.Append(docParent.CreateAttribute("RotPosX")).Value = XmlConvert.ToString(this.RotationAxisPosX);
            if (this.RotationAxisPosY != 0)
                nodeObjRotTrajectory.Attributes.Append(docParent.CreateAttribute("RotPosY")).Value = XmlConvert.ToString(this.RotationAxisPosY);
            if (this.RotationAxisPosZ != 0)
                nodeObjRotTrajectory.Attributes.Append(docParent.CreateAttribute("RotPosZ")).Value = XmlConvert.ToString(this.RotationAxisPosZ);
            // A count of zero or below is corrected to 1 on this object and no attribute is
            // written. Loading then keeps whatever count the target already holds, which is 1 on a
            // fresh object. For example, -5 writes nothing and leaves 1 here.
            if (this.NumberOfProjections <= 0)
                this.NumberOfProjections = 1;
            else
                nodeObjRotTrajectory.Attributes.Append(docParent.CreateAttribute("ProjectionNumber")).Value = XmlConvert.ToString(this.NumberOfProjections);
            // Start angle and scan range are written even when zero, so loading always restores
            // them.
            nodeObjRotTrajectory.Attributes.Append(docParent.CreateAttribute("StartAngle")).Value = XmlConvert.ToString(this.StartAngle);
            nodeObjRotTrajectory.Attributes.Append(docParent.CreateAttribute("ScanRange")).Value = XmlConvert.ToString(this.ScanRange);
            if (this.WobbleAngle != 0)
                nodeObjRotTrajectory.Attributes.Append(docParent.CreateAttribute("WobbleAngle")).Value = XmlConvert.ToString(this.WobbleAngle);
            if (this.WobbleStartAngle != 0)
                nodeObjRotTrajectory.Attributes.Append(docParent.CreateAttribute("WobbleStartAngle")).Value = XmlConvert.ToString(this.WobbleStartAngle);

            nodeTrajectory.AppendChild(nodeObjRotTrajectory);
            nodeProject.AppendChild(nodeTrajectory);

        }

        /// <summary>
        /// Reads the trajectory settings from the trajectory node
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="trajNode"></param>
        public void SetTrajectoryNode(XmlDocument doc, XmlNode trajNode)
        {
            // A trajectory node with no children leaves the object unchanged.
            if (!trajNode.HasChildNodes)
                return;
            XmlNode node = null;
            // The loop only confirms that a child with that name exists. SelectSingleNode then
            // returns the first such child, even when there are several.
            foreach (XmlNode subnode in trajNode.ChildNodes)
            {
                if (subnode.Name == "ObjRotationTrajectory")
                    node = trajNode.SelectSingleNode("ObjRotationTrajectory");
            }
            if (node == null)
                return;
            // Attribute names are matched case-sensitively and exactly as GetTrajectoryNode writes
            // them. Any other name is ignored.
            foreach (XmlAttribute attr in node.Attributes)
            {
                // Each attribute is parsed inside its own try, so a bad value skips only that
                // setting and the remaining attributes still load.
                try
                {
                    switch (attr.Name)
                    {
                        case "RotDirX":
                            this.RotationAxisDirX = XmlConvert.ToDouble(attr.Value);
                            break;
                        case "RotDirY":
                            this.RotationAxisDirY = XmlConvert.ToDouble(attr.Value);
                            break;
                        case "RotDirZ":
                            this.RotationAxisDirZ = XmlConvert.ToDouble(attr.Value);
                            break;
                        case "RotPosX":
                            this.RotationAxisPosX = XmlConvert.ToDouble(attr.Value);
                            break;
                        case "RotPosY":
                            this.RotationAxisPosY = XmlConvert.ToDouble(attr.Value);
                            break;
                        case "RotPosZ":
                            this.RotationAxisPosZ = XmlConvert.ToDouble(attr.Value);
                            break;
                        case "StartAngle":
                            this.StartAngle = XmlConvert.ToDouble(attr.Value);
                            break;
                        case "ScanRange":
                            this.ScanRange = XmlConvert.ToDouble(attr.Value);
                            break;
                        case "WobbleAngle":
                            this.WobbleAngle = XmlConvert.ToDouble(attr.Value);
                            break;
                        case "WobbleStartAngle":
                            this.WobbleStartAngle = XmlConvert.ToDouble(attr.Value);
                            break;
                        case "ProjectionNumber":
                            // A nonpositive count read here is kept until the next save raises it
                            // to 1.
                            this.NumberOfProjections = XmlConvert.ToInt32(attr.Value);
                            break;
                        // Name is accepted on load, although GetTrajectoryNode does not write it.
                        case "Name":
                            this.Name = attr.Value;
                            break;
                    }
                }
                catch
                {
                }
            }

        }

        [Category("Angle"), Browsable(true), DisplayName("Wobble angle"),Description("Precession angle of the rotary plate")]
        public double WobbleAngle
        {
            get { return m_dWobbleAngle; }
            set { m_dWobbleAngle = value; }
        }

        [Browsable(true), Description("Says at which direction the rotation axis is tilted when the rotation angle is zero"), Category("Angle"), DisplayName("Wobble start angle")]
        public double WobbleStartAngle
        {
            get { return m_dWobbleStartAngle; }
            set { m_dWobbleStartAngle = value; }
        }


    }
}
