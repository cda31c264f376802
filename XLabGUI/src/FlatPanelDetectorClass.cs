/*
 * Holds the settings of a single flat panel detector and exposes them as browsable properties with
 * category, display-name and description attributes for property editing. It also writes them to
 * an XML project document and reads them back. One instance is shared through GetInstance. Both
 * the constructor and SetDefaultValue run Init, which puts the geometry, noise, dark signal, gain
 * and afterglow fields back to fixed values. GetDetectorNode rebuilds PROJECT/Detector with a
 * FlatPanelDetector element carrying the settings as attributes, and puts the MTF and afterglow
 * choices on the PROJECT element itself. SetDetectorNode reads them back, scales lengths by
 * m_fAxisUnits the opposite way, and derives the size or the pixel count when one of them is
 * absent; filters are read and written through the static DetectorClass members rather than this
 * object.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using Linie;
using LanlaLor;
using System.ComponentModel;

namespace XLabGUI
{


/// <summary>
/// This class represents a simple flat panel detector.
/// </summary>
public class FlatPanelDetectorClass : DetectorBase {
    #region Definition of member variables
    // only one instance should exist of this detector class
    private static FlatPanelDetectorClass m_sThis = null;

    /// <summary>
    /// How the signal is formed. It is saved as the enum name, and on load only the exact text
    /// "photon" selects photon; any other text turns it back to energy.
    /// </summary>
    private eSignalFormation m_eSignalFormation = eSignalFormation.energy;

    // number of virtual pixels in each detector pixel for supersampling
    private int m_iSuperSamplingFactor = 1;
    // the fill factor of the detector pixel
    private double m_dFillFactor = 1.0;

    // exposure time of the detector
    private double m_dExposureTime = 1;

    // electronic noise - gaussian distributed
    private double m_dElectronicNoiseOffset = 220;

    // dark intensity offset
    private double m_dDarkIntensity = 1000;

    // dark current (just offset value)
    private double m_dDarkCurrent = 1.0;

    // amplification factor (x-ray -> lifetime)
    private double m_dGain = 100;

    // electronic noise?
    private bool m_bENoise = false;

    // uri to the path of the mtf data file
    private string m_strMTFData = string.Empty;

    /// <summary>
    /// Afterglow mode. Any value other than none makes PublicProperties list the six afterglow
    /// times and weights, and only the constant mode makes GetDetectorNode write an afterglow child
    /// node. Init does not reset this field.
    /// </summary>
    private eAfterglow m_eAfterglow = eAfterglow.none;

    // detector mtf
    private eDetectorMTF m_eDetectorMTF;

    #endregion

    #region Constructors for Singleton
    /// <summary>
    /// Protected, so outside code obtains the detector through GetInstance while derived classes
    /// can still construct it.
    /// </summary>
    protected FlatPanelDetectorClass()
    {
        // Base defaults are set first so that Init below can overwrite the inherited fields it
        // also sets, such as position, rotation, pixel grid and name; swapping the two calls would
        // let the base values win.
        base.Init();

        Init();
    }

    /// <summary>
    /// Restores fixed defaults and is called by the constructor and by SetDefaultValue. It does not
    /// touch m_eAfterglow, m_eDetectorMTF or the quantum efficiency object, so those keep whatever
    /// they currently hold.
    /// </summary>
    private void Init()
    {
        m_dTranslX = 0;
        m_dTranslY = 0;
        // The starting position is -100 on z in internal units; GetDetectorNode divides it by
        // m_fAxisUnits when saving.
        m_dTranslZ = -100;

        m_dRotX = 0;
        m_dRotY = 0;
        m_dRotZ = 0;

        // Default grid of 512 by 512 pixels, each 0.04 wide and high.
        m_uiPixelsX = 512;
        m_uiPixelsY = 512;

        m_dPixelSizeX = 0.04;
        m_dPixelSizeY = 0.04;

        // Size is derived from the grid so the two agree: 512 * 0.04 = 20.48 for both width and
        // height. Changing the pixel defaults above without these two lines would leave the size
        // stale.
        m_dWidth = m_uiPixelsX * m_dPixelSizeX;
        m_dHeight = m_dPixelSizeY * m_uiPixelsY;

        m_iSuperSamplingFactor = 1;
        m_dFillFactor = 1;

        m_dExposureTime = 1;

        // Afterglow times start at zero with all three weights at one.
        m_dAfterglowTime1 = 0;
        m_dAfterglowTime2 = 0;
        m_dAfterglowTime3 = 0;

        m_dAfterglowWeight1 = 1;
        m_dAfterglowWeight2 = 1;
        m_dAfterglowWeight3 = 1;

        // OCF and OCE are saved and loaded as plain numbers without axis unit scaling.
        m_dOCF = 22.4;
        m_dOCE = 0.8;

        m_dElectronicNoiseOffset = 220;

        m_dDarkIntensity = 1000;
        m_dDarkCurrent = 1;

        m_dGain = 100;

        m_bENoise = false;

        m_strName = "Nova";

        m_strMTFData = string.Empty;

        // Energy is the default formation; it is also what the loader falls back to for any text
        // other than "photon".
        m_eSignalFormation = eSignalFormation.energy;
    }   

    /// <summary>
    /// Returns a list of all public properties of this detectorclass
    /// </summary>
    public override PropertyList PublicProperties
    {
        // Adds this class's entries on every read to the list the base class returns, so the names
        // follow the current Afterglow and DetectorMTF values. Each entry names a property by its
        // string, so renaming a property needs the matching string here.
        get
        {
            PropertyList ret = base.PublicProperties;

            // Afterglow is always listed because its value decides whether the six afterglow
            // entries below appear.
            ret.Add(new Property("Afterglow"));

            // If Afterglow is adaptive, add the afterglow settings
            if (this.Afterglow != eAfterglow.none)
            {
                // With Afterglow none these six entries are left out; every other mode adds all
                // six.
                ret.Add(new Property("AfterglowTime1"));
                ret.Add(new Property("AfterglowTime2"));
                ret.Add(new Property("AfterglowTime3"));
                ret.Add(new Property("AfterglowWeight1"));
                ret.Add(new Property("AfterglowWeight2"));
                ret.Add(new Property("AfterglowWeight3"));
            }

            // These entries are added in every mode, in this order.
            ret.Add(new Property("SuperSamplingFactor"));
            ret.Add(new Property("FillFactor"));
            ret.Add(new Property("ExposureTime"));
            ret.Add(new Property("ElectronicNoiseOffset"));
            ret.Add(new Property("DarkIntensity"));
            ret.Add(new Property("DarkCurrent"));
            ret.Add(new Property("Gain"));
            ret.Add(new Property("SignalFormation"));
            ret.Add(new Property("ENoise"));
            ret.Add(new Property("DetectorMTF"));

            // If Detector MTF ist chose to be FileDataMTF add MTFSampleData
            if (this.DetectorMTF == eDetectorMTF.File) 
                ret.Add(new Property("MTFSampleData"));

            // OCE and OCF come last, after the optional MTFSampleData entry.
            ret.Add(new Property("OCE"));
            ret.Add(new Property("OCF"));

            return ret;
        }
    }

    #endregion

    #region Public members

    /// <summary>
    /// Returns the (single) instance of this class.
    /// </summary>
    /// <returns>The instance of this class.</returns>
    public static FlatPanelDetectorClass GetInstance()
    {
        // falls es die Instanz noch nicht gibt, dann wird sie erzeugt
        if(m_sThis == null)
        {
            // Created on the first call only; later calls return the same object, so settings made
            // through one caller are seen by every other caller.
            m_sThis = new FlatPanelDetectorClass();
        }

        return m_sThis;
    }
		

    #endregion

    #region XML-Methoden
    /// <summary>
    /// Creates node and adds it to document
    /// </summary>
    /// <param name="docParent">XmlDocument In which document should node be constructed</param>
    public void GetDetectorNode(System.Xml.XmlDocument docParent)
    {
        // project node must exists
        if (!XLabXmlIOController.CheckChildNodes(docParent, "PROJECT"))
        {
            // Without a PROJECT node the user is told and the method returns with the document
            // unchanged.
            MessageBox.Show("Project node not found!");
            return;
        }


        // An existing Detector element is reused and emptied with RemoveAll, which drops its
        // children and attributes, so saving twice replaces the flat panel entry rather than
        // adding a second one.
        System.Xml.XmlNode project = docParent.SelectSingleNode("PROJECT");

        System.Xml.XmlNode detector = null;

        // check whether detector node already exist
        if (!XLabXmlIOController.CheckChildNodes(project, "Detector"))
        {
            // A new element is created detached; it joins PROJECT only at the end of the method.
            detector = docParent.CreateNode(System.Xml.XmlNodeType.Element, "Detector", null);
        }
        else
        {
            detector = docParent.SelectSingleNode("PROJECT/Detector");
            detector.RemoveAll();
        }

        // create flatpanel node
        System.Xml.XmlNode flatpanelnode = null;

        // All settings go on this element as attributes. Lengths and positions are divided by
        // m_fAxisUnits, which SetDetectorNode multiplies back in: with m_fAxisUnits of 10, an
        // internal pixel size of 0.4 is written as 0.04 and read back as 0.04 * 10 = 0.4. Counts,
        // factors and angles are written unscaled.
        flatpanelnode = docParent.CreateNode(System.Xml.XmlNodeType.Element, "FlatPanelDetector", null);

        // att name of object
        flatpanelnode.Attributes.Append(docParent.CreateAttribute("Name")).Value = this.Name;

        // add hori pixelnumber
        flatpanelnode.Attributes.Append(docParent.CreateAttribute("PixelH")).Value = System.Xml.XmlConvert.ToString(this.PixelX);
        // add vert pixelnumber
        flatpanelnode.Attributes.Append(docParent.CreateAttribute("PixelV")).Value = System.Xml.XmlConvert.ToString(this.PixelY);

        // pixel size horizontal
        flatpanelnode.Attributes.Append(docParent.CreateAttribute("PixelSizeH")).Value = System.Xml.XmlConvert.ToString(this.PixelSizeH / m_fAxisUnits);
        // pixel size vertical
        flatpanelnode.Attributes.Append(docParent.CreateAttribute("PixelSizeV")).Value = System.Xml.XmlConvert.ToString(this.PixelSizeV / m_fAxisUnits);

        // height
        flatpanelnode.Attributes.Append(docParent.CreateAttribute("Height")).Value = System.Xml.XmlConvert.ToString(this.Height / m_fAxisUnits);
        // width
        flatpanelnode.Attributes.Append(docParent.CreateAttribute("Width")).Value = System.Xml.XmlConvert.ToString(this.Width / m_fAxisUnits);

        // add supersampling
        flatpanelnode.Attributes.Append(docParent.CreateAttribute("SuperSampling")).Value = System.Xml.XmlConvert.ToString(this.SuperSamplingFactor);
        // add fillfactor
        flatpanelnode.Attributes.Append(docParent.CreateAttribute("FillFactor")).Value = System.Xml.XmlConvert.ToString(this.FillFactor);
        // add exposuretime
        flatpanelnode.Attributes.Append(docParent.CreateAttribute("ExposureTime")).Value = System.Xml.XmlConvert.ToString(this.ExposureTime);

        // add translation x
        flatpanelnode.Attributes.Append(docParent.CreateAttribute("TranslX")).Value = System.Xml.XmlConvert.ToString(this.TranslX / m_fAxisUnits);
        // add translation y
        flatpanelnode.Attributes.Append(docParent.CreateAttribute("TranslY")).Value = System.Xml.XmlConvert.ToString(this.TranslY / m_fAxisUnits);
        // add translation z
        flatpanelnode.Attributes.Append(docParent.CreateAttribute("TranslZ")).Value = System.Xml.XmlConvert.ToString(this.TranslZ / m_fAxisUnits);

        // add rotation x
        if (this.RotX != 0) 
            flatpanelnode.Attributes.Append(docParent.CreateAttribute("RotX")).Value = System.Xml.XmlConvert.ToString(this.RotX);
        // add rotation y
        if (this.RotY != 0) 
            flatpanelnode.Attributes.Append(docParent.CreateAttribute("RotY")).Value = System.Xml.XmlConvert.ToString(this.RotY);
        // add rotation z
        if (this.RotZ != 0) 
            flatpanelnode.Attributes.Append(docParent.CreateAttribute("RotZ")).Value = System.Xml.XmlConvert.ToString(this.RotZ);

        // append electronic noise
        flatpanelnode.Attributes.Append(docParent.CreateAttribute("ElectronicNoise")).Value = System.Xml.XmlConvert.ToString(this.ENoise);
        // ElectronicNoiseOffset is stored under the name ElectronicNoiseVariance, and the reader
        // looks for that same name, so the two places must change together.
        flatpanelnode.Attributes.Append(docParent.CreateAttribute("ElectronicNoiseVariance")).Value = System.Xml.XmlConvert.ToString(this.ElectronicNoiseOffset);
        // Dark intensity and dark current are written unscaled.
        flatpanelnode.Attributes.Append(docParent.CreateAttribute("DarkIntensity")).Value = System.Xml.XmlConvert.ToString(this.DarkIntensity);
        flatpanelnode.Attributes.Append(docParent.CreateAttribute("DarkCurrent")).Value = System.Xml.XmlConvert.ToString(this.DarkCurrent);

        // append load function -> OCF, OCE
        flatpanelnode.Attributes.Append(docParent.CreateAttribute("OCE")).Value = System.Xml.XmlConvert.ToString(this.OCE);
        // OCE and OCF are written as plain numbers, read back by the matching oce and ocf branches
        // of the loader.
        flatpanelnode.Attributes.Append(docParent.CreateAttribute("OCF")).Value = System.Xml.XmlConvert.ToString(this.OCF);

        // Written as the enum name; on load only the trimmed text "photon" maps back to photon.
        flatpanelnode.Attributes.Append(docParent.CreateAttribute("SignalFormation")).Value = m_eSignalFormation.ToString();

        // append DetectorMTF
        project.Attributes.Append(docParent.CreateAttribute("DetectorMTF")).Value = this.DetectorMTF.ToString();

        // Append MTF path
        if (this.DetectorMTF == eDetectorMTF.File)
        { 
            // The MTF mode itself went onto the PROJECT element just above, not onto
            // FlatPanelDetector. Only in File mode is a MTFSampleData child with the path added,
            // so a path set under another mode is not saved.
            System.Xml.XmlNode mtfPath = docParent.CreateNode(System.Xml.XmlNodeType.Element, "MTFSampleData", null); 
            mtfPath.Attributes.Append(docParent.CreateAttribute("File")).Value = this.MTFSampleData; 
            flatpanelnode.AppendChild(mtfPath); 
        } 


        // add gain 
        flatpanelnode.Attributes.Append(docParent.CreateAttribute("Gain")).Value = System.Xml.XmlConvert.ToString(this.Gain);                                

        // Append Afterglow
        if (m_eAfterglow == eAfterglow.constant)
        { 
            // Constant afterglow is written as "const", which the reader matches
            // case-insensitively; every other mode is written as its enum name, and of those the
            // reader recognises only "none". XmlAttributeCollection.Append replaces an attribute
            // of the same name, so repeated saves keep a single Afterglow and a single DetectorMTF
            // attribute on PROJECT.
            project.Attributes.Append(docParent.CreateAttribute("Afterglow")).Value = "const"; 

            // GetAfterGlowNode may return null, in which case no afterglow child is added.
            System.Xml.XmlNode aftergl = GetAfterGlowNode(docParent, m_eAfterglow); 

            if (aftergl != null) 
                flatpanelnode.AppendChild(aftergl);
        }
        else         
            project.Attributes.Append(docParent.CreateAttribute("Afterglow")).Value = this.Afterglow.ToString(); 
        
        // add Quantum Efficiency 
        if (this.QuantumEfficiency != null) 
        { 
            // The quantum efficiency object builds its own node from the document and the parent
            // element; it is appended only when a node comes back.
            System.Xml.XmlNode QuantumEfficiencyNode = this.QuantumEfficiency.GetQuantumEfficiencyNode(docParent, flatpanelnode); 
            if (QuantumEfficiencyNode != null) 
                flatpanelnode.AppendChild(QuantumEfficiencyNode);
        }

        // append simple filter
        if ((DetectorClass.FilterList != null) && (DetectorClass.FilterList.Count > 0))
        {
            // Filters come from the shared DetectorClass.FilterList. Each one is handed
            // flatpanelnode as its parent, and this method appends nothing for them itself.
            foreach (SimpleFilter filter in DetectorClass.FilterList)
            {
                filter.GetSimpleFilterNode(docParent, flatpanelnode);
            }
        }

        // Appended only after all attributes and children are set, so the element is complete when
        // it joins the tree.
        detector.AppendChild(flatpanelnode);

        // For a reused Detector element that is already under PROJECT, AppendChild moves it to the
        // end of PROJECT's children instead of adding a copy.
        project.AppendChild(detector);
    }



    /// <summary>
    /// Load Detector node from stream
    /// </summary>
    /// <param name="doc">XmlDocument Source</param>
    /// <param name="detectorNode">XmlNode Node with informations about detector</param>
    public void SetDetectorNode(System.Xml.XmlDocument doc, System.Xml.XmlNode detectorNode)
    {
        // Reads in two passes: first the Afterglow and DetectorMTF attributes on the PROJECT
        // element, then the FlatPanelDetector children of detectorNode. Without a PROJECT element
        // the first pass is skipped and both modes keep their current values.
        System.Xml.XmlNode project = doc.SelectSingleNode("PROJECT");

        if (project != null)
        {
           foreach (System.Xml.XmlAttribute att in project.Attributes)
           {
               // Name and value are compared in lower case, so "CONST" also selects the constant
               // mode. Values other than const and none leave Afterglow unchanged.
               if (att.Name.ToLower() == "afterglow")
               {
                   switch (att.Value.ToLower())
                   {
                       case "const":
                           Afterglow = eAfterglow.constant;
                           break;
                       case "none":
                           Afterglow = eAfterglow.none;
                           break;
                   }
               }

			   // Unlike Afterglow, the value match here is case-sensitive and must equal the enum
			   // names GetDetectorNode writes; "lorentz", for example, falls to the default case
			   // and leaves DetectorMTF as it was.
			   if( att.Name.ToLower() == "detectormtf" )
			   {
					switch( att.Value )
					{
						case "none":
							{
								DetectorMTF = eDetectorMTF.none;
								break;
							}
						case "Lorentz":
							{
								DetectorMTF = eDetectorMTF.Lorentz;
								break;
							}
						case "File":
							{
								DetectorMTF = eDetectorMTF.File;
								break;
							}
						default:
							break;
					}
			   }

           }
        }

        // sub informations of flatpaneldetector node

        // flags if we found width or height or pixel number
        bool width = false,
             height = false,
             pixelh = false,
             pixelv = false;

        // The four flags record which of width, height and the two pixel counts were parsed, and
        // they decide below whether size or pixel count is derived. They are declared outside the
        // loop, so with several FlatPanelDetector elements a later one sees the flags already set
        // by an earlier one.
        if (detectorNode.HasChildNodes)
        {

            // Only children whose trimmed, lower-cased name is flatpaneldetector are read; other
            // children are skipped.
            foreach (System.Xml.XmlNode node in detectorNode.ChildNodes)
            {
                // check for childnodes of flatpanel via name
                if (node.Name.Trim().ToLower() == "flatpaneldetector")
                {
                    // get attributes of flatpaneldetector node
                    foreach (System.Xml.XmlAttribute att in node.Attributes)
                    {
                        // Attribute names are trimmed and compared in lower case, so "Name",
                        // "NAME" and " name " all match. A name that matches no branch falls
                        // through the whole chain and is ignored.
                        if (att.Name.ToLower().Trim() == "name")
                        {
                            this.Name = att.Value;
                        }
                        else
                            if (att.Name.ToLower().Trim() == "pixelh")
                            {
                                // Each numeric attribute is parsed with XmlConvert inside its own
                                // try. A value that does not parse is dropped without a message,
                                // leaving both the property and its flag as they were.
                                try
                                {
                                    // XmlConvert.ToUInt32 rejects negative numbers and fractions,
                                    // so a PixelH of "-5" or "512.5" keeps the previous PixelX and
                                    // leaves pixelh false.
                                    this.PixelX = System.Xml.XmlConvert.ToUInt32(att.Value);
                                    pixelh = true;
                                }
                                catch (Exception)
                                { }
                            }
                            else
                                if (att.Name.ToLower().Trim() == "pixelv")
                                {
                                    try
                                    {
                                        this.PixelY = System.Xml.XmlConvert.ToUInt32(att.Value);
                                        pixelv = true;
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                else
                                    if (att.Name.ToLower().Trim() == "pixelsizeh")
                                    {
                                        try
                                        {
                                            // Lengths are multiplied by m_fAxisUnits, undoing the
                                            // division done when saving.
                                            this.PixelSizeH = System.Xml.XmlConvert.ToDouble(att.Value) * m_fAxisUnits;
                                        }
                                        catch (Exception)
                                        { }
                                    }
                                    else
                                        if (att.Name.ToLower().Trim() == "pixelsizev")
                                        {
                                            try
                                            {
                                                this.PixelSizeV = System.Xml.XmlConvert.ToDouble(att.Value) * m_fAxisUnits;
                                            }
                                            catch (Exception)
                                            { }
                                        }
                                        else
                                            if (att.Name.ToLower().Trim() == "width")
                                            {
                                                try
                                                {
                                                    // Setting the flag only after a successful parse
                                                    // means an unreadable width counts as absent in the
                                                    // derivation below.
                                                    this.Width = System.Xml.XmlConvert.ToDouble(att.Value) * m_fAxisUnits;
                                                    width = true;
                                                }
                                                catch (Exception)
                                                {
                                                }
                                            }
                                            else
                                                if (att.Name.ToLower().Trim() == "height")
                                                {
                                                    try
                                                    {
                                                        this.Height = System.Xml.XmlConvert.ToDouble(att.Value) * m_fAxisUnits;
                                                        height = true;
                                                    }
                                                    catch (Exception)
                                                    {
                                                    }
                                                }
                                                else
                                                    if (att.Name.ToLower().Trim() == "supersampling")
                                                    {
                                                        try
                                                        {
                                                            // Supersampling is read as a whole number without
                                                            // scaling; "1.5" fails XmlConvert.ToInt32 and the
                                                            // current factor stays.
                                                            this.SuperSamplingFactor = System.Xml.XmlConvert.ToInt32(att.Value);
                                                        }
                                                        catch (Exception)
                                                        {
                                                        }
                                                    }
                                                    else
                                                        if (att.Name.ToLower().Trim() == "fillfactor")
                                                        {
                                                            try
                                                            {
                                                                // Fill factor and exposure time are read as stored,
                                                                // without axis unit scaling.
                                                                this.FillFactor = System.Xml.XmlConvert.ToDouble(att.Value);
                                                            }
                                                            catch (Exception)
                                                            {
                                                            }
                                                        }
                                                        else
                                                            if (att.Name.ToLower().Trim() == "exposuretime")
                                                            {
                                                                try
                                                                {
                                                                    this.ExposureTime = System.Xml.XmlConvert.ToDouble(att.Value);
                                                                }
                                                                catch (Exception)
                                                                {
                                                                }
                                                            }
                                                            else
                                                                if (att.Name.ToLower().Trim() == "rotx")
                                                                {
                                                                    try
                                                                    {
                                                                        // Angles are read without axis unit scaling.
                                                                        // GetDetectorNode omits a rotation that is zero, so
                                                                        // an absent RotX, RotY or RotZ leaves the current
                                                                        // angle in place.
                                                                        this.RotX = System.Xml.XmlConvert.ToDouble(att.Value);
                                                                    }
                                                                    catch (Exception)
                                                                    {
                                                                    }
                                                                }
                                                                else
                                                                    if (att.Name.ToLower().Trim() == "roty")
                                                                    {
                                                                        try
                                                                        {
                                                                            this.RotY = System.Xml.XmlConvert.ToDouble(att.Value);
                                                                        }
                                                                        catch (Exception)
                                                                        {
                                                                        }
                                                                    }
                                                                    else
                                                                        if (att.Name.ToLower().Trim() == "rotz")
                                                                        {
                                                                            try
                                                                            {
                                                                                this.RotZ = System.Xml.XmlConvert.ToDouble(att.Value);
                                                                            }
                                                                            catch (Exception)
                                                                            {
                                                                            }
                                                                        }
                                                                        else
                                                                            if (att.Name.ToLower().Trim() == "translx")
                                                                            {
                                                                                try
                                                                                {
                                                                                    // Translations are scaled by m_fAxisUnits like the
                                                                                    // other lengths.
                                                                                    this.TranslX = System.Xml.XmlConvert.ToDouble(att.Value) * m_fAxisUnits;

                                                                                }
                                                                                catch (Exception)
                                                                                {
                                                                                }
                                                                            }
                                                                            else
                                                                                if (att.Name.ToLower().Trim() == "transly")
                                                                                {
                                                                                    try
                                                                                    {
                                                                                        this.TranslY = System.Xml.XmlConvert.ToDouble(att.Value) * m_fAxisUnits;
                                                                                    }
                                                                                    catch (Exception)
                                                                                    {
                                                                                    }
                                                                                }
                                                                                else
                                                                                    if (att.Name.ToLower().Trim() == "translz")
                                                                                    {
                                                                                        try
                                                                                        {
                                                                                            this.TranslZ = System.Xml.XmlConvert.ToDouble(att.Value) * m_fAxisUnits;
                                                                                        }
                                                                                        catch (Exception)
                                                                                        {
                                                                                        }
                                                                                    }
                                                                                    else
                                                                                        if (att.Name.ToLower().Trim() == "electronicnoise")
                                                                                        {
                                                                                            try
                                                                                            {
                                                                                                // XmlConvert.ToBoolean accepts true, false, 1 and 0;
                                                                                                // other text throws and leaves ENoise unchanged.
                                                                                                this.ENoise = System.Xml.XmlConvert.ToBoolean(att.Value);
                                                                                            }
                                                                                            catch (Exception)
                                                                                            {
                                                                                            }
                                                                                        }
                                                                                        else
                                                                                            if (att.Name.ToLower().Trim() == "electronicnoisevariance")
                                                                                            {
                                                                                                try
                                                                                                {
                                                                                                    // The attribute named as a variance is stored in
                                                                                                    // ElectronicNoiseOffset, the reverse of the mapping
                                                                                                    // in GetDetectorNode.
                                                                                                    this.ElectronicNoiseOffset = System.Xml.XmlConvert.ToDouble(att.Value);
                                                                                                }
                                                                                                catch (Exception)
                                                                                                {
                                                                                                }
                                                                                            }
                                                                                            else
                                                                                                if (att.Name.ToLower().Trim() == "darkintensity")
                                                                                                {
                                                                                                    try
                                                                                                    {
                                                                                                        this.DarkIntensity = System.Xml.XmlConvert.ToDouble(att.Value);
                                                                                                    }
                                                                                                    catch (Exception)
                                                                                                    {
                                                                                                    }
                                                                                                }
                                                                                                else
                                                                                                    if (att.Name.ToLower().Trim() == "darkcurrent")
                                                                                                    {
                                                                                                        try
                                                                                                        {
                                                                                                            this.DarkCurrent = System.Xml.XmlConvert.ToDouble(att.Value);
                                                                                                        }
                                                                                                        catch (Exception)
                                                                                                        {
                                                                                                        }
                                                                                                    }
                                                                                                    else
                                                                                                        if (att.Name.ToLower().Trim() == "oce")
                                                                                                        {
                                                                                                            try
                                                                                                            {
                                                                                                                this.OCE = System.Xml.XmlConvert.ToDouble(att.Value);
                                                                                                            }
                                                                                                            catch (Exception)
                                                                                                            {
                                                                                                            }
                                                                                                        }
                                                                                                        else
                                                                                                            if (att.Name.ToLower().Trim() == "ocf")
                                                                                                            {
                                                                                                                try
                                                                                                                {
                                                                                                                    this.OCF = System.Xml.XmlConvert.ToDouble(att.Value);
                                                                                                                }
                                                                                                                catch (Exception)
                                                                                                                {
                                                                                                                }
                                                                                                            }
                                                                                                            else if (att.Name.ToLower().Trim() == "signalformation")
                                                                                                            {
                                                                                                                // No parse can fail here, so there is no try. The
                                                                                                                // trimmed value is compared case-sensitively: only
                                                                                                                // "photon" selects photon, and anything else,
                                                                                                                // including "Photon" or an empty value, selects
                                                                                                                // energy.
                                                                                                                if (att.Value.Trim() == "photon")
                                                                                                                    m_eSignalFormation = eSignalFormation.photon;
                                                                                                                else
                                                                                                                    m_eSignalFormation = eSignalFormation.energy;
                                                                                                            }
                                                                                                            else
                                                                                                                if (att.Name.ToLower().Trim() == "gain")
                                                                                                                {
                                                                                                                    try
                                                                                                                    {
                                                                                                                        // Gain is read without axis unit scaling.
                                                                                                                        this.Gain = System.Xml.XmlConvert.ToDouble(att.Value);
                                                                                                                    }
                                                                                                                    catch (Exception)
                                                                                                                    { }
                                                                                                                }

                    }

                    // if width or height is not set compute them from
                    // pixel features
                    if (!width || !height)
                    {
                        // When width or height is absent or unreadable, both are recomputed from
                        // the current pixel counts and sizes, even if one of them was read; PixelH
                        // 1024 with PixelSizeH 0.05 gives Width 51.2.
                        this.Width = this.PixelX * this.PixelSizeH;
                        this.Height = this.PixelY * this.PixelSizeV;
                    }
                    else
                    {
                        if (!pixelh || !pixelv)
                        {
                            // Reached only when both sizes were read. If a pixel count was not,
                            // both counts are derived, and the cast truncates: Width 20.5 with
                            // PixelSizeH 0.04 gives 512.5 and then 512. When all four values were
                            // read, nothing is recomputed, so the file's own values are kept as
                            // given.
                            this.PixelX = (uint)(this.Width / this.PixelSizeH);
                            this.PixelY = (uint)(this.Height / this.PixelSizeV);
                        }
                    }

                    // check for child nodes of flatpaneldetector
                    // some equal nodes will maybe found
                    if (node.HasChildNodes)
                    {
                        // Child elements are matched by trimmed, lower-cased name. Elements named
                        // filter and simplefilter both go to DetectorClass.SetFilterNode; other
                        // names are ignored.
                        foreach (System.Xml.XmlNode fpsubnode in node.ChildNodes)
                        {
                            // analyse detector mtf
                            if (fpsubnode.Name.Trim().ToLower() == "mtfsampledata")
                            {
                                // The path is taken only when a File attribute exists. The MTF
                                // mode itself came from the PROJECT element in the first pass.
                                if (XLabXmlIOController.CheckAttribute(fpsubnode, "File"))
                                    this.MTFSampleData = fpsubnode.Attributes["File"].Value;
                            }
                            else
                                if (fpsubnode.Name.Trim().ToLower() == "quantumefficiency")
                                {
                                    // A quantum efficiency node is applied only while no object is
                                    // held, so reading into a detector that already has one keeps
                                    // the old object. SetDefaultValue clears the reference, so
                                    // later loads will apply the node again.
                                    if (m_objQuantumEfficiency == null)
                                        SetQuantumEfficiency(fpsubnode);
                                }
                                else
                                    if (fpsubnode.Name.Trim().ToLower() == "filter" || fpsubnode.Name.Trim().ToLower() == "simplefilter")
                                        DetectorClass.SetFilterNode(fpsubnode);
                                    else
                                        if (fpsubnode.Name.Trim().ToLower() == "afterglow")
                                            SetAfterGlowNode(fpsubnode);
                        }
                    }
                }
            } // end foreach
        }
    }
    #endregion

    #region Public Property
    /// <summary>
    /// The number of supersampling values
    /// per detectorpixel.
    /// </summary>
    [Browsable(true)]
    [Category("Options")]
    [Description("Supersampling factor of the simulation")]
    public int SuperSamplingFactor
    {
        get
        {
            return m_iSuperSamplingFactor;
        }
        set
        {
            // Stored without checks and written unscaled as the SuperSampling attribute.
            m_iSuperSamplingFactor = value;
        }
    }


    /// <summary>
    /// The fill factor of the detectorpixel.
    /// It should be between 0 and 1
    /// where the illuminated part of the detectorpixel is defined
    /// via 1.
    /// </summary>
    [Browsable(true)]
    [Category("Detector size")]
    [DisplayName("Fill factor")]
    [Description("The fraction of the detector pixel, which is sensitive for radiation. The maximum value is 1.")]
    public double FillFactor
    {
        get
        {
            return m_dFillFactor;
        }
        set
        {
            // Stored as given, with no clamping to the 0 to 1 range; it is saved and loaded
            // unscaled.
            m_dFillFactor = value;
        }
    }

    /// <summary>
    /// The exposuretime of the detector
    /// </summary>
    [Browsable(true)]
    [Category("Options")]
    [DisplayName("Exposure time")]
    [Description("Exposure time of the detector (in s)")]
    public double ExposureTime
    {
        get
        {
            return m_dExposureTime;
        }
        set
        {
            // Saved and loaded unscaled, unlike the length values.
            m_dExposureTime = value;
        }
    }

    /// <summary>
    /// The variance of the gaussian distributed electronic noise.
    /// </summary>
    [Browsable(true)]
    [Category("Options")]
    [DisplayName("Electronic noise variance")]
    [Description("Variance of the gaussian distributed electronic noise")]
    public double ElectronicNoiseOffset
    {
        get
        {
            return m_dElectronicNoiseOffset;
        }
        set
        {
            // Held as an offset but displayed and saved as a variance. The only link between this
            // property and the ElectronicNoiseVariance attribute is the pair of branches in
            // GetDetectorNode and SetDetectorNode.
            m_dElectronicNoiseOffset = value;
        }
    }

    /// <summary>
    /// The dark intensity offset.
    /// </summary>
    [Browsable(true)]
    [Category("Options")]
    [Description("The dark image offset")] 
    public double DarkIntensity
    {
        get
        {
            return m_dDarkIntensity;
        }
        set
        {
            m_dDarkIntensity = value;
        }
    }

    /// <summary>
    /// The dark current of the detector.
    /// </summary>
    [Browsable(true)]
    [Category("Options")]
    [Description("The dark current of the detector in pA")] 
    public double DarkCurrent
    {
        get
        {
            return m_dDarkCurrent;
        }
        set
        {
            m_dDarkCurrent = value;
        }
    }

    /// <summary>
    /// Amplification factor of the detector signal.
    /// </summary>
    [Browsable(true)]
    [Category("Options")]
    [Description("The amplififcation factor of the electronic.")]
    public double Gain
    {
        get
        {
            return m_dGain;
        }
        set
        {
            m_dGain = value;
        }
    }

    /// <summary>
    /// Switches the electronic noise on or off
    /// </summary>
    [Browsable(true)]
    [Category("Options")]
    [DisplayName("Eletronic noise")]
    [Description("Adds electronic noise (gaussian distributed noise), if true")]
    public bool ENoise
    {
        get
        {
            return m_bENoise;
        }
        set
        {
            // Only switches the noise; ElectronicNoiseOffset is kept and saved in both states.
            m_bENoise = value;
        }
    }

    /// <summary>
    /// Listed by PublicProperties only when DetectorMTF is File. FileNameEditor lets a property
    /// grid pick the path with a file dialog, and the path is saved only in File mode.
    /// </summary>
    [Browsable(true)]
    [Category("MTF")]
    [DisplayName("MTF-path")]
    [Description("Data file for the modulation transfer function")]
    [Editor(typeof(FileNameEditor), typeof(UITypeEditor))] 
    public string MTFSampleData
    {
        get
        {
            return m_strMTFData;
        }
        set
        {
            m_strMTFData = value;
        }
    }

    /// <summary>
    /// Saved and loaded by name; on load only photon and energy are distinguished.
    /// </summary>
    [Browsable(true)]
    [Category("Options")]
    [DisplayName("Signal formation")]
    [Description("")] 
    public eSignalFormation SignalFormation
    {
        get
        {
            return m_eSignalFormation;
        }
        set
        {
            m_eSignalFormation = value;
        }
    }

    /// <summary>
    /// A change here alters PublicProperties, which shows MTFSampleData only for File. The value is
    /// saved on the PROJECT element rather than on the detector element, and Init does not reset
    /// it.
    /// </summary>
    [Browsable(true)]
    [Category("MTF")]
    [DisplayName("Detector MTF")]
    [Description("Modulation transfer function of the detector")] 
    public eDetectorMTF DetectorMTF
    {
        get
        {
            return m_eDetectorMTF;
        }
        set
        {
            m_eDetectorMTF = value;
        }
    }

    /// <summary>
    /// A change here alters PublicProperties: any value but none shows the afterglow times and
    /// weights. Only the constant mode makes GetDetectorNode write an afterglow child node.
    /// </summary>
    [Browsable(true)]
    [Category("Afterglow")]
    [Description("Sets afterglow adaptive or constant")]
    public eAfterglow Afterglow
    {
        get
        {
            return m_eAfterglow;
        }
        set
        {
            m_eAfterglow = value;
        }
    }
    
    #endregion

    /// <summary>
    /// Puts the shared instance back into its starting state: the quantum efficiency object resets
    /// itself and is dropped, the shared filter list is cleared, and Init restores the fixed
    /// defaults. Afterglow and DetectorMTF are not touched by any of these steps.
    /// </summary>
    internal void SetDefaultValue()
    {
        if (m_objQuantumEfficiency != null)
        {
            // The object is reset before the reference is cleared, because after the next line it
            // can no longer be reached from here.
            m_objQuantumEfficiency.SetDefaultValue();
            m_objQuantumEfficiency = null;
        }

		// Filters are kept in the static DetectorClass members, not in this object, so they are
		// cleared through DetectorClass.
		DetectorClass.ClearAllFilter();

        // Runs last, so the defaults it sets are not changed by the two steps above.
        Init();        
    }
}
}
