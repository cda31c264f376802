/*
 * Holds the settings of a file-based X-ray source, shows them in a property grid, and moves them
 * to and from a project XML document. One shared instance is created on the first GetInstance call
 * and dropped by Delete. GetSourceNode replaces whatever PROJECT/Source holds with a single
 * CustomSource element carrying attributes plus focal spot and filter children. SetXmlNode reads
 * that element back one attribute at a time and then hands its children to the focal and filter
 * readers. PublicProperties names the properties to expose, adding the focal spot ones only while
 * FocalSpotSim is true.
 */
#region Namespaces

using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Xml;

#endregion

namespace XLabGUI
{
    ///<summary>
    /// Class that provides the custom source data.
    ///<para>It is a Singleton</para>
    ///</summary>
    internal class CustomSource : SourceClass, ICustomClass
    {
        #region Variables

        /// <summary>
        /// Shared instance handed out by GetInstance; it is null before the first call and again
        /// after Delete.
        /// </summary>
        static CustomSource m_this;
        string m_strFile;
        /// <summary>
        /// ResetAttributes sets this to -1, and GetSourceNode writes whatever value it holds.
        /// </summary>
        double m_dNumberOfPhotons;
        bool m_bFocalSpotSim;
        #endregion
                
        #region Constructor

        protected CustomSource()
        {
            // Calling the reset here means a new instance starts with the same values that
            // ResetAttributes restores later.
            ResetAttributes();
        }
        #endregion

        #region Methods

        public override void ResetAttributes()
        {
            // The base reset runs first, so the assignments below win for any member that both of
            // them set.
            base.ResetAttributes();

            Name = "";
            m_strFile = string.Empty;
            NumberOfPhotons = -1;
            ScalingFactor = 1;

            m_bFocalSpotSim = false;
        }

        /// <summary>
        /// The instance is created lazily, so its attributes are reset only on the first call or on
        /// the first call after Delete.
        /// </summary>
        public static CustomSource GetInstance()
        {
            if (m_this == null)
            {
                m_this = new CustomSource();
            }
            return m_this;
        }

        /// <summary>
        /// Only the static reference is cleared; anyone still holding the old instance keeps using
        /// it, and the next GetInstance builds a fresh one.
        /// </summary>
        public static void Delete()
        {
            m_this = null;
        }
        #endregion

        #region Properties

        [DisplayName("Number of photons")]
        [Category("Options")]
        [Browsable(true)]
        [Description("Number of photons")]
        public double NumberOfPhotons
        {
            get { return m_dNumberOfPhotons; }
            set { m_dNumberOfPhotons = value; }
        }

        [Category("Options")]
        [DisplayName("Focal spot simulation")]
        [Description("Focal spot simulation")]
        [Browsable(true)]
        public bool FocalSpotSim
        {
            get { return m_bFocalSpotSim; }
            set { m_bFocalSpotSim = value; }
        }



        /// <summary>
        /// FileNameEditor lets the property grid pick the path through a file dialog instead of
        /// typing it.
        /// </summary>
        [Description("Path to the file that contains the energy-intensity data for the custom source.")]
        [Category("Options")]
        [Browsable(true)]
        [Editor(typeof(FileNameEditor), typeof(UITypeEditor))]
        [DisplayName("File")]
        public string FileName
        {
            get { return m_strFile; }
            set { m_strFile = value; }
        }

        #endregion

        #region Source XML Methods

