/*
 * Holds the settings of a helical (spiral) CT trajectory, shows them in a property grid, and saves
 * them to or loads them from a PROJECT XML document. GetHelixNode replaces the PROJECT's
 * Trajectory element with a new SpiralTrajectory element. SetTrajectoryNode reads that element's
 * attributes back by name and then derives the stop position as Pitch × (NumberOfProjections /
 * ProjPerZShift). The two CaluculateZShift overloads do the reverse: they derive Pitch from a
 * start/stop range. The Internal flag controls which extra attributes are saved and which extra
 * properties PublicProperties lists.
 */
using System;
using System.ComponentModel;
using System.Xml;
using System.Windows.Forms;

namespace XLabGUI.PropertyClasses
{
    /// <summary>
    /// Members used here but not declared here, such as RotationAxisDirX, StartAngle, ScanRange,
    /// NumberOfProjections, Name and m_eType, are inherited from TrajectoryBase.
    /// </summary>
    class TrajectoryHelix : TrajectoryBase, ICustomClass
    {
        /// <summary>
        /// Divisor that turns a projection count into a count of z-shift steps. With 360
        /// projections and 0.5 here there are 720 steps. A value of 0 makes that step count
        /// infinite in double arithmetic rather than throwing.
        /// </summary>
        protected double m_dProjPerZShift;
        /// <summary>
        /// Z advance per z-shift step. The formulas below keep range = Pitch × (NumberOfProjections
        /// / ProjPerZShift). For example, 0.0015 × (360 / 1) = 0.54.
        /// </summary>
        protected double m_dPitch;
        /// <summary>
        /// Lower end of the z range used by the parameterless CaluculateZShift. SetTrajectoryNode
        /// copies the loaded RotPosY into it.
        /// </summary>
        protected double m_dStartPos;
        /// <summary>
        /// Upper end of the z range. The CaluculateZShift(dStart, dStop) overload sets it directly,
        /// and SetTrajectoryNode derives it from Pitch.
        /// </summary>
        protected double m_dStopPos;
        /// <summary>
        /// When true, GetHelixNode also writes the projection count, start angle, scan range, pitch
        /// and projections per z-shift. PublicProperties also adds five more grid entries.
        /// </summary>
        protected bool m_bInternal;
        protected int m_iProjectionNumberPerRotation;
        protected double m_dReconstructionStartPosition;
        protected double m_dReconstructionEndPosition;
        protected double m_dDistanceFocusDetector;
        protected double m_dDistanceFocusObject;

        /// <summary>
        /// With these defaults, SetTrajectoryNode on an element that carries no pitch or count
        /// attributes would give a stop position of 0.0015 × (360 / 1) = 0.54. The constructor
        /// itself leaves m_dStopPos at 0.
        /// </summary>
        public TrajectoryHelix()
            : base()
        {
            // Goes through the property setter, which stores into the inherited m_eType field.
            TrajectoryType = eTrajectories.HelixCT;
            // standart 0.0015
            m_dPitch = 0.0015;
            // standart 1
            m_dProjPerZShift = 1.0;
            // Writes the inherited field directly instead of the NumberOfProjections property.
            m_iNumberOfProjections = 360;
            // standart 0
            m_dStartPos = 0.0;
            // standard 0
            m_dStopPos = 0.0;
            // standard false
            m_bInternal = false;
            m_iProjectionNumberPerRotation = 200;
            m_dReconstructionStartPosition = 0;
            m_dReconstructionEndPosition = 0;
            m_dDistanceFocusDetector = 170;
            m_dDistanceFocusObject = 70;
        }

        /// <summary>
        /// Shown in the grid as "Advanced Settings". Changing it changes both the XML written by
        /// GetHelixNode and the property list built by PublicProperties.
        /// </summary>
        [Category("Spiral-CT settings")]
        [Description("")]
        [DisplayName("Advanced Settings")]
        [Browsable(true)]
        public bool Internal
        {
            get { return m_bInternal; }
            set { m_bInternal = value; }
        }

