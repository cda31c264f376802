/*
 * Holds the settings of one isotope radiation source as a single shared instance, exposes them to
 * the property grid, and moves them to and from the project XML. GetInstance creates the instance
 * on first use with defaults from InitAttributes, and Delete drops it so the next call starts
 * fresh. SetXmlNode reads the first IsotopeSource element under a given node. GetSourceNode
 * rewrites PROJECT/Source so it holds one IsotopeSource element, and Energy travels as the Voltage
 * attribute in both directions. PublicProperties names the properties the custom tab shows, and
 * adds the focal spot group only while FocalSpotSim is true.
 */
using System;
using System.ComponentModel;
using System.Xml;


namespace XLabGUI
{
    /// <summary>
    /// Implements ICustomClass so that XLabGUI.PropertyTab shows only the properties listed in
    /// PublicProperties, not every browsable one.
    /// </summary>
    class IsotopeSource : SourceClass, ICustomClass
    {
        /// <summary>
        /// unique pointer of the class
        /// 本资源点类的唯一实例
        /// </summary>
        static private IsotopeSource m_this;
        /// <summary>
        /// target energy of the isotope source, in keV
        /// 设定的等效能量，单位为keV
        /// </summary>
        private double m_dEnergy;
        /// <summary>
        /// Number of photons that impinge on an spherical area of 1cm2
        /// 在球形1立方厘米面积上入射的光子个数
        /// </summary>
        private double m_dPhotons;

        /// <summary>
        /// Defaults to true; it gates the focal spot entries in PublicProperties and is saved as
        /// the FocalSpotSim attribute.
        /// </summary>
        private bool m_bFocalSpotSim;


        /// <summary>
        /// client could not use this contructor.
        /// 客户端不能直接构造本类，可以通过GetInstance静态函数获取指针。
        /// </summary>
        protected IsotopeSource()
            : base()
        {
            // Each construction resets every value to the defaults below, including the focal spot
            // fields inherited from SourceClass.
            this.InitAttributes();
        }

        /// <summary>
        /// Initializes the attributes of this class.
        /// 初始化本资源点的各个属性值。
        /// </summary>
        private void InitAttributes()
        {
            // initialize the name of the source.
            this.Name = "";

            this.m_dEnergy = 0.0;
            this.m_dPhotons = 0.0;

            // Focal spot simulation starts enabled, but with zero sizes, an elliptic shape and no
            // focal spot file.
            this.m_bFocalSpotSim = true;
            this.m_dFocalSpotSizeH = 0;
            this.m_dFocalSpotSizeV = 0;
            this.m_eFocalSpotShape = eFocalSpotShape.elliptic;
            this.m_dFocalSpotSampleDistance = 0;
            this.m_bUseFocalSpotFile = false;

            this.m_dFocalSpotGaussianStdVarianceH = 0.0;
            this.m_dFocalSpotGaussianStdVarianceV = 0.0;
            this.m_dMinFocalSpotWeight = 0.0;
            this.m_iFocalSpotImageSizeV = 0;
            this.m_iFocalSpotImageSizeH = 0;
        }

        /// <summary>
        /// Get the static and unique instance of Source. 
        /// 静态的取得本资源点的唯一的实例。
        /// </summary>
        static public IsotopeSource GetInstance()
        {
            // The instance is built on the first call; later calls return the same object until
            // Delete clears the reference.
            if (m_this == null)
            {
                m_this = new IsotopeSource();
            }
            return m_this;
        }

        /// <summary>
        /// Delete the unique instance of Source. 
        /// 删除本资源点的唯一实例指针。
        /// </summary>
        static public void Delete()
        {
            // Only the static reference is dropped, so callers that still hold the old object keep
            // using it; the next GetInstance builds a new one with default values.
            m_this = null;
        }

        /// <summary>
        /// attributes: m_dEnergy
        /// </summary>
        [Browsable(true)]
        [Description("Energy of the radiation in keV.")]
        [Category("Options")]
        public double Energy
        {
            set
            {
                // There is no range check, so any value is stored; the value is written to and
                // read from XML under the attribute name Voltage.
                this.m_dEnergy = value;

            }
            get
            {
                return this.m_dEnergy;
            }
        }

