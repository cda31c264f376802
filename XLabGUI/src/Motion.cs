/*
 * Holds the settings of a computed X-ray source and moves them to and from a project XML document.
 * SourceClass keeps the focal spot, position and emission values, and it reads and writes the
 * FocalSpotSimulation element. ComputedSourceClass is a lazily created single instance that adds
 * tube and spectrum options. GetSourceNode writes its whole state under
 * PROJECT/Source/ComputedSource, and SetXmlNode reads it back, passing filter children to Source
 * and the focal spot child to SetFocalNode. The translation fields are static, so all source
 * objects share one position. ProjectSettings is a separate singleton with a static IsProject
 * flag.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Xml;
namespace XLabGUI
{
    #region Source Classes

    /// <summary>
    /// Base Source Class.
    /// </summary>
    abstract class SourceClass
    {
        /// <summary>
        /// Focal spot fields keep 0 or elliptic as their unset state; GetFocalNode leaves an
        /// attribute out whenever its value still equals that default.
        /// </summary>
        protected double m_dFocalSpotSampleDistance;
        protected eFocalSpotShape m_eFocalSpotShape;
        protected double m_dFocalSpotSizeH;
        protected double m_dFocalSpotSizeV;
        protected string m_strName;
        protected uint m_uiWeigthPower;
        protected bool m_bUseFocalSpotFile;
        protected double m_dFocalSpotGaussianStdVarianceH;
        protected double m_dFocalSpotGaussianStdVarianceV;
        protected double m_dMinFocalSpotWeight;
        protected int m_iFocalSpotImageSizeV;
        protected int m_iFocalSpotImageSizeH;
        protected string m_strFocalSpotPath;
        /// <summary>
        /// Backing field of NumberOfPhotons; ResetAttributes sets it to -1.0, and GetSourceNode
        /// writes it out whatever its value.
        /// </summary>
        protected double bz;
        protected double m_dScaling;
        /// <summary>
        /// Static, so the X, Y and Z translation is one value shared by every SourceClass and
        /// ComputedSourceClass object; setting it on one object, or resetting one object, changes
        /// it for all.
        /// </summary>
        protected static double m_dTranslXDir;
        protected static double m_dTranslYDir;
        protected static double m_dTranslZDir;
        protected double m_dRotX;
        protected double m_dRotY;
        protected double m_dRotZ;
        protected static System.Windows.Forms.TreeNode m_MyNode;

        /// <summary>
        /// Each concrete source reads its own settings back from the XML node passed in;
        /// ComputedSourceClass expects the Source element whose child carries its type name.
        /// </summary>
        abstract public void SetXmlNode(System.Xml.XmlNode nodeSource);

        protected SourceClass()
        {
            // This is a virtual call, so for a ComputedSourceClass the override runs here, before
            // the derived constructor body runs.
            ResetAttributes();
        }

        /// <summary>
        /// Resetes all attributes to zero or empty values.
        /// </summary>
        public virtual void ResetAttributes()
        {
            // Puts the object into its default state. GetFocalNode treats these same zero and
            // elliptic values as 'not set' and omits them from the XML.
            m_dFocalSpotSampleDistance = 0;
            m_eFocalSpotShape = eFocalSpotShape.elliptic;
            m_dFocalSpotSizeH = 0;
            m_dFocalSpotSizeV = 0;
            m_strName = "";
            // Scaling starts at 1, not 0, so the spectrum is left unscaled by default.
            m_dScaling = 1;
            m_dTranslXDir = 0;
            m_dTranslYDir = 0;
            // The default position is (0, 0, 70). These fields are static, so the default is
            // restored for every source object at once.
            m_dTranslZDir = 70;
            m_uiWeigthPower = 0;
            m_bUseFocalSpotFile = false;
            m_dFocalSpotGaussianStdVarianceH = 0;
            m_dFocalSpotGaussianStdVarianceV = 0;
            m_dMinFocalSpotWeight = 0;
            m_iFocalSpotImageSizeV = 0;
            m_iFocalSpotImageSizeH = 0;
            m_strFocalSpotPath = "";
            // NumberOfPhotons defaults to -1.0 rather than 0.
            bz = -1.0;
        }

        #region "Focal spot"

        [Description("Sample distance for supersampling focal spot (cm)"), Browsable(true), DisplayName("Sample distance"), System.ComponentModel.Category("Focalspot")]
        public double FocalSpotSampleDistance
        {
            get { return m_dFocalSpotSampleDistance; }
            set { m_dFocalSpotSampleDistance = value; }
        }

        [Description("Horizontal size of the focal spot (cm)"), Browsable(true), DisplayName("Size horizontal"), System.ComponentModel.Category("Focalspot")]
        public double FocalSpotSizeH
        {
            get { return m_dFocalSpotSizeH; }
            set { m_dFocalSpotSizeH = value; }
        }

        [Description("Vertical size of focal the spot (cm)"), Browsable(true), DisplayName("Size vertical"), System.ComponentModel.Category("Focalspot")]
        public double FocalSpotSizeV
        {
            get { return m_dFocalSpotSizeV; }
            set { m_dFocalSpotSizeV = value; }
        }

        /// <summary>
        /// Only elliptic and rectangular are handled in IO: a non-elliptic shape is written by
        /// name, and SetFocalNode maps any text other than the rectangular name back to elliptic.
        /// </summary>
        [Description("Shape of the optical focal spot. Either 'elliptic' or 'rectangular'"), Browsable(true), DisplayName("Shape of focal spot"), System.ComponentModel.Category("Focalspot")]
        public eFocalSpotShape FocalSpotShape
        {
            get { return m_eFocalSpotShape; }
            set { m_eFocalSpotShape = value; }
        }

        [Description("Influences the weighting of the sample points"), Browsable(true), DisplayName("Weight power"), System.ComponentModel.Category("Focalspot")]
        public uint WeightPower
        {
            get { return m_uiWeigthPower; }
            set { m_uiWeigthPower = value; }
        }

        [Description("Horizontal gaussian modelling and weighting of the focal spot"), Browsable(true), DisplayName("Gaussian deviation horizontal"), System.ComponentModel.Category("Focalspot")]
        public double FocalSpotGaussianStdVarianceH
        {
            get { return m_dFocalSpotGaussianStdVarianceH; }
            set { m_dFocalSpotGaussianStdVarianceH = value; }
        }

        [Description("Vertical gaussian modelling and weighting of the focal spot"), Browsable(true), DisplayName("Gaussian deviation vertical"), System.ComponentModel.Category("Focalspot")]
        public double FocalSpotGaussianStdVarianceV
        {
            get { return m_dFocalSpotGaussianStdVarianceV; }
            set { m_dFocalSpotGaussianStdVarianceV = value; }
        }

        [Description("Vertical size of the focal spot image"), Browsable(false), DisplayName("Vertical image size"), System.ComponentModel.Category("Focalspot")]
        public int FocalSpotImageSizeV
        {
            get { return m_iFocalSpotImageSizeV; }
            set { m_iFocalSpotImageSizeV = value; }
        }

        [Description("Horizontal size of the focal spot image"), Browsable(false), DisplayName("Horizontal image size"), System.ComponentModel.Category("Focalspot")]
        public int FocalSpotImageSizeH
        {
            get { return m_iFocalSpotImageSizeH; }
            set { m_iFocalSpotImageSizeH = value; }
        }

        [Description("Minimum intensity value (normalised to 1) from which a focal spot is considered in the calculations."), Browsable(true), DisplayName("Minimum focal spot weight"), System.ComponentModel.Category("Focalspot")]
        public double MinFocalSpotWeight
        {
            get { return m_dMinFocalSpotWeight; }
            set { m_dMinFocalSpotWeight = value; }
        }
        #endregion

        #region IO Functions
        /// <summary>
        /// Rebuilds the FocalSpotSimulation child of sourceNode as a Parameter element that carries
        /// only the focal spot values that differ from their reset defaults. FocalSpotPath is not
        /// written here; GetSourceNode writes it on the source element itself.
        /// </summary>
        protected virtual void GetFocalNode(System.Xml.XmlDocument doc, System.Xml.XmlNode sourceNode)
        {
            // Counts the attributes written, so the element is attached only when it carries at
            // least one value.
            int iValidAttr = 0;
            // Any earlier FocalSpotSimulation child is dropped first, so repeated saves do not
            // pile up duplicates. If every value is now default, the old block is removed and
            // nothing takes its place.
            if (XLabXmlIOController.CheckChildNodes(sourceNode, "FocalSpotSimulation"))
                sourceNode.RemoveChild(sourceNode.SelectSingleNode("FocalSpotSimulation"));
            // The nodes are created from doc. sourceNode must belong to the same document, or
            // AppendChild at the end would reject them.
            System.Xml.XmlNode node = doc.CreateElement("FocalSpotSimulation"); //Node Focalspot
            System.Xml.XmlNode FSnode = doc.CreateElement("Parameter");
            node.AppendChild(FSnode);
            // XmlConvert writes numbers in culture-invariant form, so a size of 0.05 is stored as
            // "0.05" whatever the UI locale. SetFocalNode reads it back with the matching
            // XmlConvert call.
            if (FocalSpotSampleDistance != 0)
            {
                XmlAttribute attr = FSnode.Attributes.Append(doc.CreateAttribute("FocalSpotSampleDistance"));
                attr.Value = XmlConvert.ToString(FocalSpotSampleDistance);
                iValidAttr++;
            }
            if (FocalSpotSizeH != 0)
            {
                XmlAttribute attr = FSnode.Attributes.Append(doc.CreateAttribute("FocalSpotSizeH"));
                attr.Value = XmlConvert.ToString(FocalSpotSizeH);
                iValidAttr++;
            }
            if (FocalSpotSizeV != 0)
            {
                XmlAttribute attr = FSnode.Attributes.Append(doc.CreateAttribute("FocalSpotSizeV"));
                attr.Value = XmlConvert.ToString(FocalSpotSizeV);
                iValidAttr++;
            }
            if (WeightPower != 0)
            {
                XmlAttribute attr = FSnode.Attributes.Append(doc.CreateAttribute("WeightPower"));
                attr.Value = XmlConvert.ToString(WeightPower);
                iValidAttr++;
            }
            // The shape is stored by its enum name and only when it is not elliptic. For example,
            // rectangular writes FocalSpotShape="rectangular".
            if (FocalSpotShape != eFocalSpotShape.elliptic)
            {
                XmlAttribute attr = FSnode.Attributes.Append(doc.CreateAttribute("FocalSpotShape"));
                attr.Value = FocalSpotShape.ToString();
                iValidAttr++;
            }
            if (FocalSpotGaussianStdVarianceH != 0)
            {
                XmlAttribute attr = FSnode.Attributes.Append(doc.CreateAttribute("GaussianDevH"));
                attr.Value = XmlConvert.ToString(FocalSpotGaussianStdVarianceH);
                iValidAttr++;
            }
            if (FocalSpotGaussianStdVarianceV != 0)
            {
                XmlAttribute attr = FSnode.Attributes.Append(doc.CreateAttribute("GaussianDevV"));
                attr.Value = XmlConvert.ToString(FocalSpotGaussianStdVarianceV);
                iValidAttr++;
            }
            // The flag is written only when true, as "true"; a missing attribute means false after
            // a reset.
            if (UseFocalSpotFile)
            {
                XmlAttribute attr = FSnode.Attributes.Append(doc.CreateAttribute("UseFocalSpotFile"));
                attr.Value = XmlConvert.ToString(UseFocalSpotFile);
                iValidAttr++;
            }
            if (MinFocalSpotWeight != 0)
            {
                XmlAttribute attr = FSnode.Attributes.Append(doc.CreateAttribute("MinFocalSpotWeight"));
                attr.Value = XmlConvert.ToString(MinFocalSpotWeight);
                iValidAttr++;
            }
            if (FocalSpotImageSizeH != 0)
            {
                XmlAttribute attr = FSnode.Attributes.Append(doc.CreateAttribute("FocalSpotImageSizeH"));
                attr.Value = XmlConvert.ToString(FocalSpotImageSizeH);
                iValidAttr++;
            }
            if (FocalSpotImageSizeV != 0)
            {
                XmlAttribute attr = FSnode.Attributes.Append(doc.CreateAttribute("FocalSpotImageSizeV"));
                attr.Value = XmlConvert.ToString(FocalSpotImageSizeV);
                iValidAttr++;
            }
            // With all values at default (iValidAttr == 0) the new element is discarded, so the
            // saved source carries no focal spot block.
            if (iValidAttr > 0)
                sourceNode.AppendChild(node);
        }

        /// <summary>
        /// Reads focal spot values from the Parameter children of a FocalSpotSimulation element.
        /// Attributes that are missing keep their current values, because nothing is reset first.
        /// </summary>
        protected virtual void SetFocalNode(System.Xml.XmlNode node)
        {
            // An element with no children has no Parameter block, so the current values stay
            // unchanged.
            if (!node.HasChildNodes)
                return;
            foreach (System.Xml.XmlNode cNode in node.ChildNodes)
            {
                // Only Parameter children are read. If there are several, later ones overwrite
                // values set by earlier ones.
                if (cNode.Name != "Parameter")
                    continue;
                foreach (System.Xml.XmlAttribute attr in cNode.Attributes)
                {
                    // Each attribute is parsed on its own. A value that fails to convert, such as
                    // WeightPower="-1" for a uint, is skipped and the other attributes are still
                    // read. Unknown attribute names fall through the switch.
                    try
                    {
                        switch (attr.Name)
                        {
                            case "FocalSpotSampleDistance": this.FocalSpotSampleDistance = XmlConvert.ToDouble(attr.Value); break;
                            case "FocalSpotSizeH": this.FocalSpotSizeH = XmlConvert.ToDouble(attr.Value); break;
                            case "FocalSpotSizeV": this.FocalSpotSizeV = XmlConvert.ToDouble(attr.Value); break;
                            case "WeightPower": this.WeightPower = XmlConvert.ToUInt32(attr.Value); break;
                            // The field is assigned directly rather than through the property. Any
                            // text other than the rectangular enum name, including a misspelling,
                            // gives elliptic.
                            case "FocalSpotShape": this.m_eFocalSpotShape = attr.Value == eFocalSpotShape.rectangular.ToString() ? eFocalSpotShape.rectangular : eFocalSpotShape.elliptic;
                                break;
                            case "GaussianDevH": this.FocalSpotGaussianStdVarianceH = XmlConvert.ToDouble(attr.Value); break;
                            case "GaussianDevV": this.FocalSpotGaussianStdVarianceV = XmlConvert.ToDouble(attr.Value); break;
                            case "UseFocalSpotFile": this.UseFocalSpotFile = XmlConvert.ToBoolean(attr.Value); break;
                            case "MinFocalSpotWeight": this.MinFocalSpotWeight = XmlConvert.ToDouble(attr.Value); break;
                            case "FocalSpotImageSizeH": this.FocalSpotImageSizeH = XmlConvert.ToInt32(attr.Value); break;
                            case "FocalSpotImageSizeV": this.FocalSpotImageSizeV = XmlConvert.ToInt32(attr.Value); break;
                        }
                    }
                    catch { }
                }
            }
        }
        #endregion

        #region Source Name
        /// <summary>
        /// Name of Source.
        /// </summary>
        [Description("Source name"), Browsable(false), System.ComponentModel.Category("Name")]
        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }
        #endregion

        #region Image Properties
        /// <summary>
        /// Saved and loaded through the FocalSpotSimulation block; the path it refers to is stored
        /// separately on the source element.
        /// </summary>
        [Description("Use a focal spot image from a file."), Browsable(false), DisplayName("Focal spot image"), System.ComponentModel.Category("Focalspot")]
        public bool UseFocalSpotFile
        {
            get { return m_bUseFocalSpotFile; }
            set { m_bUseFocalSpotFile = value; }
        }

        [Description("Path and filename of the focal spot image"),
Browsable(true), DisplayName("Image path"), System.ComponentModel.Category("Focalspot"),
Editor(typeof(System.Windows.Forms.Design.FileNameEditor), typeof(System.Drawing.Design.UITypeEditor)
)]
        public string FocalSpotPath
        {
            get { return m_strFocalSpotPath; }
            set { m_strFocalSpotPath = value; }
        }
        #endregion

        #region Source Geometry
        /// <summary>
        /// Translation in the x-direction.
        /// </summary>
        [Description("Translation in x-direction"), DisplayName("Translation X"), System.ComponentModel.Category("Position"), Browsable(true)]
        public double TranslXDir
        {
            get { return m_dTranslXDir; }
            // The value is rounded to three decimals before it is stored, for example 12.34567
            // becomes 12.346. Values loaded from XML go through the same rounding. Math.Round with
            // no mode rounds exact midpoints to even.
            set { m_dTranslXDir = Math.Round(value, 3); }
        }

        /// <summary>
        /// Translation in the y-direction.
        /// </summary>
        [Description("Translation in y-direction"), Browsable(true), DisplayName("Translation Y"), System.ComponentModel.Category("Position")]
        public double TranslYDir
        {
            get { return m_dTranslYDir; }
            set { m_dTranslYDir = Math.Round(value, 3); }
        }

        /// <summary>
        /// Translation in the z-direction.
        /// </summary>
        [Browsable(true), Description("Translation in z-direction"), DisplayName("Translation Z"), System.ComponentModel.Category("Position")]
        public double TranslZDir
        {
            get { return m_dTranslZDir; }
            set { m_dTranslZDir = Math.Round(value, 3); }
        }

        /// <summary>
        /// Rotation around x-axis.
        /// </summary>
        [Description("Rotation around x-axis"), Browsable(false), DisplayName("Rotation X"), System.ComponentModel.Category("Rotation")]
        public double RotX
        {
            get { return m_dRotX; }
            set { m_dRotX = value; }
        }

        /// <summary>
        /// Rotation around y-axis.
        /// </summary>
        [Browsable(false), Description("Rotation around y-axis"), DisplayName("Rotation Y"), System.ComponentModel.Category("Rotation")]
        public double RotY
        {
            get { return m_dRotY; }
            set { m_dRotY = value; }
        }

        /// <summary>
        /// Rotation around z-axis.
        /// </summary>
        [Browsable(false), Description("Rotation around z-axis"), DisplayName("Rotation Z"), System.ComponentModel.Category("Rotation")]
        public double RotZ
        {
            get { return m_dRotZ; }
            set { m_dRotZ = value; }
        }
        #endregion

        #region Emission Parameter
        /// <summary>
        /// Number of photons, emitted by the X-ray source.
        /// </summary>
        [Description("Number of emitted photons"), Browsable(false), DisplayName("Number of photons"), System.ComponentModel.Category("Options")]
        public double NumberOfPhotons
        {
            // Backed by the field named bz; see ResetAttributes for its default.
            get { return bz; }
            set { bz = value; }
        }

        [Description("Factor for scaling the source spectrum"), Browsable(true), DisplayName("Scaling factor"), System.ComponentModel.Category("Options")]
        public double ScalingFactor
        {
            get { return m_dScaling; }
            set { m_dScaling = value; }
        }
        #endregion
    }

    /// <summary>
    /// Computed Source Class, infrits from SourClass.
    /// </summary>
    class ComputedSourceClass : SourceClass, ICustomClass
    {
        #region Fields
        /// <summary>
        /// The single instance that GetInstance hands out; Delete clears it.
        /// </summary>
        static ComputedSourceClass m_this;
        /// <summary>
        /// Static flag that mirrors the last value assigned through FocalSpotSim, on any instance.
        /// </summary>
        static bool m_bShow;
        double m_dVoltage, m_dCurrent;
        double m_dTargetAngle;
        double m_dTungstenRheniumRatio;
        double m_dRippleKV;
        bool m_bAddBremsstrahlung, m_bAddChracteristic, m_bUseEPDL, m_bInherentPrefilter, m_bFocalSpotSim;
        #endregion

        /// <summary>
        /// Protected, so callers obtain the object through GetInstance. ResetAttributes has already
        /// run once from the base constructor, and this call runs it again with the same result.
        /// </summary>
        protected ComputedSourceClass()
        {
            ResetAttributes();
        }

        /// <summary>
        /// Resetes the Read/Write attributes to zero or empty values.
        /// </summary>
        public override void ResetAttributes()
        {
            // The base reset runs first, so the shared focal spot and position defaults are in
            // place before the tube defaults below.
            base.ResetAttributes();
            this.Name = "";
            // Default tube: 225 kV, 1 mA, target angle 1, tungsten-to-rhenium ratio 9, no ripple.
            // Bremsstrahlung, characteristic radiation and EPDL are on; focal spot simulation and
            // the inherent prefilter are off.
            m_dVoltage = 225;
            m_dCurrent = 1;
            m_dTargetAngle = 1;
            m_dTungstenRheniumRatio = 9;
            m_dRippleKV = 0;
            m_bFocalSpotSim = false;
            m_bAddBremsstrahlung = true;
            m_bAddChracteristic = true;
            m_bUseEPDL = true;
            m_bInherentPrefilter = false;
        }


        /// <summary>
        /// Singleton design pattern.
        /// </summary>
        /// <returns>Returns the unique instance of this.</returns>
        public static ComputedSourceClass GetInstance()
        {
            // The instance is created lazily on the first call; later calls return the same
            // object.
            if (m_this == null)
            {
                m_this = new ComputedSourceClass();
            }
            return m_this;
        }

        /// <summary>
        /// After Delete, the next GetInstance builds a fresh object. Its reset also puts the shared
        /// static translation back to (0, 0, 70).
        /// </summary>
        public static void Delete()
        {
            m_this = null;
        }
        #region Accessors

        #region Power Settings
        /// <summary>
        /// Voltage in kV.
        /// </summary>
        [Description("Voltage in kV"), Browsable(true), System.ComponentModel.Category("Power settings")]
        public double Voltage
        {
            get { return m_dVoltage; }
            set { m_dVoltage = value; }
        }

        /// <summary>
        /// Current in mA.
        /// </summary>
        [Description("Current in mA"), Browsable(true), System.ComponentModel.Category("Power settings")]
        public double Current
        {
            get { return m_dCurrent; }
            set { m_dCurrent = value; }
        }
        #endregion

        #region Options
        /// <summary>
        /// Adds bremsstrahlung to X-ray spectrum, when true.
        /// </summary>
        [Description("Adds bremsstrahlung to X-ray spectrum, if true"), DisplayName("Bremsstrahlung"), System.ComponentModel.Category("Options"), Browsable(true)]
        public bool AddBremsstrahlung
        {
            get { return m_bAddBremsstrahlung; }
            set { m_bAddBremsstrahlung = value; }
        }

        /// <summary>
        /// The angle between the reflexion target's (anode's) surface and the central x-ray beam (Rad).
        /// </summary>
        [Description("The angle between the reflexion target's (anode's) surface and the central x-ray beam (restricted between 1 and 89) in Rad"), DisplayName("Target Angle"), System.ComponentModel.Category("Options"), Browsable(true)]
        public double TargetAngle
        {
            get { return m_dTargetAngle; }
            set { m_dTargetAngle = value; }
        }


        /// <summary>
        /// Ratio of tungsten and rhenium in the target.
        /// </summary>
        [Description("Ratio of the masses of tungsten and rhenium in the target"), Browsable(true), DisplayName("Ratio: Tungsten to Rhenium"), System.ComponentModel.Category("Options")]
        public double TungstenRheniumRatio
        {
            get { return m_dTungstenRheniumRatio; }
            set { m_dTungstenRheniumRatio = value; }
        }

        [Description("Adds characteristic radiation to the spectrum, if true."), Browsable(true), DisplayName("Characteristic radiation"), System.ComponentModel.Category("Options")]
        public bool AddChracteristic
        {
            get { return m_bAddChracteristic; }
            set { m_bAddChracteristic = value; }
        }

        [Description("EPDL"), Browsable(true), System.ComponentModel.Category("Options")]
        public bool UseEPDL
        {
            get { return m_bUseEPDL; }
            set { m_bUseEPDL = value; }
        }

        [Description("Simulation of the focal spot."), Browsable(true), DisplayName("Focal spot simulation"), System.ComponentModel.Category("Options")]
        public bool FocalSpotSim
        {
            get { return m_bFocalSpotSim; }
            // Also copies the value into the static m_bShow. PublicProperties reads FocalSpotSim
            // to decide whether the focal spot entries are listed.
            set { m_bFocalSpotSim = value; m_bShow = value; }
        }

        [Browsable(true), DisplayName("Add inherent prefilter"), Description("Approximate inherent absorbtion of the anode material"), System.ComponentModel.Category("Options")]
        public bool AddInherentPrefilter
        {
            get { return m_bInherentPrefilter; }
            set { m_bInherentPrefilter = value; }
        }
        #endregion

        #region "Did not really work out"
        [Description("Modulates variations in the tube voltage (in %)")]
        [Browsable(true), DisplayName("Ripple kV"), System.ComponentModel.Category("Options")]
        public double RippleKV
        {
            get { return m_dRippleKV; }
            set { m_dRippleKV = value; }
        }
        #endregion
        #endregion /*Accessors*/

        #region IO Functions
        /// <summary>
        /// Writes this source into doc as PROJECT/Source/ComputedSource: tube settings, position,
        /// options, focal spot block and filters. The Source element is emptied first, so it then
        /// holds only this source.
        /// </summary>
        public void GetSourceNode(System.Xml.XmlDocument doc)
        {
            // Without the PROJECT child in doc nothing is written and the method returns silently.
            if (!XLabXmlIOController.CheckChildNodes(doc, "PROJECT"))
                return;
            System.Xml.XmlNode projectNode = doc.SelectSingleNode("PROJECT");
            System.Xml.XmlNode sourceNode = null;
            // An existing Source element is reused; otherwise a new one is created under PROJECT.
            if (XLabXmlIOController.CheckChildNodes(projectNode, "Source"))
            {
                sourceNode = doc.SelectSingleNode("PROJECT/Source");
                // RemoveAll clears both the children and the attributes of the old Source element,
                // so nothing from an earlier save survives.
                sourceNode.RemoveAll();
            }
            else
            {
                sourceNode = doc.CreateElement("Source");
                projectNode.AppendChild(sourceNode);
            }
            System.Xml.XmlNode ammoNode = doc.CreateElement("ComputedSource");
            // The Name attribute is omitted when the name is empty. SetXmlNode then leaves the
            // current Name unchanged for that file.
            if (this.Name != "")
            {
                XmlAttribute attr;
                attr = ammoNode.Attributes.Append(doc.CreateAttribute("Name"));
                attr.Value = this.Name;
            }
            XmlAttribute attribute;
            attribute = ammoNode.Attributes.Append(doc.CreateAttribute("Voltage"));
            attribute.Value = XmlConvert.ToString(this.Voltage);
            attribute = ammoNode.Attributes.Append(doc.CreateAttribute("Current"));
            attribute.Value = XmlConvert.ToString(this.Current);
            attribute = ammoNode.Attributes.Append(doc.CreateAttribute("TargetAngle"));
            attribute.Value = XmlConvert.ToString(this.TargetAngle);
            attribute = ammoNode.Attributes.Append(doc.CreateAttribute("TungstenRheniumRatio"));
            attribute.Value = XmlConvert.ToString(this.TungstenRheniumRatio);
            attribute = ammoNode.Attributes.Append(doc.CreateAttribute("AddBremsstrahlung"));
            attribute.Value = XmlConvert.ToString(this.AddBremsstrahlung);
            attribute = ammoNode.Attributes.Append(doc.CreateAttribute("AddCharacteristic"));
            attribute.Value = XmlConvert.ToString(this.AddChracteristic);
            attribute = ammoNode.Attributes.Append(doc.CreateAttribute("UseEPDL"));
            attribute.Value = XmlConvert.ToString(this.UseEPDL);

            attribute = ammoNode.Attributes.Append(doc.CreateAttribute("TranslX"));
            attribute.Value = XmlConvert.ToString(this.TranslXDir);
            attribute = ammoNode.Attributes.Append(doc.CreateAttribute("TranslY"));
            attribute.Value = XmlConvert.ToString(this.TranslYDir);
            attribute = ammoNode.Attributes.Append(doc.CreateAttribute("TranslZ"));
            attribute.Value = XmlConvert.ToString(this.TranslZDir);

            attribute = ammoNode.Attributes.Append(doc.CreateAttribute("FocalSpotSim"));
            attribute.Value = XmlConvert.ToString(this.FocalSpotSim);
            attribute = ammoNode.Attributes.Append(doc.CreateAttribute("AddInherentPrefilter"));
            attribute.Value = XmlConvert.ToString(this.AddInherentPrefilter);

            // FocalSpotPath is written even when empty, unlike the focal spot values, which
            // GetFocalNode skips when they are zero.
            attribute = ammoNode.Attributes.Append(doc.CreateAttribute("FocalSpotPath"));
            attribute.Value = this.FocalSpotPath;

            attribute = ammoNode.Attributes.Append(doc.CreateAttribute("RippleKV"));
            attribute.Value = XmlConvert.ToString(this.RippleKV);
            attribute = ammoNode.Attributes.Append(doc.CreateAttribute("ScalingFactor"));
            attribute.Value = XmlConvert.ToString(this.ScalingFactor);
            attribute = ammoNode.Attributes.Append(doc.CreateAttribute("NumberOfPhotons"));
            attribute.Value = XmlConvert.ToString(this.NumberOfPhotons);

            // The focal spot block goes onto the fresh ComputedSource element; it is present only
            // if some focal spot value differs from its default.
            GetFocalNode(doc, ammoNode); //Focalspot Node
            // Filter elements are added only when Source reports at least one filter; SetXmlNode
            // reads them back as SimpleFilter or Filter children.
            if (Source.FilterListCount() > 0)
            {
                Source.GetFilterNodes(doc, ammoNode);//filters
            }
            // ComputedSource is attached last, after all its attributes and children are built.
            sourceNode.AppendChild(ammoNode);

        }

        /// <summary>
        /// Loads this source from a Source element by finding its ComputedSource child, then
        /// reading its attributes and its filter and focal spot children. Values absent from the
        /// XML keep their current settings, because no reset is done here.
        /// </summary>
        public override void SetXmlNode(System.Xml.XmlNode node)
        {
            if (!node.HasChildNodes)
                return;
            System.Xml.XmlNode myNode = null;
            // The enum name ComputedSource is compared with the element names. Only the first
            // matching child is used, and later ones are ignored.
            foreach (System.Xml.XmlNode myNode1 in node)
            {
                if (myNode1.Name == eSourceType.ComputedSource.ToString())
                {
                    myNode = myNode1;
                    break;
                }
            }
            // If no ComputedSource child exists, nothing is read and the object keeps its state.
            if (myNode == null)
                return;
            // Each attribute is converted on its own inside try/catch. A malformed value, for
            // example Voltage="abc", is skipped and the others still load. Translations pass
            // through the rounding setters.
            foreach (System.Xml.XmlAttribute attr in myNode.Attributes)
            {
                try
                {
                    switch (attr.Name)
                    {
                        case "Name": this.Name = attr.Value; break;
                        case "Voltage": this.Voltage = XmlConvert.ToDouble(attr.Value); break;
                        case "Current": this.Current = XmlConvert.ToDouble(attr.Value); break;
                        case "TargetAngle": this.TargetAngle = XmlConvert.ToDouble(attr.Value); break;
                        case "TungstenRheniumRatio": this.TungstenRheniumRatio = XmlConvert.ToDouble(attr.Value); break;
                        case "AddBremsstrahlung": this.AddBremsstrahlung = XmlConvert.ToBoolean(attr.Value); break;
                        case "AddCharacteristic": this.AddChracteristic = XmlConvert.ToBoolean(attr.Value); break;
                        case "UseEPDL": this.UseEPDL = XmlConvert.ToBoolean(attr.Value); break;
                        case "TranslX": this.TranslXDir = XmlConvert.ToDouble(attr.Value); break;
                        case "TranslY": this.TranslYDir = XmlConvert.ToDouble(attr.Value); break;
                        case "TranslZ": this.TranslZDir = XmlConvert.ToDouble(attr.Value); break;

                        // Setting FocalSpotSim through the property also updates the static
                        // m_bShow.
                        case "FocalSpotSim": this.FocalSpotSim = XmlConvert.ToBoolean(attr.Value); break;
                        case "FocalSpotPath": this.FocalSpotPath = attr.Value; break;
                        case "AddInherentPrefilter": this.AddInherentPrefilter = XmlConvert.ToBoolean(attr.Value); break;
                        case "RippleKV": this.RippleKV = XmlConvert.ToDouble(attr.Value); break;
                        case "NumberOfPhotons": NumberOfPhotons = XmlConvert.ToDouble(attr.Value); break;
                        case "ScalingFactor": this.ScalingFactor = XmlConvert.ToDouble(attr.Value); break;
                    }
                }
                catch { }
            }
            // Children are handled after the attributes. A FocalSpotSimulation child then
            // overrides only the focal spot values it carries.
            if (myNode.HasChildNodes)
            {
                foreach (System.Xml.XmlNode childNode in myNode.ChildNodes)
                {
                    // Both filter element names go to the same Source.SetFilterNode handler.
                    // Children with any other name, apart from FocalSpotSimulation, are ignored.
                    if (childNode.Name == "SimpleFilter" || childNode.Name == "Filter")
                    {
                        Source.SetFilterNode(childNode);
                    }
                    else if (childNode.Name == "FocalSpotSimulation")
                    {
                        SetFocalNode(childNode);
                    }
                }
            }
        }
        #endregion /*IO Functions*/

        #region ICustomClass Members

        /// <summary>
        /// Builds a new list on each read, so the listed names always follow the current
        /// FocalSpotSim value. Each entry is a property name of this class.
        /// </summary>
        public PropertyList PublicProperties
        {
            get
            {
                // The tube, position and option entries are always listed, whatever FocalSpotSim
                // is.
                PropertyList pl = new PropertyList();
                pl.Add(new XLabGUI.Property("Voltage"));
                pl.Add(new XLabGUI.Property("Current"));
                pl.Add(new XLabGUI.Property("TranslXDir"));
                pl.Add(new XLabGUI.Property("TranslYDir"));
                pl.Add(new XLabGUI.Property("TranslZDir"));
                pl.Add(new XLabGUI.Property("ScalingFactor"));
                pl.Add(new XLabGUI.Property("FocalSpotSim"));
                pl.Add(new XLabGUI.Property("RippleKV"));
                pl.Add(new XLabGUI.Property("UseEPDL"));
                pl.Add(new XLabGUI.Property("TargetAngle"));
                pl.Add(new XLabGUI.Property("TungstenRheniumRatio"));
                pl.Add(new XLabGUI.Property("AddBremsstrahlung"));
                pl.Add(new XLabGUI.Property("AddChracteristic"));
                pl.Add(new XLabGUI.Property("AddInherentPrefilter"));
                #region "FocalSpot"
                // The focal spot entries, including FocalSpotPath, WeightPower and
                // MinFocalSpotWeight, are added only when focal spot simulation is on.
                // UseFocalSpotFile and the image sizes are never listed.
                if (FocalSpotSim)
                {
                    pl.Add(new XLabGUI.Property("FocalSpotSizeH"));
                    pl.Add(new XLabGUI.Property("FocalSpotSizeV"));
                    pl.Add(new XLabGUI.Property("FocalSpotShape"));
                    pl.Add(new XLabGUI.Property("FocalSpotGaussianStdVarianceH"));
                    pl.Add(new XLabGUI.Property("FocalSpotGaussianStdVarianceV"));
                    pl.Add(new XLabGUI.Property("FocalSpotSampleDistance"));
                    pl.Add(new XLabGUI.Property("FocalSpotPath"));

                    pl.Add(new XLabGUI.Property("WeightPower"));
                    pl.Add(new XLabGUI.Property("MinFocalSpotWeight"));
                }
                #endregion

                // The list holds 14 names with FocalSpotSim off and 23 with it on.
                return pl;
            }
        }
        #endregion
    }


    #endregion

    /// <summary>
    /// Singleton for project-wide settings; its only public state is the static IsProject flag.
    /// </summary>
    class ProjectSettings
    {
        #region Fields
        static ProjectSettings m_this;
        string m_str;
        /// <summary>
        /// Static, so IsProject can be read and set without calling GetInstance.
        /// </summary>
        static bool m_sbIsProject;
        #endregion

        protected ProjectSettings()
        {
        }

        /// <summary>
        /// Singleton design pattern.
        /// </summary>
        /// <returns>Returns the unique instance of this.</returns>
        public static ProjectSettings GetInstance()
        {
            // The instance is created on the first call and reused afterwards; unlike
            // ComputedSourceClass, there is no Delete to clear it.
            if (m_this == null)
            {
                m_this = new ProjectSettings();
            }
            return m_this;
        }

        #region Properties
        /// <summary>
        /// Reads and writes the static flag directly; it does not depend on any instance.
        /// </summary>
        public static bool IsProject
        {
            get { return m_sbIsProject; }
            set { m_sbIsProject = value; }
        }
        #endregion
    }

}