        /// <summary>
        /// Saved under the shorter attribute name "ProjNumberPerRotation". On load, both spellings
        /// are accepted.
        /// </summary>
        [Category("Spiral-CT settings")]
        [Description("")]
        [DisplayName("Number of Proj per 360")]
        [Browsable(true)]
        public int ProjectionNumberPerRotation
        {
            get { return m_iProjectionNumberPerRotation; }
            set { m_iProjectionNumberPerRotation = value; }
        }

        [Category("Spiral-CT settings")]
        [Description("")]
        [DisplayName("Number of Proj per z-shift")]
        [Browsable(true)]
        public double ProjPerZShift
        {
            get { return m_dProjPerZShift; }
            set { m_dProjPerZShift = value; }
        }

        /// <summary>
        /// The setter stores the value as given. Only CaluculateZShift rounds it, to six decimals.
        /// </summary>
        [Category("Spiral-CT settings")]
        [Description("")]
        [Browsable(true)]
        public double Pitch
        {
            get { return m_dPitch; }
            set { m_dPitch = value; }
        }

        /// <summary>
        /// Returns "HelixCT" whatever TrajectoryType currently holds, and is hidden from the grid.
        /// </summary>
        [Category("Type")]
        [Description("Trajectory type name")]
        [ReadOnly(true)]
        [Browsable(false)]
        public string Type
        {
            get { return eTrajectories.HelixCT.ToString(); }
        }

        /// <summary>
        /// The leading space in the category name sorts this group ahead of letter-named categories
        /// when the grid orders categories alphabetically.
        /// </summary>
        [Category(" Type")]
        [Description("Trajectory type")]
        [Browsable(true)]
        public eTrajectories TrajectoryType
        {
            get { return m_eType; }
            set { m_eType = value; }
        }

        [Category("Spiral-CT settings")]
        [Description("")]
        [Browsable(true)]
        public double ReconstructionEndPosition
        {
            get { return m_dReconstructionEndPosition; }
            set { m_dReconstructionEndPosition = value; }
        }

        [Category("Spiral-CT settings")]
        [Description("")]
        [Browsable(true)]
        public double ReconstructionStartPosition
        {
            get { return m_dReconstructionStartPosition; }
            set { m_dReconstructionStartPosition = value; }
        }

        /// <summary>
        /// Computed on every read from the detector and source singletons, so it follows their
        /// current positions. For example, a detector TranslZ of 170 and a source TranslZDir of 0
        /// give 170. It has no setter and is not stored.
        /// </summary>
        [Browsable(true)]
        public double DistanceFocusDetector
        {
            get
            {
                return (DetectorClass.GetInstance().TranslZ - Source.GetInstance().TranslZDir);
            }
        }

        /// <summary>
        /// Distance along Z from the source to the rotation axis, recomputed on each read from the
        /// inherited RotationAxisPosZ and the source singleton.
        /// </summary>
        [Browsable(true)]
        public double DistanceFocusObject
        {
            get
            {
                return (RotationAxisPosZ - Source.GetInstance().TranslZDir);
            }
        }