        [Category("Options")]
        [DisplayName("Number of Photons")]
        [Description("The number of photons that impinge on an spherical area of 1 cm.")]
        [Browsable(true)]
        public double Photons
        {
            set
            {
                // A value of 0 is left out of the saved XML, so reloading such a file keeps
                // whatever Photons value the instance already holds.
                this.m_dPhotons = value;
            }
            get
            {
                return this.m_dPhotons;
            }
        }

        [Description("Simulate a focal spot")]
        [Category("Options")]
        [Browsable(true)]
        [DisplayName("Focal spot simulation")]
        public bool FocalSpotSim
        {
            set
            {
                m_bFocalSpotSim = value;
            }
            get
            {
                return m_bFocalSpotSim;
            }
        }

        #region Inherited from SourceClass
        public override void SetXmlNode(System.Xml.XmlNode nodeSource)
        {
            // Returning here leaves every current value unchanged; the same happens when no
            // matching child is found below.
            if (!nodeSource.HasChildNodes)
            {
                return;
            }
            System.Xml.XmlNode nodeCurrent = null;
            foreach (System.Xml.XmlNode node in nodeSource)
            {
                // Only the first child named after eSourceType.IsotopeSource is used; any later
                // ones are ignored.
                if (node.Name == eSourceType.IsotopeSource.ToString())
                {
                    nodeCurrent = node; break;
                }
            }
            if (nodeCurrent == null)
            {
                return;
            }

            System.Xml.XmlAttribute attr;
            // Attributes with unknown names are skipped, and their order in the file does not
            // matter because each one sets a different property.
            for (int i = 0; i < nodeCurrent.Attributes.Count; i++)
            {
                attr = nodeCurrent.Attributes[i];
                if (attr.Name == "Name")
                {
                    this.Name = attr.Value;
                }
                else if (attr.Name == "Voltage")
                {
                    // XmlConvert expects invariant XML number syntax such as 1.5; a value that
                    // fails to parse is swallowed and the previous Energy stays.
                    try
                    {
                        Energy = System.Xml.XmlConvert.ToDouble(attr.Value);
                    }
                    catch (Exception)
                    {
                    }
                }
                else if (attr.Name == "NumberOfPhotons")
                {
                    try
                    {
                        Photons = System.Xml.XmlConvert.ToDouble(attr.Value);
                    }
                    catch (Exception)
                    {
                    }
                }
                else if (attr.Name == "TranslX")
                {
                    try
                    {
                        this.TranslXDir = System.Xml.XmlConvert.ToDouble(attr.Value);
                    }
                    catch (Exception)
                    {
                    }
                }
                else if (attr.Name == "TranslY")
                {
                    try
                    {
                        this.TranslYDir = System.Xml.XmlConvert.ToDouble(attr.Value);
                    }
                    catch (Exception)
                    {
                    }
                }
                else if (attr.Name == "TranslZ")
                {
                    try
                    {
                        this.TranslZDir = System.Xml.XmlConvert.ToDouble(attr.Value);
                    }
                    catch (Exception)
                    {
                    }
                }
                else if (attr.Name == "ScalingFactor")
                {
                    try
                    {
                        ScalingFactor = XmlConvert.ToDouble(attr.Value);
                    }
                    catch (Exception) { }
                }
                else if (attr.Name == "FocalSpotSim")
                {
                    try
                    {
                        // XmlConvert.ToBoolean accepts true, false, 1 and 0; any other value is
                        // ignored, as with the numeric attributes.
                        FocalSpotSim = XmlConvert.ToBoolean(attr.Value);
                    }
                    catch (Exception) { }
                }
            }
            if (!nodeCurrent.HasChildNodes)
            {
                return;
            }
            // Child elements are matched by name: the focal spot element goes to the base class,
            // filter elements go to Source.SetFilterNode, and all others are ignored.
            foreach (System.Xml.XmlNode node in nodeCurrent.ChildNodes)
            {
                if (node.Name == "FocalSpotSimulation")
                {
                    base.SetFocalNode(node);
                }

                if (node.Name == "SimpleFilter" || node.Name == "Filter")
                {
                    Source.SetFilterNode(node);
                }
            }
        }

