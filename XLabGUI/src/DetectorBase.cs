/*
 * Holds a detector's pose, size, pixel grid, afterglow constants, conversion factors and
 * quantum-efficiency object, and exposes them as categorized properties for a property-grid
 * editor. The Width, Height, PixelX and PixelY setters keep the pixel pitch consistent: each one
 * that sees a new value recomputes the pitch from both stored numbers. Afterglow constants move to
 * and from XML through two methods that share attribute names. GetAfterGlowNode builds an
 * unattached Afterglow element, and SetAfterGlowNode reads its constant child back. Loading a
 * quantum efficiency from XML also adds a tagged tree node for the UI.
 */
using System;
using System.ComponentModel;

namespace XLabGUI
{
    public class DetectorBase : ICustomClass, ISupportsQuantumEfficiency
    {
        /// <summary>
        /// Position offsets. Their setters round to three decimals, so once set through the
        /// properties these hold at most three fractional digits.
        /// </summary>
        protected double m_dTranslX;
        protected double m_dTranslY;
        protected double m_dTranslZ;
        /// <summary>
        /// Rotation angles, stored exactly as given with no rounding or range check.
        /// </summary>
        protected double m_dRotX;
        protected double m_dRotY;
        protected double m_dRotZ;
        /// <summary>
        /// Physical size. The pixel pitch fields below are derived from these divided by the pixel
        /// counts.
        /// </summary>
        protected double m_dWidth;
        protected double m_dHeight;
        /// <summary>
        /// Pixel counts. The setters refuse zero, so once set these are nonzero divisors for the
        /// pitch. Before the first set they hold the runtime default of zero.
        /// </summary>
        protected uint m_uiPixelsX;
        protected uint m_uiPixelsY;
        /// <summary>
        /// Pixel pitch. It is recomputed whenever size or pixel count changes, or assigned directly
        /// through PixelSizeH and PixelSizeV.
        /// </summary>
        protected double m_dPixelSizeX;
        protected double m_dPixelSizeY;
        protected string m_strName;
        /// <summary>
        /// Three afterglow time constants and three weights, paired by index. They are read from
        /// and written to the constant child of the Afterglow XML element.
        /// </summary>
        protected double m_dAfterglowTime1;
        protected double m_dAfterglowTime2;
        protected double m_dAfterglowTime3;
        protected double m_dAfterglowWeight1;
        protected double m_dAfterglowWeight2;
        protected double m_dAfterglowWeight3;
        protected double m_dOCF;
        protected double m_dOCE;
        /// <summary>
        /// Copied from the program settings' AxisFactor by Init; nothing else in this class assigns
        /// it.
        /// </summary>
        protected float m_fAxisUnits;
        /// <summary>
        /// Null until one of the SetQuantumEfficiency overloads or the QuantumEfficiency setter
        /// assigns it. DeleteQuantumEfficiency returns it to null.
        /// </summary>
        protected QuantumEfficiency m_objQuantumEfficiency;

        /// <summary>
        /// Public Properties.
        /// </summary>
        public virtual PropertyList PublicProperties
        {
            // Builds a new list on every read that names the twelve pose, size and pixel
            // properties. Afterglow, OCE, OCF and Name are not included. Being virtual, subclasses
            // can return a different set.
            get
            {
                PropertyList pList = new PropertyList();
                pList.Add(new Property("TranslX"));
                pList.Add(new Property("TranslY"));
                pList.Add(new Property("TranslZ"));
                pList.Add(new Property("RotX"));
                pList.Add(new Property("RotY"));
                pList.Add(new Property("RotZ"));
                pList.Add(new Property("Width"));
                pList.Add(new Property("Height"));
                pList.Add(new Property("PixelX"));
                pList.Add(new Property("PixelY"));
                pList.Add(new Property("PixelSizeH"));
                pList.Add(new Property("PixelSizeV"));
                return pList;
            }
        }