        #region XML
        /// <summary>
        /// Save all helix-specific variables the GUI would need to initialize back to the previous state(especially settings which overwrite DistanceFocusDetector and DistanceFocusObject) to the XLab Properties Xml file
        /// </summary>
        /// <param name="docParent">Xml file from the XLab Properties class</param>
        internal void GetHelixNode(XmlDocument docParent)
        {
            // Requires a PROJECT child on the document. Without one, the user sees a message and
            // nothing is written.
            if (!XLabXmlIOController.CheckChildNodes(docParent, "PROJECT"))
            {
                MessageBox.Show("Can't find the Project node!");
                return;
            }
            XmlNode nodeParent = docParent.SelectSingleNode("PROJECT");

            //1. unterteilung
            XmlNode nodeTrajectory = null;
            // Only the first Trajectory child is removed, because SelectSingleNode returns a
            // single node. Any exception during removal is swallowed and the new node is still
            // appended.
            if (XLabXmlIOController.CheckChildNodes(nodeParent, "Trajectory"))
            {
                try
                {
                    // The existing Trajectory node is replaced by the one appended below.
                    XmlNode nodeTheChildToBeRemoved = nodeParent.SelectSingleNode("Trajectory");
                    nodeParent.RemoveChild(nodeTheChildToBeRemoved);
                }
                catch (Exception)
                {
                }
            }
            nodeTrajectory = docParent.CreateNode(XmlNodeType.Element, "Trajectory", null);
            XmlNode procSpiralTrajectory = null;

            if (nodeTrajectory.HasChildNodes)
            {
                nodeTrajectory.RemoveAll();
            }
            //2.unterteilung
            procSpiralTrajectory = docParent.CreateNode(XmlNodeType.Element, "SpiralTrajectory", null);

            // Attributes
            if (RotationAxisDirX != 0)
            {
                // Zero components are left out. Because SetTrajectoryNode only assigns attributes
                // that are present, loading such a file keeps whatever value the target object
                // already has for X and Z.
                procSpiralTrajectory.Attributes.Append(docParent.CreateAttribute("RotDirX")).Value = XmlConvert.ToString(RotationAxisDirX);
            }
            // Y is written even when 0: its default is 1, so a 0 left out would load back as 1.
            procSpiralTrajectory.Attributes.Append(docParent.CreateAttribute("RotDirY")).Value = XmlConvert.ToString(RotationAxisDirY);
            if (RotationAxisDirZ != 0)
            {
                procSpiralTrajectory.Attributes.Append(docParent.CreateAttribute("RotDirZ")).Value = XmlConvert.ToString(RotationAxisDirZ);
            }
            if (RotationAxisPosX != 0)
            {
                procSpiralTrajectory.Attributes.Append(docParent.CreateAttribute("RotPosX")).Value = XmlConvert.ToString(RotationAxisPosX);
            }
            if (RotationAxisPosY != 0)
            {
                procSpiralTrajectory.Attributes.Append(docParent.CreateAttribute("RotPosY")).Value = XmlConvert.ToString(RotationAxisPosY);
            }
            if (RotationAxisPosZ != 0)
            {
                procSpiralTrajectory.Attributes.Append(docParent.CreateAttribute("RotPosZ")).Value = XmlConvert.ToString(RotationAxisPosZ);
            }
            // These four are written on every save. XmlConvert formats them culture-independently,
            // for example "true"/"false" and a dot as the decimal separator.
            procSpiralTrajectory.Attributes.Append(docParent.CreateAttribute("Internal")).Value = XmlConvert.ToString(Internal);
            procSpiralTrajectory.Attributes.Append(docParent.CreateAttribute("ReconstructionStartPosition")).Value = XmlConvert.ToString(ReconstructionStartPosition);
            procSpiralTrajectory.Attributes.Append(docParent.CreateAttribute("ReconstructionEndPosition")).Value = XmlConvert.ToString(ReconstructionEndPosition);

            // Written as "ProjNumberPerRotation"; SetTrajectoryNode also reads the longer
            // "ProjectionNumberPerRotation".
            procSpiralTrajectory.Attributes.Append(docParent.CreateAttribute("ProjNumberPerRotation")).Value = XmlConvert.ToString(ProjectionNumberPerRotation);

            // Without Internal, the count, angles, pitch and z-shift values are not saved. A later
            // load then leaves those members of the target object unchanged.
            if (Internal)
            {
                // A count of zero or less is corrected to 1 in the object itself. On that same
                // save no ProjectionNumber attribute is written.
                if (NumberOfProjections <= 0)
                {
                    NumberOfProjections = 1;
                }
                else
                {
                    procSpiralTrajectory.Attributes.Append(docParent.CreateAttribute("ProjectionNumber")).Value = XmlConvert.ToString(NumberOfProjections);
                }
                procSpiralTrajectory.Attributes.Append(docParent.CreateAttribute("StartAngle")).Value = XmlConvert.ToString(StartAngle);
                procSpiralTrajectory.Attributes.Append(docParent.CreateAttribute("ScanRange")).Value = XmlConvert.ToString(ScanRange);
                procSpiralTrajectory.Attributes.Append(docParent.CreateAttribute("Pitch")).Value = XmlConvert.ToString(Pitch);
                procSpiralTrajectory.Attributes.Append(docParent.CreateAttribute("ProjPerZShift")).Value = XmlConvert.ToString(ProjPerZShift);
            }
            // The new Trajectory element becomes the last child of PROJECT.
            nodeTrajectory.AppendChild(procSpiralTrajectory);
            nodeParent.AppendChild(nodeTrajectory);
            return;
        }