        public void GetSourceNode(System.Xml.XmlDocument docParent)
        {
            // Returns without writing anything when the PROJECT check fails.
            if (!XLabXmlIOController.CheckChildNodes(docParent, "PROJECT"))
            {
                return;
            }
            System.Xml.XmlNode nodeProject = docParent.SelectSingleNode("PROJECT");
            System.Xml.XmlNode nodePSource = null;
            if (XLabXmlIOController.CheckChildNodes(nodeProject, "Source"))
            {
                nodePSource = docParent.SelectSingleNode("PROJECT/Source");
                // RemoveAll clears the existing Source element's attributes and children, so the
                // isotope element appended at the end becomes its only content.
                nodePSource.RemoveAll();
            }
            else
            {
                nodePSource = docParent.CreateElement("Source");
                nodeProject.AppendChild(nodePSource);
            }
            System.Xml.XmlNode node = docParent.CreateElement("IsotopeSource");

            // The name is written whenever it is not empty, including a name made only of spaces,
            // because the first test alone already passes.
            if (this.Name != "" || this.Name.Trim().Length != 0)
            {
                node.Attributes.Append(docParent.CreateAttribute("Name")).Value = this.Name;
            }
            node.Attributes.Append(docParent.CreateAttribute("Voltage")).Value = XmlConvert.ToString(Energy);
            if (Photons != 0)
            {
                node.Attributes.Append(docParent.CreateAttribute("NumberOfPhotons")).Value = XmlConvert.ToString(Photons);
            }
            // TranslX is left out when it equals -100 and TranslY when it equals 0, while TranslZ,
            // FocalSpotSim and ScalingFactor are always written; on reload, an omitted value keeps
            // the instance's current one.
            if (this.TranslXDir != -100)
            {
                node.Attributes.Append(docParent.CreateAttribute("TranslX")).Value = XmlConvert.ToString(this.TranslXDir);
            }
            if (this.TranslYDir != 0)
            {
                node.Attributes.Append(docParent.CreateAttribute("TranslY")).Value = XmlConvert.ToString(this.TranslYDir);
            }
            node.Attributes.Append(docParent.CreateAttribute("TranslZ")).Value = XmlConvert.ToString(this.TranslZDir);
            node.Attributes.Append(docParent.CreateAttribute("FocalSpotSim")).Value = XmlConvert.ToString(this.FocalSpotSim);
            node.Attributes.Append(docParent.CreateAttribute("ScalingFactor")).Value = XmlConvert.ToString(this.ScalingFactor);

            // The focal spot and filter nodes are added as children of the isotope element before
            // that element is attached to Source.
            base.GetFocalNode(docParent, node);
            Source.GetFilterNodes(docParent, node);
            nodePSource.AppendChild(node);
        }

        #endregion Inherited from SourceClass

        #region ICustomClass Members

        public PropertyList PublicProperties
        {
            get
            {
                // A new list is built on each read, so its contents follow the current
                // FocalSpotSim value; every name must match a real property, because PropertyTab
                // looks each one up.
                PropertyList list = new PropertyList();
                list.Add(new Property("Energy"));
                list.Add(new Property("TranslXDir"));
                list.Add(new Property("TranslYDir"));
                list.Add(new Property("TranslZDir"));
                list.Add(new Property("ScalingFactor"));
                list.Add(new Property("FocalSpotSim"));
                // Because PropertyGrid refreshes after each edit, toggling FocalSpotSim shows or
                // hides these nine entries once the grid re-reads the list.
                if (FocalSpotSim)
                {
                    list.Add(new Property("FocalSpotSizeH"));
                    list.Add(new Property("FocalSpotSizeV"));
                    list.Add(new Property("FocalSpotShape"));
                    list.Add(new Property("FocalSpotGaussianStdVarianceH"));
                    list.Add(new Property("FocalSpotGaussianStdVarianceV"));
                    list.Add(new Property("FocalSpotSampleDistance"));
                    list.Add(new Property("FocalSpotPath"));
                    list.Add(new Property("WeightPower"));
                    list.Add(new Property("MinFocalSpotWeight"));
                }
                return list;
            }
        }


        #endregion
    }
}