        /// <summary>
        /// Initializes the property class.
        /// </summary>
        protected void Init()
        {
            // Needs to run before m_fAxisUnits is read, since no other member here fills it in.
            m_fAxisUnits = ProgramSettings.GetInstance().AxisFactor;
        }


        /// <summary>
        /// Browsable(false) keeps the name out of the property grid, so it is changed only from
        /// code.
        /// </summary>
        [Browsable(false)]
        [Category("Name"), Description("Detector Name")]
        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }

        // Translations

        [Category("Translation")]
        [DisplayName("Translation X")]
        [Browsable(true)]
        [Description("Translation in x-direction")]
        public double TranslX
        {
            get { return m_dTranslX; }
            // Rounds to three decimals before storing, for example 12.34567 becomes 12.346.
            // Midpoints follow Math.Round's default round-to-even rule. TranslY and TranslZ do the
            // same, while the rotation setters store values unrounded.
            set { m_dTranslX = Math.Round(value, 3); }
        }

        [Description("Translation in y-direction"), Category("Translation"), Browsable(true),
         DisplayName("Translation Y")]
        public double TranslY
        {
            get { return m_dTranslY; }
            set { m_dTranslY = Math.Round(value, 3); }
        }

        [DisplayName("Translation Z"), Category("Translation"), Browsable(true), Description("Translation in z-direction")]
        public double TranslZ
        {
            get { return m_dTranslZ; }
            set { m_dTranslZ = Math.Round(value, 3); }
        }

        /// <summary>
        /// The afterglow setters store values as given, with no range check. SetAfterGlowNode
        /// assigns through them, and GetAfterGlowNode reads back through the getters.
        /// </summary>
        [Browsable(true), DisplayName("Afterglow time 1"), Category("Afterglow"),
         Description("Fast time constant for afterglow (szintillator afterglow) (in s)")]
        public double AfterglowTime1
        {
            get { return m_dAfterglowTime1; }
            set { m_dAfterglowTime1 = value; }
        }
        [DisplayName("Afterglow time 2"), Description("Slow time constant for afterglow (capacity of electronics) (in s)"), Category("Afterglow"), Browsable(true)]
        public double AfterglowTime2
        {
            get { return m_dAfterglowTime2; }
            set { m_dAfterglowTime2 = value; }
        }
        [DisplayName("Afterglow time 3"), Description("Slow time constant for afterglow (optional) (in s)"), Category("Afterglow"), Browsable(true)]
        public double AfterglowTime3
        {
            get { return m_dAfterglowTime3; }
            set { m_dAfterglowTime3 = value; }
        }
        [DisplayName("Afterglow weight 1"), Description("Exponential fit factor for afterglow (szintillator afterglow)"), Category("Afterglow"), Browsable(true)]
        public double AfterglowWeight1
        {
            get { return m_dAfterglowWeight1; }
            set { m_dAfterglowWeight1 = value; }
        }
        [Category("Afterglow"), Description("Exponential fit factor for afterglow (capacity of electronics)"), DisplayName("Afterglow weight 2"), Browsable(true)]
        public double AfterglowWeight2
        {
            get { return m_dAfterglowWeight2; }
            set { m_dAfterglowWeight2 = value; }
        }
        [Description("Exponential fit factor for afterglow (optional)"), DisplayName("Afterglow weight 3"), Category("Afterglow"), Browsable(true)]
        public double AfterglowWeight3
        {
            get { return m_dAfterglowWeight3; }
            set { m_dAfterglowWeight3 = value; }
        }

        /// <summary>
        /// OCE and OCF are plain stored factors. No other value in this class is derived from them.
        /// </summary>
        [Description("Efficiency factor of the photo diodes"), Browsable(true),
         Category("Options"), DisplayName("OCE")]
        public double OCE
        {
            get { return m_dOCE; }
            set { m_dOCE = value; }
        }
        [Category("Options"), Description("Efficiency for the conversion of Xray-photons into optical photons (Gadox: 22.4; CsI: 58)"), Browsable(true),
         DisplayName("OCF")]
        public double OCF
        {
            get { return m_dOCF; }
            set { m_dOCF = value; }
        }