        /// <summary>
        /// Sets all class attributes to the values in the DOM Document.
        /// </summary>
        /// <param name="doc">XML DOM Document</param>
        public void GetSourceNode(XmlDocument doc)
        {
            // Without a PROJECT node the document is left untouched and nothing is written.
            if (!XLabXmlIOController.CheckChildNodes(doc, "PROJECT"))
            {
                return;
            }

            XmlNode projectNode = doc.SelectSingleNode("PROJECT");
            XmlNode sourceNode = null;
            // RemoveAll clears both the children and the attributes of an existing Source node, so
            // it ends up holding only the element built below; otherwise a new Source node is
            // created under PROJECT.
            if (XLabXmlIOController.CheckChildNodes(projectNode, "Source"))
            {
                sourceNode = doc.SelectSingleNode("PROJECT/Source");
                sourceNode.RemoveAll();
            }
            else
            {
                sourceNode = doc.CreateElement("Source");
                projectNode.AppendChild(sourceNode);
            }
            XmlNode customNode = doc.CreateElement("CustomSource");
            // An empty Name is not written, and SetXmlNode then leaves Name as it was when the
            // file is read back.
            if (Name != "")
            {
                customNode.Attributes.Append(doc.CreateAttribute("Name")).Value = Name;
            }

            // XmlConvert writes culture-independent text, for example 1.5 as "1.5" and true as
            // "true", which matches the XmlConvert parsing in SetXmlNode.
            customNode.Attributes.Append(doc.CreateAttribute("TranslX")).Value = XmlConvert.ToString(TranslXDir);
            customNode.Attributes.Append(doc.CreateAttribute("TranslY")).Value = XmlConvert.ToString(TranslYDir);
            customNode.Attributes.Append(doc.CreateAttribute("TranslZ")).Value = XmlConvert.ToString(TranslZDir);
            customNode.Attributes.Append(doc.CreateAttribute("File")).Value = FileName;
            customNode.Attributes.Append(doc.CreateAttribute("FocalSpotSim")).Value = XmlConvert.ToString(FocalSpotSim);
            customNode.Attributes.Append(doc.CreateAttribute("NumberOfPhotons")).Value = XmlConvert.ToString(NumberOfPhotons);
            customNode.Attributes.Append(doc.CreateAttribute("ScalingFactor")).Value = XmlConvert.ToString(ScalingFactor);

            // Focal spot and filter children are added to customNode before it is attached to the
            // Source node.
            GetFocalNode(doc, customNode);
            Source.GetFilterNodes(doc, customNode);

            sourceNode.AppendChild(customNode);
        }

        public override void SetXmlNode(XmlNode node)
        {
            // The node given here is the parent that holds the source element, not the element
            // itself.
            if (!node.HasChildNodes)
            {
                return;
            }
            XmlNode customNode = null;
            foreach (XmlNode child in node)
            {
                // This matches the element named after the enum value, which is the "CustomSource"
                // that GetSourceNode writes, or the older name "CustomerSource".
                if (child.Name == eSourceType.CustomSource.ToString() || child.Name == "CustomerSource")
                {
                    customNode = child;
                    break;
                }
            }
            if (customNode == null)
            {
                return;
            }
            // Each attribute is parsed inside its own try block, so a malformed value leaves only
            // that property unchanged and the remaining attributes are still read; unknown
            // attribute names are ignored.
            foreach( XmlAttribute att in customNode.Attributes)
            {
                try
                {
                    switch (att.Name)
                    {
                        case "Name":
                            Name = att.Value;
                            break;
                        case "File":
                            FileName = att.Value;
                            break;
                        case "NumberOfPhotons": 
                            NumberOfPhotons = XmlConvert.ToDouble(att.Value);
                            break;
                        case "TranslX":
                            TranslXDir = XmlConvert.ToDouble(att.Value);
                            break;
                        case "TranslY":
                            TranslYDir = XmlConvert.ToDouble(att.Value);
                            break;
                        case "TranslZ":
                            TranslZDir = XmlConvert.ToDouble(att.Value);
                            break;
                        case "FocalSpotSim":
                            FocalSpotSim = XmlConvert.ToBoolean(att.Value);
                            break;
                        case "FocalSpotPath":
                            FocalSpotPath = att.Value;
                            break;
                        case "ScalingFactor":
                            ScalingFactor = XmlConvert.ToDouble(att.Value);
                            break;
                    }
                }
                catch
                {

                }
            }

            #region Subnodes
            // SimpleFilter and Filter children go to the filter reader, FocalSpotSimulation goes
            // to the focal spot reader, and any other child is skipped.
            if (customNode.HasChildNodes)
            {
                foreach (XmlNode child in customNode.ChildNodes)
                {
                    if (child.Name == "SimpleFilter" || child.Name=="Filter")
                    {
                        Source.SetFilterNode(child);
                    }
                    else if (child.Name == "FocalSpotSimulation")
                    {
                       SetFocalNode(child); 
                    }
                }
            }
            #endregion
        }
        #endregion


        #region X-marvis Methods

        /// <summary>
        /// Gets the public properties of the source. 
        /// </summary>
        /// <seealso cref="ICustomClass"/>
        public PropertyList PublicProperties
        {
            get
            {
                // A new list is built on every get, so it always reflects the current FocalSpotSim
                // value.
                PropertyList list = new PropertyList();
                list.Add(new Property("FileName"));
                list.Add(new Property("TranslXDir"));
                list.Add(new Property("TranslYDir"));
                list.Add(new Property("TranslZDir"));
                list.Add(new Property("ScalingFactor"));
                list.Add(new Property("FocalSpotSim"));
                // With focal spot simulation off the list holds 6 names; with it on, 9 more are
                // added, for 15.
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