        /// <summary>
        /// Overwrite the values of the Helix CT with settings from the XLab.xml.
        /// </summary>
        /// <param name="docParent">XLab.xml file</param>
        /// <param name="trajNode">Trajectories node from docParent</param>
        internal void SetTrajectoryNode(XmlDocument docParent, XmlNode trajNode)
        {
            // Same PROJECT precondition as GetHelixNode. If it fails, the user sees a message and
            // nothing is loaded.
            if (!XLabXmlIOController.CheckChildNodes(docParent, "PROJECT"))
            {
                MessageBox.Show("Can't find the Project node!");
                return;
            }
            XmlNode nodeParent = docParent.SelectSingleNode("PROJECT");
            XmlNode nodeTrajectory = null;
            // Child names are compared case-insensitively. If several SpiralTrajectory children
            // exist, the last one wins.
            foreach (XmlNode theNode in trajNode.ChildNodes)
            {
                //extract the Xml Document with the respective trajectory
                if (theNode.Name.ToLower() == "spiraltrajectory")
                {
                    nodeTrajectory = theNode;
                }
            }
            // With no spiral element, the object keeps all its values, including m_dStopPos.
            if (nodeTrajectory == null)
            {
                return;
            }

            try
            {
                // Attribute names are matched case-sensitively. Unknown names fall through to
                // default and are ignored.
                foreach (XmlAttribute theAttribute in nodeTrajectory.Attributes) //overwrite XRayOffice's values
                {
                    switch (theAttribute.Name)
                    {
                        case "RotDirX":
                            {
                                RotationAxisDirX = XmlConvert.ToDouble(theAttribute.Value);
                                break;
                            }
                        case "RotDirY":
                            {
                                RotationAxisDirY = XmlConvert.ToDouble(theAttribute.Value);
                                break;
                            }
                        case "RotDirZ":
                            {
                                RotationAxisDirZ = XmlConvert.ToDouble(theAttribute.Value);
                                break;
                            }
                        case "RotPosX":
                            {
                                RotationAxisPosX = XmlConvert.ToDouble(theAttribute.Value);
                                break;
                            }
                        case "RotPosY":
                            {
                                RotationAxisPosY = XmlConvert.ToDouble(theAttribute.Value);
                                // Keeps the start of the z range in step with the loaded axis Y
                                // position, so a later parameterless CaluculateZShift measures
                                // from here.
                                m_dStartPos = RotationAxisPosY;
                                break;
                            }
                        case "RotPosZ":
                            {
                                RotationAxisPosZ = XmlConvert.ToDouble(theAttribute.Value);
                                break;
                            }
                        case "StartAngle":
                            {
                                StartAngle = XmlConvert.ToDouble(theAttribute.Value);
                                break;
                            }
                        case "ScanRange":
                            {
                                ScanRange = XmlConvert.ToDouble(theAttribute.Value);
                                break;
                            }
                        case "ProjectionNumber":
                            {
                                NumberOfProjections = XmlConvert.ToInt32(theAttribute.Value);
                                break;
                            }
                        case "Pitch":
                            {
                                Pitch = XmlConvert.ToDouble(theAttribute.Value);
                                break;
                            }
                        case "ProjPerZShift":
                            {
                                ProjPerZShift = XmlConvert.ToDouble(theAttribute.Value);
                                break;
                            }
                        case "DistanceFocusDetector":
                            // Earlier version, presumbaly not needed anymore
                            {
                                break;
                            }
                        case "DistanceFocusObject":
                            // Earlier version, presumbaly not needed anymore
                            {
                                break;
                            }
                        case "ReconstructionStartPosition":
                            {
                                ReconstructionStartPosition = XmlConvert.ToDouble(theAttribute.Value);
                                break;
                            }
                        case "ReconstructionEndPosition":
                            {
                                ReconstructionEndPosition = XmlConvert.ToDouble(theAttribute.Value);
                                break;
                            }
                        // Accepts both the short name that GetHelixNode writes and the longer
                        // name.
                        case "ProjNumberPerRotation":
                        case "ProjectionNumberPerRotation":
                            {
                                ProjectionNumberPerRotation = XmlConvert.ToInt32(theAttribute.Value);
                                break;
                            }
                        case "Internal":
                            {
                                Internal = XmlConvert.ToBoolean(theAttribute.Value);
                                break;
                            }
                        case "Name":
                            {
                                Name = theAttribute.Value;
                                break;
                            }
                        default:
                            {
                                break;
                            }
                    }
                }
                // Runs after all attributes are applied, so loaded values take precedence over
                // current ones. For example, Pitch 0.0015, 360 projections and ProjPerZShift 1
                // give 0.0015 × 360 = 0.54. If a value fails to parse, XmlConvert throws and the
                // loop stops. Attributes read before it stay applied, and this line is skipped.
                m_dStopPos = Pitch * (NumberOfProjections / ProjPerZShift);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Stores the given range, then sets Pitch = range / (NumberOfProjections / ProjPerZShift),
        /// rounded to six decimals. For example, start 10 and stop 10.54 with 360 projections and
        /// ProjPerZShift 1 give 0.54 / 360 = 0.0015. Division by zero here is floating-point and
        /// does not throw, so the catch does not handle that case.
        /// </summary>
        public void CaluculateZShift(double dStart, double dStop)
        {
            try
            {
                m_dStopPos = dStop;
                m_dStartPos = dStart;
                double dZ = (dStop - dStart);
                Pitch = Math.Round((dZ / (NumberOfProjections / ProjPerZShift)), 6);

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same formula as the overload above, but uses the stored m_dStartPos and m_dStopPos and
        /// has no exception handler.
        /// </summary>
        internal void CaluculateZShift()
        {
            double dZ = (m_dStopPos - m_dStartPos);
            Pitch = Math.Round((dZ / (NumberOfProjections / ProjPerZShift)), 6);
        }

        /// <summary>
        /// Names the properties the custom grid shows, in the order added. The five advanced
        /// entries are appended only while m_bInternal is true.
        /// </summary>
        [Browsable(false)]
        public PropertyList PublicProperties
        {
            get
            {
                PropertyList list = new PropertyList();
                try
                {
                    list.Add(new Property("TrajectoryType"));
                }
                catch
                {
                }
                list.Add(new Property("RotationAxisDirX"));
                list.Add(new Property("RotationAxisDirY"));
                list.Add(new Property("RotationAxisDirZ"));
                list.Add(new Property("RotationAxisPosX"));
                list.Add(new Property("RotationAxisPosY"));
                list.Add(new Property("RotationAxisPosZ"));
                list.Add(new Property("StartAngle"));
                list.Add(new Property("ReconstructionStartPosition"));
                list.Add(new Property("ReconstructionEndPosition"));
                list.Add(new Property("ProjectionNumberPerRotation"));
                list.Add(new Property("Internal"));
                if (m_bInternal)
                {
                    list.Add(new Property("DistanceFocusDetector"));
                    list.Add(new Property("DistanceFocusObject"));
                    list.Add(new Property("ScanRange"));
                    list.Add(new Property("Pitch"));
                    list.Add(new Property("NumberOfProjections"));
                }
                return list;
            }
        }

        #endregion XML
    }
}