        [Description("Rotation around x-axis"), Browsable(true), Category("Rotation"),
         DisplayName("Rotation X")]
        public double RotX
        {
            get { return m_dRotX; }
            set { m_dRotX = value; }
        }

        [DisplayName("Rotation Y"), Description("Rotation around y-axis"), Category("Rotation"), Browsable(true)]
        public double RotY
        {
            get { return m_dRotY; }
            set { m_dRotY = value; }
        }

        [Description("Rotation around z-axis"), Category("Rotation"), DisplayName("Rotation Z"), Browsable(true)]
        public double RotZ
        {
            get { return m_dRotZ; }
            set { m_dRotZ = value; }
        }

        // Dimensions

        [Category("Detector size"), ReadOnly(false),DisplayName("Detector size X"), Browsable(true),
         Description("Detector size in x-direction")]
        public double Width
        {
            get { return m_dWidth; }
            set
            {
                // Only a changed width recomputes the pitch. For example, width 40 with 1024
                // pixels gives 40 / 1024 = 0.0390625. Width and PixelX can be set in either order,
                // because the later setter recomputes from both stored values.
                if (m_dWidth != value)
                {
                    m_dWidth = value;
                    m_dPixelSizeX = m_dWidth / m_uiPixelsX;
                }
            }
        }

        [ReadOnly(false), Category("Detector size"),DisplayName("Detector size Y"), Browsable(true),
         Description("Detector size in y-direction")]
        public double Height
        {
            get { return m_dHeight; }
            set
            {
                // Mirrors Width for the vertical axis, dividing the new height by PixelY.
                if (m_dHeight != value)
                {
                    m_dHeight = value;
                    m_dPixelSizeY = m_dHeight / m_uiPixelsY;
                }
            }
        }

        // Pixel
        [Browsable(true), DisplayName("Pixels horizontal"),
         Description("Number of pixels in x-direction (horizontal)"), Category("Detector size")]
        public uint PixelX
        {
            get { return m_uiPixelsX; }
            set
            {
                // Zero is ignored and the old count is kept, so this setter never leaves a zero
                // divisor behind. An unchanged value also skips the recompute, so a pitch set
                // directly through PixelSizeH survives re-entering the same count.
                if ((m_uiPixelsX != value) && (value > 0))
                {
                    m_uiPixelsX = value;
                    m_dPixelSizeX = m_dWidth / m_uiPixelsX;
                }
            }
        }
        [Browsable(true), Description("Number of pixels in y-direction (vertical)"), Category("Detector size"),
         DisplayName("Pixels vertical")]
        public uint PixelY
        {
            get { return m_uiPixelsY; }
            set
            {
                // Same rule as PixelX: zero, or the count already stored, leaves both count and
                // pitch untouched.
                if ((m_uiPixelsY != value) && (value > 0))
                {
                    m_uiPixelsY = value;
                    m_dPixelSizeY = m_dHeight / m_uiPixelsY;
                }
            }
        }
        /// <summary>
        /// ReadOnly(true) only stops editing in the grid; code can still assign the pitch through
        /// this setter.
        /// </summary>
        [Category("Detector size"), DisplayName("Pixel size X"),
         Browsable(true), ReadOnly(true),
         Description("Distance of pixel midpoints in x-direction (horizontal) in cm")]
        public double PixelSizeH
        {
            get { return m_dPixelSizeX; }
            set
            {
                // Stores the pitch without changing Width or PixelX. The next real change to
                // either of those overwrites this value with their quotient.
                if (m_dPixelSizeX != value)
                {
                    m_dPixelSizeX = value;
                }
            }
        }
        [Browsable(true), ReadOnly(true),
         Description("Distance of pixel midpoints in y-direction (vertical) in cm"), Category("Detector size"),
         DisplayName("Pixel size Y")]
        public double PixelSizeV
        {
            get { return m_dPixelSizeY; }
            set
            {
                // As with PixelSizeH, a later change of Height or PixelY replaces a value stored
                // here.
                if (m_dPixelSizeY != value)
                {
                    m_dPixelSizeY = value;
                }
            }
        }

        /// <summary>
        /// Expects the Afterglow element that GetAfterGlowNode builds. Only its first constant
        /// child is read; if there is none, no constant changes.
        /// </summary>
        protected void SetAfterGlowNode(System.Xml.XmlNode afterglowNode)
        {
            System.Xml.XmlNode nodeafterglow = afterglowNode.SelectSingleNode("constant");
            if (nodeafterglow != null)
            {
                foreach (System.Xml.XmlAttribute attr in nodeafterglow.Attributes)
                {
                    // Names are lowercased and trimmed before comparing. So the AfterglowTime1
                    // spelling that GetAfterGlowNode writes matches, as does any other casing or
                    // surrounding space.
                    if (attr.Name.ToLower().Trim() == "afterglowtime1")
                    {
                        try
                        {
                            // A value XmlConvert cannot parse throws, is swallowed, and leaves the
                            // previous constant in place. continue then moves on to the next
                            // attribute without testing the remaining names.
                            AfterglowTime1 = System.Xml.XmlConvert.ToDouble(attr.Value);
                        }
                        catch (Exception) { }
                        continue;
                    }
                    if (attr.Name.ToLower().Trim() == "afterglowtime2")
                    {
                        try
                        {
                            AfterglowTime2 = System.Xml.XmlConvert.ToDouble(attr.Value);
                        }
                        catch (Exception) { }
                        continue;
                    }
                    if (attr.Name.ToLower().Trim() == "afterglowtime3")
                    {
                        try
                        {
                            AfterglowTime3 = System.Xml.XmlConvert.ToDouble(attr.Value);
                        }
                        catch (Exception) { }
                        continue;
                    }

                    if (attr.Name.ToLower().Trim() == "afterglowweight1")
                    {
                        try
                        {
                            AfterglowWeight1 = System.Xml.XmlConvert.ToDouble(attr.Value);
                        }
                        catch (Exception) { }
                        continue;
                    }
                    if (attr.Name.ToLower().Trim() == "afterglowweight2")
                    {
                        try
                        {
                            AfterglowWeight2 = System.Xml.XmlConvert.ToDouble(attr.Value);
                        }
                        catch (Exception) { }
                        continue;
                    }
                    // An attribute matching none of the six names falls through every test and is
                    // ignored.
                    if (attr.Name.ToLower().Trim() == "afterglowweight3")
                    {
                        try
                        {
                            AfterglowWeight3 = System.Xml.XmlConvert.ToDouble(attr.Value);
                        }
                        catch (Exception) { }
                        continue;
                    }
                }

            }
        }

        /// <summary>
        /// Returns an Afterglow element created by docParent but not attached to it, so the caller
        /// has to append it. Returns null for eAfterglow.none, or when any XML step throws.
        /// </summary>
        protected System.Xml.XmlNode GetAfterGlowNode(System.Xml.XmlDocument docParent, eAfterglow eAfterglowType)
        {
            if (eAfterglowType == eAfterglow.none)
                return null;
            try
            {

                System.Xml.XmlNode afterglowNode = docParent.CreateNode(System.Xml.XmlNodeType.Element, "Afterglow", null);
                if (eAfterglowType == eAfterglow.constant)
                {
                    afterglowNode.Attributes.Append(docParent.CreateAttribute("Type")).Value = "const";
                    System.Xml.XmlNode constnode = docParent.CreateNode(System.Xml.XmlNodeType.Element, "constant", null);
                    constnode.Attributes.Append(docParent.CreateAttribute("AfterglowTime1")).Value = System.Xml.XmlConvert.ToString(AfterglowTime1);
                    constnode.Attributes.Append(docParent.CreateAttribute("AfterglowWeight1")).Value = System.Xml.XmlConvert.ToString(AfterglowWeight1);
                    constnode.Attributes.Append(docParent.CreateAttribute("AfterglowTime2")).Value = System.Xml.XmlConvert.ToString(AfterglowTime2);
                    constnode.Attributes.Append(docParent.CreateAttribute("AfterglowWeight2")).Value = System.Xml.XmlConvert.ToString(AfterglowWeight2);
                    constnode.Attributes.Append(docParent.CreateAttribute("AfterglowTime3")).Value = System.Xml.XmlConvert.ToString(AfterglowTime3);
                    constnode.Attributes.Append(docParent.CreateAttribute("AfterglowWeight3")).Value = System.Xml.XmlConvert.ToString(AfterglowWeight3);
                    afterglowNode.AppendChild(constnode);
                }
                else
                {
                    // Any other type stores only the enum member's name in Type, with no child
                    // element.
                    afterglowNode.Attributes.Append(docParent.CreateAttribute("Type")).Value = eAfterglowType.ToString();
                }
                return afterglowNode;
            }
            catch (Exception) { return null; }
        }


        /// <summary>
        /// Sets the quantumefficiency for the detector.
        /// </summary>
        internal void SetQuantumEfficiency()
        {
            {
                try
                {
                    // Replaces any current object with a new default one. If construction throws,
                    // the exception is swallowed and the earlier object, or null, stays.
                    m_objQuantumEfficiency = new QuantumEfficiency();
                }
                catch { }
            }
        }

        /// <summary>
        /// Sets the given quantumefficiency for the detector.
        /// </summary>
        public void SetQuantumEfficiency(QuantumEfficiency q)
        {
            // Stores the given reference, null included. This has the same effect as the
            // QuantumEfficiency property setter.
            m_objQuantumEfficiency = q;
        }

        /// <summary>
        /// Removes the quantumefficiency from the detector.
        /// </summary>
        public void DeleteQuantumEfficiency()
        {
            {
                try
                {
                    // Afterwards the QuantumEfficiency getter returns null until one of the
                    // setters assigns again.
                    m_objQuantumEfficiency = null;
                }
                catch { }
            }
        }

        /// <summary>
        /// Gets or sets the quantum efficiency for the detector.
        /// </summary>
        public QuantumEfficiency QuantumEfficiency
        {
            get
            {
                return m_objQuantumEfficiency;
            }
            set
            {
                m_objQuantumEfficiency = value;
            }
        }

        /// <summary>
        /// Sets the quantumefficiency for the detector.
        /// </summary>
        protected void SetQuantumEfficiency(System.Xml.XmlNode node)
        {
            // Always replaces the current object with a new one, which then reads its own settings
            // from the given node.
            m_objQuantumEfficiency = new QuantumEfficiency();
            m_objQuantumEfficiency.SetQuantumEfficiencyNode(node);
            // Creates a tree node tagged with the new object and given the shared
            // quantum-efficiency context menu, so the UI can reach the object from the node.
            System.Windows.Forms.TreeNode tn = new System.Windows.Forms.TreeNode("QuantumEfficiency");
            tn.Name = "quantumefficiency";
            tn.Tag = m_objQuantumEfficiency;
            tn.ContextMenuStrip = ContextMenuMaker.GetInstance().QuantumEfficiencyStrip;
            // Attached only when DetectorClass.GetTreeNode() returns a node. Otherwise the object
            // is still loaded and stored, but gets no tree entry.
            if (DetectorClass.GetTreeNode() != null)
                DetectorClass.GetTreeNode().Nodes.Add(tn);
        }

    }
}
